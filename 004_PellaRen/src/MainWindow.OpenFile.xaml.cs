using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Microsoft.Win32;
using System.Printing;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using System.Windows.Media.Effects;
using System.Xml.Linq;
using System.Windows.Input;

namespace PellaRen
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Opens a LTP2 File and draws the data to the screen
        /// </summary>
        private void OpenFileClick(object sender, RoutedEventArgs e)
        {
            // Reset runs before the confirmation prompt, so it still happens when the user answers
            // No.
            Reset();

            // Used to add a layer of safety
            bool go = false;

            if (!debugMode)
            {
                // Confirms that the user wants to open a new file
                if (MessageBox.Show("Are you sure you have already saved your file?", "Warning", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    // Sets go to true if the user selects yes
                    go = true;
                }
            }

            // In debugMode the confirmation is skipped and the file dialog opens directly.
            if (go || debugMode)
            {
                // Gets the File Name
                string fullfilename = OpenFileName();

                // Opens the file and returns it as a StreamReader
                StreamReader file = OpenFiletoStreamReader(fullfilename);

                if (file != null)
                {
                    if (CheckVersion(file))
                    {
                        try
                        {
                            // Tabs and counters are cleared before loading, so parts created by
                            // LoadData get indexes that start again at zero rather than continuing
                            // from the previous design.
                            CloseAllTabs();
                            // CheckVersion read the stream to its end with ReadToEnd, so the
                            // stream is rewound to the start before LoadData parses the same file
                            // again.
                            file.BaseStream.Position = 0;
                            LoadData(file);  // Writes the data in the file to the screen as new parts
                            openSaveFile = fullfilename;

                            // The editing controls follow whether loading left a focused design
                            // canvas. If the file produced no tab, everything stays disabled so
                            // nothing acts on a missing canvas.
                            DesignCanvas d = FindFocusDesignCanvas(designTabs);
                            if (d != null)
                            {
                                SaveButton.IsEnabled = true;
                                PrintButton.IsEnabled = true;
                                CutPanel.IsEnabled = true;
                                ZoomPanel.IsEnabled = true;
                                ComponentsPanel.IsEnabled = true;
                                CommentPanel.IsEnabled = true;
                                CalcPanel.IsEnabled = true;
                                CanvasColorButton.IsEnabled = true;
                                SaveFileHeader.IsEnabled = true;
                                SaveFileAsHeader.IsEnabled = true;
                                PrintHeader.IsEnabled = true;
                                EditMenuHeader.IsEnabled = true;
                                ViewMenuHeader.IsEnabled = true;
                                ToolsMenuHeader.IsEnabled = true;
                                UndoPanel.IsEnabled = true;
                            }
                            else
                            {
                                SaveButton.IsEnabled = false;
                                PrintButton.IsEnabled = false;
                                CutPanel.IsEnabled = false;
                                ZoomPanel.IsEnabled = false;
                                ComponentsPanel.IsEnabled = false;
                                CommentPanel.IsEnabled = false;
                                CalcPanel.IsEnabled = false;
                                CanvasColorButton.IsEnabled = false;
                                SaveFileHeader.IsEnabled = false;
                                SaveFileAsHeader.IsEnabled = false;
                                PrintHeader.IsEnabled = false;
                                EditMenuHeader.IsEnabled = false;
                                ViewMenuHeader.IsEnabled = false;
                                ToolsMenuHeader.IsEnabled = false;
                                UndoPanel.IsEnabled = false;
                            }
                        }
                        // If there was an error in the file or the file had an semi-empty string
                        // displays error message
                        catch
                        {
                            // Any exception from closing tabs, loading or updating the controls
                            // ends up here. Tabs may already have been closed by that point.
                            MessageBox.Show("Error loading file.", "Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        }
                    }
                    else
                    {
                        // version is the running program's version, shown so the user can compare
                        // it with the file's version.
                        MessageBox.Show("The save file you selected is incompatible with the newer version of PrineVo." + Environment.NewLine + Environment.NewLine + "Current Version: " + version, "Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }

                    // Closes the file
                    file.Close();
                }
            }
        }

        private void CloseAllTabs()
        {
            DesignCanvas d = FindFocusDesignCanvas(designTabs);

            // Any tool mode in progress is dropped back to Select with the normal cursor.
            Mode = "Select";
            this.Cursor = Cursors.Arrow;

            if (d != null)
            {
                // The guide lines and sketch shapes are taken off the focused canvas before its
                // tab is closed, so a half-finished drawing action does not carry over.
                if (d.Children.Contains(verticalLine))
                {
                    d.Children.Remove(verticalLine);
                }
                if (d.Children.Contains(horizontalLine))
                {
                    d.Children.Remove(horizontalLine);
                }
                if (d.Children.Contains(sketchline))
                {
                    d.Children.Remove(sketchline);
                }
                if (d.Children.Contains(sketch))
                {
                    d.Children.Remove(sketch);
                }
            }

            // Wire and part tracking goes back to the "Null" marker, so no wire is treated as
            // started against a part from the old design.
            redundancy = false;
            currentWireID = "Null";
            FirstPartID = "Null";
            // Each pass removes the last item in designTabs, because the foreach leaves
            // _tabSelected at the final item. The loop repeats until the control is empty.
            while (designTabs.Items.Count > 0)
            {
                //Check to see if this item is selected
                CloseableTabItem _tabSelected = new CloseableTabItem();
                // Removing inside the foreach would change the collection while it is being
                // enumerated. The remove is therefore done after the loop ends.
                foreach (CloseableTabItem item in designTabs.Items)
                {
                    _tabSelected = item;
                }

                TabControl _tabControl;
                if (_tabSelected != null)
                {
                    _tabControl = _tabSelected.Parent as TabControl;

                    if (_tabControl != null)
                        _tabControl.Items.Remove(_tabSelected);
                }
            }

            // All part, wire and net counters restart at zero for the design that is about to
            // load.
            powerIndex = 0;                              // index for powerIndex
            loadIndex = 0;                               // index for LoadIndex
            compIndex = 0;                               // index for CompIndex
            wireIndex = 0;                               // index for WireIndex
            netIndex = 0;                                // index for NetIndex
            DualControlIndex = 0;                        // index for DualControlIndex

            resistorIndex = 0;                           // index for ResistorIndex
            capacitorIndex = 0;                          // index for CapacitorIndex
            ldoIndex = 0;                                // index for LDOIndex

            tabIndex = 0;                                // index used for the naming of tab pages
            canvasIndex = 0;                             // index used for creating new designCanvases

            // d was captured before the tabs were removed, so the undo and redo colours are only
            // reset when no canvas had focus.
            if (d == null)
            {
                UndoButton.Background = Brushes.White;
                RedoButton.Background = Brushes.White;
            }
        }

        /// <summary>
        /// Lets the user select a file to open
        /// </summary>
        /// <returns>String with the Path and Name of the file selected</returns>
        private string OpenFileName()
        {
            // Creates new OpenFileDialog
            OpenFileDialog dlg = new OpenFileDialog();

            // Set filter for file extension and default file extension 
            dlg.Filter = "LTP2 Files (*.ltp2)|*.ltp2";

            if (System.IO.Directory.Exists(openSaveFile))
            {
                dlg.InitialDirectory = openSaveFile;
            }

            bool? open = dlg.ShowDialog();

            if (open == true)
            {
                return dlg.FileName;
            }

            return null;
        }

        /// <summary>
        /// Opens the Input File
        /// </summary>
        /// <returns>StreamReader of the Input File</returns>
        private StreamReader OpenFiletoStreamReader(string fullfilename)
        {
            //stream of the file for reading
            Stream myStream;

            OpenFileDialog openFileDialog = new OpenFileDialog();

            // When the dialog was cancelled the name is null, and File.Exists(null) returns false.
            // The method then returns null and the caller does nothing.
            if (File.Exists(fullfilename))
            {
                openFileDialog.FileName = fullfilename;

                string filename = fullfilename;
                int startIndex = filename.IndexOf(".ltp2", StringComparison.OrdinalIgnoreCase);
                int nl = 0;
                int index = startIndex;
                // This walks back from ".ltp2" while the preceding character is not a backslash,
                // leaving nl at the first character of the bare name. For C:\d\ab.ltp2, startIndex
                // is 7 and nl is 5.
                for (; index > 0 && !filename.Substring(index - 1, 1).Contains("\\"); index--)
                {
                    nl = index;
                }

                // The substring starts one character before nl. In the example it takes 3
                // characters from index 4, which gives "\ab".
                filename = filename.Substring(nl - 1, startIndex - nl + 1);

                // Sets the Window Title to include filename
                this.Title = windowTitle + " " + filename + ".ltp2";

                //open the file and wrap it in a reader
                myStream = openFileDialog.OpenFile();
                StreamReader reader = new StreamReader(myStream);

                return reader;
            }

            return null;
        }

        private bool CheckVersion(StreamReader reader)
        {
            // Prepares the Stream to be Parsed
            bool goodVersion = true;

            string file = reader.ReadToEnd().Replace("\r\n", "\n");

            string[] lines = file.Split('\n');
            int c = file.Split('\n').Length;

            for (n = 0; n < c; n++)
            {
                // Checks for Version Number
                if (lines[n].Contains("<Version"))
                {
                    // The version is the text after "<Version" and up to the next ';', trimmed. A
                    // version line without ';' takes the rest of the line.
                    int versionStart = lines[n].IndexOf("<Version") + 8;
                    int versionEnd = lines[n].IndexOf(";", versionStart);
                    if (versionEnd < 0)
                    {
                        versionEnd = lines[n].Length;
                    }
                    string fileVersionStr = lines[n].Substring(versionStart, versionEnd - versionStart).Trim();

                    if (incompatibilityList != null)
                    {
                        if (incompatibilityList.Length > 0)
                        {
                            // A file is rejected if any version line matches any entry in the
                            // list. A null or empty list accepts every file.
                            foreach (string s in incompatibilityList)
                            {
                                if (fileVersionStr == s)
                                {
                                    goodVersion = false;
                                }
                            }
                        }
                    }
                }
            }

            // A file with no version line is accepted.
            return goodVersion;
        }
    }
}
