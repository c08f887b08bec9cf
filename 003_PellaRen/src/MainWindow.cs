/*
 * Loads a project into the window's system tabs from tagged save text (as used for autosave
 * recovery) or from a .ltp2 file chosen by the user. Each load first checks a version, then clears
 * the tabs and hands the lines to a part loader. It then runs a pass that rebuilds every wire's
 * start and end wire lists: placeholder wires with negative IDs are swapped for the wires in the
 * same tab whose ID is the positive counterpart. Both open paths ask before discarding work, and
 * they share the filePath, saveIsCurrent and SystemTabs state of the window.
 */
using System;
using System.IO;
using System.Windows;
using System.Linq;
using System.Linq.Expressions;
using System.Printing;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Diagnostics;
using System.Collections.Generic;
using System.Security.Permissions;
using Microsoft.Win32;
using System.Windows.Interop;
using System.Windows.Markup;

namespace PellaRen
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : Window
	{
        public void OpenFromString(String saveData)
        {
            // Windows line endings are folded to \n first, so no line keeps a trailing \r that
            // would spoil the tag and version matches below.
            saveData = saveData.Replace("\r\n", "\n");
            List<String> LinesInFile = saveData.Split('\n').ToList();

            String[] HeaderTags = { "<Vers>", "<Grop>", "<Vend>", "<Dvce>", "<SolN>", "<Desc>", "<Note>", "<IRal>", "<ORal>", "<PPtN>", "<Date>", "<Desn>" };
            // Only text whose first line starts with the version tag is loaded. The version string
            // starts at index 7, one character past the six-character tag.
            if (LinesInFile[0].Substring(0, 6).Contains("<Vers>"))
            {
                if (CheckVersion(LinesInFile[0].Substring(7, LinesInFile[0].Length - 7)))
                {
                    // Header lines are dropped while their first six characters match a known
                    // tag; each tag is six characters.
                    while (LinesInFile[0].Length >= 6 && HeaderTags.Contains(LinesInFile[0].Substring(0, 6)))
                    {
                        LinesInFile.RemoveAt(0);
                    }
                    // Tabs are cleared only after the version check passes, so rejected text
                    // leaves the open project in place.
                    SystemTabs.Items.Clear();
                    // LoadParts receives only the lines left after the header block.
                    LoadParts(null, LinesInFile);
                }
            }

            // The resolve pass below runs over whatever tabs exist once the load step is done,
            // including when the version check rejected the text.
            List<Wire> NewWires;
            Wire WireConnectingTo;
            Wire WireFromList;

            //Convert Fake (negative ID) Wires to Real (positive ID) Wires
            foreach (SystemTab SystemPage in SystemTabs.Items)
            {
                List<Wire> WiresInTab = new List<Wire>();
                NewWires = new List<Wire>();
                // UpdateWirePoints is called once for each wire found, and each call acts on the
                // whole page.
                foreach (BaseUIElement UIElement in SystemPage.systemCanvas.Children)
                {
                    if (UIElement.SubType == SubType.Wire)
                    {
                        Wire ConvertedWire = UIElement as Wire;
                        WiresInTab.Add(ConvertedWire);
                        SystemPage.UpdateWirePoints();
                    }
                }

                foreach (Wire CurrentWire in WiresInTab)
                {
                    WireFromList = CurrentWire;

                    NewWires = new List<Wire>();
                    // Example: in a wire with ID 3, start entries with IDs -5, -5 and 7 become a
                    // single entry, the tab's wire with ID 5. The second -5 is skipped by the
                    // Contains check, and 7 is skipped because it is not negative.
                    foreach (Wire startWire in WireFromList.StartWires)
                    {
                        //If the startWire is a fake wire (negative ID) and does not have the ID of the Wire being iterated through
                        if (startWire.ID < 0 && startWire.ID * -1 != WireFromList.ID)
                        {
                            WireConnectingTo = WiresInTab.Find(delegate(Wire CurrentWire2)
                            {
                                return CurrentWire2.ID == startWire.ID * -1;
                            });

                            if (!(NewWires.Contains(WireConnectingTo)))
                                NewWires.Add(WireConnectingTo);
                        }
                    }
                    // Assigning the new list drops every entry that was not a negative
                    // placeholder, including one pointing back at this wire itself.
                    WireFromList.StartWires = NewWires;

                    NewWires = new List<Wire>();
                    // End wires are rebuilt by the same rule as the start wires above.
                    foreach (Wire endWire in WireFromList.EndWires)
                    {
                        //If the endWire is a fake wire (negative ID) and does not have the ID of the Wire being iterated through
                        if (endWire.ID < 0 && endWire.ID * -1 != WireFromList.ID)
                        {
                            WireConnectingTo = WiresInTab.Find(delegate(Wire CurrentWire2)
                            {
                                return CurrentWire2.ID == endWire.ID * -1;
                            });

                            if (!(NewWires.Contains(WireConnectingTo)))
                                NewWires.Add(WireConnectingTo);
                        }
                    }
                    WireFromList.EndWires = NewWires;
                }

                // Display settings are refreshed only after every wire in the tab has been
                // resolved.
                SystemPage.UpdateDisplaySettings();
            }
        }
        public void Click_OpenLTP2(object sender, RoutedEventArgs e)
        {
            // Any tab whose canvas holds children counts as unsaved work, and the user must
            // confirm before it is replaced.
            bool proceed = true;
            foreach (SystemTab BlankCheck in SystemTabs.Items)
            {
                if (BlankCheck.systemCanvas.Children.Count != 0)
                {
                    proceed = false;
                }
            }

            if (!proceed)
            {
                MessageBoxResult result = System.Windows.MessageBox.Show("Close your current project?", "Warning", MessageBoxButton.YesNo, MessageBoxImage.Warning);

                if (result == MessageBoxResult.Yes)
                {
                    proceed = true;
                }
            }

            if (proceed)
            {
                Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
                openFileDialog.Filter = "ltp2 Files (*.ltp2)|*.ltp2";
                // filePath is used as the starting folder only when it names an existing
                // directory.
                if (Directory.Exists(filePath))
                {
                    openFileDialog.InitialDirectory = filePath;
                }

                // Show open file dialog box
                bool? result = openFileDialog.ShowDialog();
                // Process open file dialog box results
                if (result == true)
                {
                    if (File.Exists(openFileDialog.FileName))
                    {
                        filePath = openFileDialog.FileName;

                        //Get file name without extension
                        string fileNameWithoutExtension = filePath.Remove(0, filePath.LastIndexOf("\\") + 1);
                        // The dialog filter also accepts an upper-case extension.
                        int extensionIndex = fileNameWithoutExtension.LastIndexOf(".ltp2", StringComparison.OrdinalIgnoreCase);
                        if (extensionIndex >= 0) fileNameWithoutExtension = fileNameWithoutExtension.Remove(extensionIndex, 5);
                        Title = windowTitle + " - [" + fileNameWithoutExtension + ".ltp2]";

                        Stream Loadfile;
                        Loadfile = openFileDialog.OpenFile();
                        StreamReader LoadReader = new StreamReader(Loadfile);

                        // The reader closes the dialog's stream on Close, so the whole file is
                        // read into memory first.
                        LoadReader.BaseStream.Position = 0;
                        String contentsString = LoadReader.ReadToEnd();
                        contentsString = contentsString.Replace("\r\n", "\n");
                        LoadReader.Close();

                        String[] contentStrings = contentsString.Split('\n');

                        // Only the second line is searched for the marker. The call removes the
                        // eight-character marker plus the three characters after it, and what
                        // remains is compared against incompatibleLTP2Versions.
                        if (contentStrings[1].Contains("<Version"))
                        {
                            contentStrings[1] = contentStrings[1].Remove(contentStrings[1].IndexOf("<Version"), 11);

                            if (!incompatibleLTP2Versions.Contains(contentStrings[1]))
                            {
                                SystemTabs.Items.Clear();
                                // Unlike OpenFromString, the full array is passed, header lines
                                // included.
                                LoadLTP2Parts(null, contentStrings);
                                // Marks the freshly loaded project as saved, so later checks of
                                // saveIsCurrent will not ask about it.
                                saveIsCurrent = true;
                            }
                        }

                        // This is the same resolve pass as in OpenFromString, but tabs are not
                        // given UpdateDisplaySettings afterwards.
                        List<Wire> NewWires;
                        Wire WireConnectingTo;
                        Wire WireFromList;

                        //Convert Fake (negative ID) Wires to Real (positive ID) Wires
                        foreach (SystemTab SystemPage in SystemTabs.Items)
                        {
                            List<Wire> WiresInTab = new List<Wire>();
                            NewWires = new List<Wire>();
                            foreach (BaseUIElement UIElement in SystemPage.systemCanvas.Children)
                            {
                                if (UIElement.SubType == SubType.Wire)
                                {
                                    Wire ConvertedWire = UIElement as Wire;
                                    WiresInTab.Add(ConvertedWire);
                                    SystemPage.UpdateWirePoints();
                                }
                            }

                            foreach (Wire CurrentWire in WiresInTab)
                            {
                                WireFromList = CurrentWire;

                                NewWires = new List<Wire>();
                                foreach (Wire startWire in WireFromList.StartWires)
                                {
                                    //If the startWire is a fake wire (negative ID) and does not have the ID of the Wire being iterated through
                                    if (startWire.ID < 0 && startWire.ID * -1 != WireFromList.ID)
                                    {
                                        WireConnectingTo = WiresInTab.Find(delegate(Wire CurrentWire2)
                                        {
                                            return CurrentWire2.ID == startWire.ID * -1;
                                        });

                                        if (!(NewWires.Contains(WireConnectingTo)))
                                            NewWires.Add(WireConnectingTo);
                                    }
                                }
                                WireFromList.StartWires = NewWires;

                                NewWires = new List<Wire>();
                                foreach (Wire endWire in WireFromList.EndWires)
                                {
                                    //If the endWire is a fake wire (negative ID) and does not have the ID of the Wire being iterated through
                                    if (endWire.ID < 0 && endWire.ID * -1 != WireFromList.ID)
                                    {
                                        WireConnectingTo = WiresInTab.Find(delegate(Wire CurrentWire2)
                                        {
                                            return CurrentWire2.ID == endWire.ID * -1;
                                        });

                                        if (!(NewWires.Contains(WireConnectingTo)))
                                            NewWires.Add(WireConnectingTo);
                                    }
                                }
                                WireFromList.EndWires = NewWires;
                            }
                        }
                    }
                }
                // filePath is reset whenever the user got this far, even after a successful load,
                // so the .ltp2 path is not kept.
                filePath = "";
            }
            // Selection moves to the first tab only when there is more than one tab.
            if (SystemTabs.Items.Count > 1)
            {
                SystemTabs.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// A .ltp3 file opens only when it was written in this program's file format: the part of
        /// its version before the space ("V3.0") must match that of version.
        /// </summary>
        public bool CheckVersion(string fileVersion)
        {
            // Only the text before the first space is compared, so anything after it is ignored on
            // both sides.
            return fileVersion.Split(' ')[0] == version.Split(' ')[0];
        }

        public void ClickRecoverAutosave(Object sender, EventArgs e)
        {
            // The prompt appears only while the current project has unsaved changes, and answering
            // No leaves everything as it was.
            if (!saveIsCurrent)
            {
                MessageBoxResult result = System.Windows.MessageBox.Show("Close your current project?", "Warning", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.No)
                {
                    return;
                }
            }

            // Recovery runs only when an autosave has been stored. That text goes through the same
            // version check and wire resolution as any other save text.
            if (PellaRen.Properties.Settings.Default.AutoSave != "")
            {
                OpenFromString(PellaRen.Properties.Settings.Default.AutoSave);
                // The recovered project is left with no file path.
                filePath = "";
            }
        }
    }
}
