/*
 * Fills the properties panel and manages selection on the system canvas. The panel is the
 * PropertyStackPanel held in PropertiesExpander.Content. The Show methods copy fields from the
 * panel's part (psp.part) and its terminals into text boxes, radio buttons and grids, and they
 * paint a box NavajoWhite when a synced value breaks that box's limit. SelectParts and
 * ClearSelectedParts share the selectedParts and selectedSymbols lists. While MainWindow.mode is
 * Paste, clearing also removes the selected elements from systemCanvas and switches the mode back
 * to Select. AddOutput runs its command through undoRedoStack and then calls
 * UpdateUndoRedoButtons, which saves and refreshes the undo and redo buttons.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Entity;
using System.Data.SqlServerCe;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Win32;
using Xceed.Wpf.Toolkit;
using System.Windows.Threading;

namespace PellaRen
{
    /// <summary>
    /// Interaction logic for SystemTab.xaml
    /// </summary>
    public partial class SystemTab : TabItem
    {
        #region Protected/Properties/Functions

        /// <summary>
        /// Rebuilds the output tab strip for a converter or LDO part. It clears the tabs, builds
        /// one OutputTab per output terminal, shows the panels for that subtype, flags out-of-range
        /// values and then appends a "+" tab. PropertiesExpander.Content must be a
        /// PropertyStackPanel; otherwise the as-cast yields null and the next member access throws.
        /// </summary>
        protected void PropertiesExpanderShowConverterOutputs()
        {
            PropertyStackPanel psp = PropertiesExpander.Content as PropertyStackPanel;

            // Clear out TabControlOutput tabs
            psp.TabControlOutput.Items.Clear();

            // Get Vin for LDO Vout/Vdropout checking
            double vin = double.NaN;
            // vin is set only for an LDO with exactly one input terminal. In every other case it
            // stays NaN, and the dropout check further down is skipped.
            if (psp.part.SubType == SubType.LDO)
            {
                if(psp.part.InputTerminals.Children.Count == 1)
                {
                    Terminal terminal = psp.part.InputTerminals.Children[0] as Terminal;
                    vin = terminal.voltage;
                }
            }

            // Create OutputTabs for outputs from the converter
            foreach (Terminal terminal in psp.part.OutputTerminals.Children)
            {
                // Create new OutputTab
                OutputTab outputTab = new OutputTab(this, terminal);
                
                // Make appropriate changes
                outputTab.headerLabel.Content = "Output " + terminal.terminalNumber;
                outputTab.TextBoxVout.Text = terminal.vout.ToString();
                outputTab.TextBoxVoutMin.Text = terminal.voutMin.ToString();
                outputTab.TextBoxVoutMax.Text = terminal.voutMax.ToString();
                outputTab.TextBoxIoutMax.Text = terminal.ioutMax.ToString();
                
                // Add to the outputTabControl
                if(psp.TabControlOutput.Items.Count > terminal.terminalNumber)
                {
                    psp.TabControlOutput.Items.Insert(terminal.terminalNumber, outputTab);
                }
                else
                {
                    psp.TabControlOutput.Items.Add(outputTab);
                }

                // Clear out/light up any highlighted textboxes to denote warnings
                outputTab.TextBoxVoutMin.Background = Brushes.Transparent;
                outputTab.TextBoxVoutMax.Background = Brushes.Transparent;
                outputTab.TextBoxIoutMax.Background = Brushes.PaleTurquoise;

                // Converter specific properties
                if (psp.part.SubType == SubType.Converter)
                {
                    outputTab.DockPanelConverterNomEfficiency.Visibility = Visibility.Visible;
                    outputTab.DockPanelConverterPeakEfficiency.Visibility = Visibility.Visible;
                    outputTab.DockPanelLDODropout.Visibility = Visibility.Collapsed;
                    outputTab.DockPanelIoutMin.Visibility = Visibility.Collapsed;

                    outputTab.TextBoxEffNom.Text = terminal.effNom.ToString();
                    outputTab.TextBoxEffPeak.Text = terminal.effPeak.ToString();
                    // effType false selects nominal efficiency and true selects peak efficiency.
                    if (terminal.effType == false)
                    {
                        outputTab.SelectEffRadioButton(outputTab.RadioButtonEffNom);
                    }
                    else
                    {
                        outputTab.SelectEffRadioButton(outputTab.RadioButtonEffPeak);
                    }
                }
                // LDO specific properties
                else if (psp.part.SubType == SubType.LDO)
                {
                    outputTab.DockPanelConverterNomEfficiency.Visibility = Visibility.Collapsed;
                    outputTab.DockPanelConverterPeakEfficiency.Visibility = Visibility.Collapsed;
                    outputTab.DockPanelLDODropout.Visibility = Visibility.Visible;
                    outputTab.DockPanelIoutMin.Visibility = Visibility.Visible;

                    // The dropout box starts transparent and turns NavajoWhite only if the vin
                    // check below fails.
                    outputTab.TextBoxLDOVDropout.Text = terminal.vDropout.ToString();
                    outputTab.TextBoxLDOIoutMin.Text = terminal.ioutMin.ToString();
                    outputTab.TextBoxLDOVDropout.Background = Brushes.Transparent;
                }

                // Check for warnings (only checks if value's have been synced)
                if (terminal.voltage != double.NaN)
                {
                    // The check depends on the sign, so negative rails compare by magnitude (&&
                    // binds tighter than ||). For example, voltage -3.0 with voutMin -3.3 passes
                    // -3.0 < 0 and -3.0 > -3.3, so it is flagged as below the minimum magnitude. A
                    // voltage of exactly 0 never flags.
                    if (terminal.voltage > 0 && terminal.voltage < terminal.voutMin || terminal.voltage < 0 && terminal.voltage > terminal.voutMin)
                    {
                        outputTab.TextBoxVoutMin.Background = Brushes.NavajoWhite;
                    }

                    // This mirrors the minimum check. For example, voltage 5.2 with voutMax 5.0 is
                    // flagged, and so is -5.2 with voutMax -5.0.
                    if (terminal.voltage > 0 && terminal.voltage > terminal.voutMax || terminal.voltage < 0 && terminal.voltage < terminal.voutMax)
                    {
                        outputTab.TextBoxVoutMax.Background = Brushes.NavajoWhite;
                    }

                    if (psp.part.SubType == SubType.LDO && !double.IsNaN(vin))
                    {
                        // An LDO needs vin minus its dropout to reach the output. For example, vin
                        // 5.0 with vDropout 0.3 gives 4.7: an output of 3.3 passes and 4.8 is
                        // flagged. On a negative rail, vin -5.0 gives -4.7 > -4.8, so an output of
                        // -4.8 is flagged.
                        if (terminal.voltage > 0 && vin - terminal.vDropout < terminal.voltage || terminal.voltage < 0 && vin + terminal.vDropout > terminal.voltage)
                        {
                            outputTab.TextBoxLDOVDropout.Background = Brushes.NavajoWhite;
                        }
                    }
                }

                if(terminal.current != double.NaN)
                {
                    // Currents are compared as absolute values, so the direction sign doesn't
                    // matter. For converters the IoutMin box sits in a collapsed panel, so its
                    // highlight isn't seen.
                    if(Math.Abs(terminal.current) < Math.Abs(terminal.ioutMin))
                    {
                        outputTab.TextBoxLDOIoutMin.Background = Brushes.NavajoWhite;
                    }

                    if(Math.Abs(terminal.current) > Math.Abs(terminal.ioutMax))
                    {
                        outputTab.TextBoxIoutMax.Background = Brushes.NavajoWhite;
                    }
                }
            }

            // Add "+" Tab
            if (psp.TabControlOutput.Items.Count < 8)
            {
                TabItem addOutputTabItem = new TabItem();
                Label addOutputLabel = new Label();
                addOutputLabel.Content = "+";
                // Setting IsTabStop to false keeps keyboard Tab navigation off the "+" tab.
                addOutputTabItem.IsTabStop = false;
                addOutputLabel.Padding = new Thickness(7, 6, 7, 2);
                addOutputLabel.Margin = new Thickness(-7, -8, -7, -3);
                // When "+" becomes the eighth tab it gets wider padding. Its negative margins
                // cancel that padding, so the label covers the whole tab header and the whole
                // header can be clicked.
                if (psp.TabControlOutput.Items.Count == 7)
                {
                    addOutputLabel.Padding = new Thickness(36, 3, 36, 2);
                    addOutputLabel.Margin = new Thickness(-36, -5, -36, -3);
                }
                // A new output is added only by a left click on the label; selecting the tab
                // itself doesn't add one.
                addOutputLabel.MouseLeftButtonDown += AddOutput;
                addOutputTabItem.Header = addOutputLabel;
                psp.TabControlOutput.Items.Add(addOutputTabItem);
            }

            // Selects the first tab. If the part has no outputs, that is the "+" tab.
            psp.TabControlOutput.SelectedIndex = 0;
        }

        /// <summary>
        /// Shows the wide layout plus the resistor fields. It also flags the input voltage against
        /// vinMin and vinMax and flags the loss limit.
        /// </summary>
        protected void PropertiesExpanderShowResistor()
        {
            // Show the basic properties
            PropertiesExpanderWideBasicProperties();

            PropertyStackPanel psp = PropertiesExpander.Content as PropertyStackPanel;

            // Show the resistor specific properties
            psp.StackPanelResistor.Visibility = Visibility.Visible;
            psp.TextBoxResistorResistance.Text = psp.part.resistance.ToString();
            psp.TextBoxResistorPLossMax.Text = psp.part.pLossMax.ToString();
            // ResistorType values 0 to 5 each map to one radio button. Any other value leaves the
            // radio selection unchanged.
            if (psp.part.ResistorType == 0)
                psp.SelectResistorRadioButton(psp.RadioButtonResistor1);
            else if (psp.part.ResistorType == 1)
                psp.SelectResistorRadioButton(psp.RadioButtonFET);
            else if (psp.part.ResistorType == 2)
                psp.SelectResistorRadioButton(psp.RadioButtonInductor);
            else if (psp.part.ResistorType == 3)
                psp.SelectResistorRadioButton(psp.RadioButtonSwitch);
            else if (psp.part.ResistorType == 4)
                psp.SelectResistorRadioButton(psp.RadioButtonFuse);
            else if (psp.part.ResistorType == 5)
                psp.SelectResistorRadioButton(psp.RadioButtonResistor2);

            // Flash red if there is an error, or set vinMin and vinMax if voltage is known
            if(psp.part.InputTerminals.Children.Count == 1)
            {
                // Input limits are read only when the part has exactly one input terminal. Unlike
                // the output checks, these comparisons don't handle negative voltages.
                Terminal terminal = psp.part.InputTerminals.Children[0] as Terminal;
                psp.TextBoxResistorVinMin.Text = terminal.vinMin.ToString();
                psp.TextBoxResistorVinMax.Text = terminal.vinMax.ToString();
                psp.TextBoxResistorVinMin.Background = Brushes.Transparent;
                psp.TextBoxResistorVinMax.Background = Brushes.Transparent;
                if(terminal.voltage != double.NaN)
                {
                    if(terminal.voltage < terminal.vinMin)
                    {
                        psp.TextBoxResistorVinMin.Background = Brushes.NavajoWhite;
                    }
                    if(terminal.voltage > terminal.vinMax)
                    {
                        psp.TextBoxResistorVinMax.Background = Brushes.NavajoWhite;
                    }
                }
            }

            // Flash if power loss is over pLossMax
            if(psp.part.TextBlockPowerLoss.Text != "" && psp.part.TextBlockPowerLoss.Foreground == Brushes.Red)
            {
                // The loss box is highlighted only when the part's power-loss text is non-empty
                // and its foreground is the Brushes.Red instance.
                psp.TextBoxResistorPLossMax.Background = Brushes.NavajoWhite;
            }
            else
            {
                psp.TextBoxResistorPLossMax.Background = Brushes.Transparent;
            }
        }

        /// <summary>
        /// Capacitors show only the slim basic layout.
        /// </summary>
        protected void PropertiesExpanderShowCapacitor()
        {
            PropertiesExpanderSlimBasicProperties();
        }

        /// <summary>
        /// Nets show only the slim basic layout.
        /// </summary>
        protected void PropertiesExpanderShowNet()
        {
            PropertiesExpanderSlimBasicProperties();
        }

        /// <summary>
        /// Shows the slim layout and the name options. It then rebuilds one LoadInputGrid per input
        /// terminal, in terminal order.
        /// </summary>
        protected void PropertiesExpanderShowLoad()
        {
            // Show the basic properties
            PropertiesExpanderSlimBasicProperties();

            // Show the name + visual options
            PropertiesExpanderNameVisualOption();

            PropertyStackPanel psp = PropertiesExpander.Content as PropertyStackPanel;

            // Show the StackPanelLoad header and stackpanel
            psp.StackPanelLoad.Visibility = Visibility.Visible;

            // Show the loadi nput grids stored in the part
            psp.StackPanelInputs.Children.Clear();
            foreach (Terminal terminal in psp.part.InputTerminals.Children)
            {
                LoadInputGrid lig = new LoadInputGrid(this, terminal);
                lig.TextBoxINom.Text = terminal.inom.ToString();
                lig.TextBoxIPeak.Text = terminal.ipeak.ToString();
                // loadType true selects peak current and false selects nominal current.
                if (terminal.loadType == true)
                {
                    lig.SelectLoadRadioButton(lig.RadioButtonIPeak);
                }
                else
                {
                    lig.SelectLoadRadioButton(lig.RadioButtonINom);
                }
                psp.StackPanelInputs.Children.Add(lig);
            }

            // Hide/Show the "Add Load" button appropriately
            if(psp.part.VisualType != 0)
            {
                // The Add Load button appears only for VisualType 0.
                psp.ButtonAddLoadInput.Visibility = Visibility.Collapsed;
            }
            else
            {
                psp.ButtonAddLoadInput.Visibility = Visibility.Visible;
            }

            // Make sure to only bring up the switch button for loads with one input terminal
            psp.ButtonSwitchVisualLoad.Visibility = Visibility.Visible;
            // The switch-visual button is shown first, then hidden again when the load has more
            // than one input terminal.
            if (psp.part.InputTerminals.Children.Count > 1)
            {
                psp.ButtonSwitchVisualLoad.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// The slim layout stacks the name row vertically with narrower widths. The wide layout
        /// below lays it out horizontally with a 440-wide comment box.
        /// </summary>
        protected void PropertiesExpanderSlimBasicProperties()
        {
            PropertyStackPanel psp = PropertiesExpander.Content as PropertyStackPanel;
            psp.StackPanelName.Orientation = System.Windows.Controls.Orientation.Vertical;
            psp.TextBlockColor.Width = 80;
            psp.TextBlockColor.Margin = new Thickness(0, 0, 0, 0);
            psp.ColorPickerBasePart.Width = 120;
            // part.color must be a SolidColorBrush. Any other brush type makes the as-cast null,
            // and reading .Color throws.
            psp.ColorPickerBasePart.SelectedColor = (psp.part.color as SolidColorBrush).Color;
            psp.TextBoxComments.Width = 200;
        }

        /// <summary>
        /// This is the same set of settings as the slim layout with wider values. Resistor panels
        /// use this one.
        /// </summary>
        protected void PropertiesExpanderWideBasicProperties()
        {
            PropertyStackPanel psp = PropertiesExpander.Content as PropertyStackPanel;
            psp.StackPanelName.Orientation = System.Windows.Controls.Orientation.Horizontal;
            psp.TextBlockColor.Width = 110;
            psp.TextBlockColor.Margin = new Thickness(30, 0,0,0);
            psp.ColorPickerBasePart.Width = 100;
            psp.ColorPickerBasePart.SelectedColor = (psp.part.color as SolidColorBrush).Color;
            psp.TextBoxComments.Width = 440;
        }

        /// <summary>
        /// Copies the name colour, font size and comments-as-label setting. It then decides which
        /// of those controls are shown, based on SubType and VisualType.
        /// </summary>
        protected void PropertiesExpanderNameVisualOption()
        {
            PropertyStackPanel psp = PropertiesExpander.Content as PropertyStackPanel;

            //Name font color and size and comments as label settings
            psp.ColorPickerName.SelectedColor = (psp.part.TextBox.Foreground as SolidColorBrush).Color;
            psp.ComboBoxNameFontSize.SelectedItem = psp.part.fontSize;
            psp.CheckBoxCommentsAsLabel.IsChecked = psp.part.commentAsLabel;

            // Power and load parts allow size and comment-as-label only when VisualType is 2; any
            // other visual type leaves only the colour.
            if (psp.part.SubType == SubType.Power || psp.part.SubType == SubType.Load)
            {
                // Can adjust as label and size if visually is label, can't adjust size otherwise
                if(psp.part.VisualType == 2)
                {
                    psp.StackPanelCommentsAsLabel.Visibility = Visibility.Visible;
                    psp.ComboBoxNameFontSize.Visibility = Visibility.Visible;
                    psp.TextBlockNameSizeColor.Text = "Label Size / Color:";
                }
                else
                {
                    psp.StackPanelCommentsAsLabel.Visibility = Visibility.Collapsed;
                    psp.ComboBoxNameFontSize.Visibility = Visibility.Collapsed;
                    psp.TextBlockNameSizeColor.Text = "Label Color:";
                }
            }
            else if (psp.part.SubType == SubType.Converter || psp.part.SubType == SubType.LDO)
            {
                psp.ButtonSwitchVisualConverter.Visibility = Visibility.Visible;
                // Hidden keeps the font-size box's layout space, whereas Collapsed, used elsewhere
                // here, gives that space up.
                if (psp.part.VisualType == 0)
                {
                    psp.ComboBoxNameFontSize.Visibility = Visibility.Hidden;
                    psp.TextBlockNameSizeColor.Text = "Label Color:";
                    psp.StackPanelCommentsAsLabel.Visibility = Visibility.Collapsed;
                }
                else
                {
                    psp.ComboBoxNameFontSize.Visibility = Visibility.Visible;
                    psp.TextBlockNameSizeColor.Text = "Label Size / Color:";
                    psp.StackPanelCommentsAsLabel.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// For each linked path (spicePath and powerCADPath), a non-empty value shows the open
        /// button with the file name and turns the browse button into "Clear". An empty value
        /// restores "Browse".
        /// </summary>
        protected void PropertiesExpanderLinkedFiles()
        {
            PropertyStackPanel psp = PropertiesExpander.Content as PropertyStackPanel;
            // Linked/Create LTSpice file section
            if (psp.part.spicePath != "")
            {
                psp.ButtonLTSpiceFile.Visibility = Visibility.Visible;
                // The file name is the text after the last backslash, so "dir\sim.asc" shows
                // "sim.asc". A path with no backslash gives LastIndexOf -1, so Substring(0) shows
                // the whole string.
                psp.TextBlockLTSpiceFile.Text = psp.part.spicePath.Substring(psp.part.spicePath.LastIndexOf("\\") + 1);
                psp.ButtonBrowseLTSpiceFile.HorizontalAlignment = HorizontalAlignment.Right;
                psp.ButtonBrowseLTSpiceFile.Content = "Clear";
            }
            else
            {
                psp.ButtonLTSpiceFile.Visibility = Visibility.Collapsed;
                psp.ButtonBrowseLTSpiceFile.HorizontalAlignment = HorizontalAlignment.Left;
                psp.ButtonBrowseLTSpiceFile.Content = "Browse";
            }

            // Linked/Create GalroNia file section
            if (psp.part.powerCADPath != "")
            {
                psp.ButtonGalroNiaFile.Visibility = Visibility.Visible;
                // This uses the same file-name extraction as above, applied to powerCADPath.
                psp.TextBlockGalroNiaFile.Text = psp.part.powerCADPath.Substring(psp.part.powerCADPath.LastIndexOf("\\") + 1);
                psp.ButtonBrowseGalroNiaFile.HorizontalAlignment = HorizontalAlignment.Right;
                psp.ButtonBrowseGalroNiaFile.Content = "Clear";
            }
            else
            {
                psp.ButtonGalroNiaFile.Visibility = Visibility.Collapsed;
                psp.ButtonBrowseGalroNiaFile.HorizontalAlignment = HorizontalAlignment.Left;
                psp.ButtonBrowseGalroNiaFile.Content = "Browse";
            }
        }
        #endregion

        #region Public Events/Functions
        /// <summary>
        /// Makes the panel's scroll viewer 10 shorter than the canvas scroll viewer. Nothing
        /// changes when the canvas viewer is shorter than 10.
        /// </summary>
        public void UpdatePropertiesExpanderScrolling()
        {
            PropertyStackPanel psp = PropertiesExpander.Content as PropertyStackPanel;
            if (systemCanvasScrollViewer.ActualHeight - 10 >= 0)
            {
                psp.ScrollViewerPropertiesExpander.Height = systemCanvasScrollViewer.ActualHeight - 10;
            }
        }

        public void UpdatePropertiesExpanderCommentBox(object sender, RoutedEventArgs e)
        {
            PropertyStackPanel psp = PropertiesExpander.Content as PropertyStackPanel;
            // The event's OriginalSource must be a Symbol; anything else leaves s null and the
            // next line throws.
            Symbol s = e.OriginalSource as Symbol;
            psp.SymbolComments.Text = s.TextBox.Text;
        }

        /// <summary>
        /// Acts only when exactly one part is selected. The AddTerminal command goes through
        /// undoRedoStack, so the new output can be undone.
        /// </summary>
        public void AddOutput(object sender, MouseEventArgs e)
        {
            if (selectedParts.Count == 1)
            {
                //Retrieve the PSP and build an add terminal commend
                PropertyStackPanel psp = PropertiesExpander.Content as PropertyStackPanel;
                AddTerminal command = new AddTerminal(this, selectedParts[0], Terminal.TerminalIO.Output, psp.doubleClickedOpen);
                undoRedoStack.Execute(command);
                UpdateUndoRedoButtons();

                // Selects the tab whose index equals the output-terminal count minus one, read
                // after the command has run.
                psp.TabControlOutput.SelectedIndex = (selectedParts[0].OutputTerminals.Children.Count - 1);
            }
        }
        public void PropertiesExpanderCollapsed_Event(object sender, EventArgs e)
        {
            PropertyStackPanel psp = PropertiesExpander.Content as PropertyStackPanel;
            // Resets the flag that AddOutput passes into AddTerminal.
            psp.doubleClickedOpen = false;
        }

        public void PropertiesExpanderMouseRightButtonUp_Event(object sender, MouseEventArgs e)
        {
            // Marks the right-button release as handled, so the routed event stops bubbling to the
            // elements that hold the expander.
            e.Handled = true;
        }

        public void SystemCanvasScrollViewerSizeChanged_Event(object sender, EventArgs e)
        {
            // Keeps the panel's height in step with the canvas viewer whenever that viewer is
            // resized.
            UpdatePropertiesExpanderScrolling();
        }

        /// <summary>
        /// Runs after every undo-stack change. It saves first, then marks the document as not
        /// current, applies the display settings, and enables each button only when its stack is
        /// non-empty.
        /// </summary>
        public void UpdateUndoRedoButtons()
        {
            // Saving comes first on every undo-stack change, ahead of the flag and button updates
            // below.
            mainWindow.Save("", new List<String>());
            MainWindow.saveIsCurrent = false;
            // Parts, terminals and symbols the change brought onto the canvas follow the display settings.
            UpdateDisplaySettings();

            if (undoRedoStack.UndoCommands.Count == 0)
                mainWindow.UndoButton.IsEnabled = false;
            else
                mainWindow.UndoButton.IsEnabled = true;
            if (undoRedoStack.RedoCommands.Count == 0)
                mainWindow.RedoButton.IsEnabled = false;
            else
                mainWindow.RedoButton.IsEnabled = true;
        }

        //Function gets list of nets to be moved(IDs) given a list of selected parts to be moved
        public List<int> GetEnclosedNetsToMove(ObservableCollection<BasePart> partsToMove)
        {
            // enclosedNets collects the IDs of nets whose connector wires all attach to parts
            // being moved.
            List<int> enclosedNets = new List<int>();
            List<Wire> connectorWires = new List<Wire>();
            List<Wire> wiresOnNet = new List<Wire>();
            //Find all Net connector wires
            foreach (BaseUIElement buie in systemCanvas.Children)
            {
                if (buie.Type == GeneralType.Wire)
                {
                    Wire wire = buie as Wire;
                    // A connector wire has exactly one terminal set. Wires with both ends set or
                    // both ends null are skipped.
                    if((wire.StartTerminal == null && wire.EndTerminal != null) || (wire.StartTerminal != null && wire.EndTerminal == null))
                    {
                        if(wire.StartTerminal != null && !connectorWires.Contains(wire))
                        {
                            // The wire is kept only when the part that owns its terminal, found by
                            // basePartID, is in partsToMove. The Contains check keeps each wire in
                            // the list once.
                            if(partsToMove.Contains(FindPartByID(wire.StartTerminal.basePartID) as BasePart))
                                connectorWires.Add(wire);
                        }
                        if(wire.EndTerminal != null && !connectorWires.Contains(wire))
                        {
                            if(partsToMove.Contains(FindPartByID(wire.EndTerminal.basePartID) as BasePart))
                                connectorWires.Add(wire);
                        }
                    }
                }
            }

            //Go through each connector wire, really only need to go through one per net
            //Get all wires on the Net and see which wires are in the new location
            foreach (Wire wire in connectorWires)
            {
                // wiresOnNet is rebuilt for each connector, so only the current net's wires are
                // compared.
                wiresOnNet = new List<Wire>();
                // Nets already marked enclosed are skipped, so each net is scanned once it
                // qualifies.
                if (!enclosedNets.Contains(wire.Net))
                {
                    foreach (BaseUIElement buie in systemCanvas.Children)
                    {
                        if (buie.Type == GeneralType.Wire)
                        {
                            Wire w = buie as Wire;
                            if(w.Net == wire.Net && ((w.StartTerminal != null && w.EndTerminal == null) || (w.StartTerminal == null && w.EndTerminal != null)))
                                wiresOnNet.Add(w);
                        }
                    }
                    // A net counts as enclosed only if every connector wire on it is in
                    // connectorWires. For example, net 4 has connector wires A to part P and B to
                    // part Q. Moving only P keeps A alone, so the intersection is 1 of 2 and net 4
                    // is not enclosed. Moving both P and Q gives 2 of 2, so it is enclosed.
                    if(wiresOnNet.Intersect(connectorWires).ToList().Count == (wiresOnNet.Count))
                        enclosedNets.Add(wire.Net);
                }
            }

            return enclosedNets;
        }

        /// <summary>
        /// Undoes the selection highlights, clears both selection lists and removes any element
        /// still under construction. In Paste mode it also drops the selected elements from the
        /// canvas and returns to Select mode.
        /// </summary>
        public void ClearSelectedParts()
        {
            //iterate through selected BaseParts
            foreach (BasePart basePart in selectedParts)
            {
                basePart.MainThumb.Background = Brushes.Transparent;
                basePart.MainThumb.Opacity = 0;
                // After this, the outline goes transparent for three cases: power, load and
                // resistor parts with VisualType 1; power and load parts with VisualType 2 and a
                // transparent colour; nets and capacitors with a transparent colour. Every other
                // part gets black. Colours are compared by their ToString text.
                basePart.Rectangle.StrokeThickness = 2;
                //Make sure Black BaseBox outline doesn't show on certain parts (where visual type matters)
                if(((basePart.SubType == SubType.Power || basePart.SubType == SubType.Load || basePart.SubType == SubType.Resistor) && basePart.VisualType == 1) || 
                        ((basePart.SubType == SubType.Power || basePart.SubType == SubType.Load) && (basePart.VisualType == 2 && basePart.color.ToString() == Brushes.Transparent.ToString())) ||
                        ((basePart.SubType == SubType.Net || basePart.SubType == SubType.Capacitor) && basePart.color.ToString() == Brushes.Transparent.ToString()))
                {
                    basePart.Rectangle.Stroke = Brushes.Transparent;
                }
                else
                {
                    basePart.Rectangle.Stroke = Brushes.Black;
                }
                // Removing from the canvas here is fine because the loop walks selectedParts, not
                // systemCanvas.Children.
                if(MainWindow.mode == Mode.Paste)
                {
                    systemCanvas.Children.Remove(basePart);
                }
            }
            // The list is cleared only after the loop, because clearing it during the foreach
            // would throw.
            selectedParts.Clear();

            //iterate through selected Symbols
            foreach (Symbol symbol in selectedSymbols)
            {
                // Line and rectangle symbols get back the stroke that SelectParts saved into
                // symbol.color. Label backgrounds are simply set back to transparent.
                symbol.Opacity = 1;
                if (symbol.SubType == SubType.Label)
                    symbol.Label.Background = Brushes.Transparent;
                else if(symbol.SubType == SubType.Line)
                    symbol.Line.Stroke = symbol.color;
                else if (symbol.SubType == SubType.Rectangle)
                    symbol.Rectangle.Stroke = symbol.color;
                if (MainWindow.mode == Mode.Paste)
                {
                    systemCanvas.Children.Remove(symbol);
                }
            }
            selectedSymbols.Clear();

            //Remove additional parts (if they are under construction and not remove-able through normal means)
            if (systemCanvas.Children.Contains(addPart))
                systemCanvas.Children.Remove(addPart);
            // addPart, addSymbol and wireToDraw are removed whenever the canvas still holds them,
            // whatever the mode.
            if (systemCanvas.Children.Contains(addSymbol))
                systemCanvas.Children.Remove(addSymbol);
            if (systemCanvas.Children.Contains(wireToDraw))
                systemCanvas.Children.Remove(wireToDraw);

            //If mode is paste, revert back to select
            if (MainWindow.mode == Mode.Paste)
            {
                // Paste mode ends only here, after the pasted elements have been taken off the
                // canvas.
                MainWindow.mode = Mode.Select;
            }
        }

        /// <summary>
        /// Replaces the current selection rather than adding to it. Because ClearSelectedParts runs
        /// first, calling this in Paste mode also removes the previous selection from the canvas
        /// and switches the mode to Select.
        /// </summary>
        public void SelectParts(List<BaseUIElement> buieList)
        {
            ClearSelectedParts();
            foreach (BaseUIElement buie in buieList)
            {
                if (buie.Type == GeneralType.BasePart)
                {
                    // Parts are highlighted without saving their old stroke, because
                    // ClearSelectedParts derives the stroke again from SubType, VisualType and
                    // colour.
                    BasePart bp = buie as BasePart;
                    selectedParts.Add(bp);
                    bp.MainThumb.Background = Brushes.Aqua;
                    bp.MainThumb.Opacity = 0.3;
                    bp.Rectangle.StrokeThickness = 3;
                    bp.Rectangle.Stroke = Brushes.Aqua;
                }
                else if (buie.Type == GeneralType.Symbol)
                {
                    Symbol s = buie as Symbol;
                    selectedSymbols.Add(s);
                    s.Opacity = 0.3;
                    if (s.SubType == SubType.Line)
                    {
                        // The current stroke is saved into s.color before it is painted Aqua, so
                        // ClearSelectedParts can restore it.
                        s.color = s.Line.Stroke;
                        s.Line.Stroke = Brushes.Aqua;
                    }
                    else if (s.SubType == SubType.Label)
                    {
                        s.Label.Background = Brushes.Aqua;
                    }
                    else if (s.SubType == SubType.Rectangle)
                    {
                        s.color = s.Rectangle.Stroke;
                        s.Rectangle.Stroke = Brushes.Aqua;
                    }
                }
            }
        }

        //Helper for MoveParts in SchematicCanvas
        //Get a list of wires connected to a terminal, of which can be up to two in length
        public List<Wire> GetWiresConnectedToTerminal(Terminal t)
        {
            List<Wire> wires = new List<Wire>();
            foreach (BaseUIElement buie in systemCanvas.Children)
            {
                // Only wires with a positive ID are considered, so wires whose ID is zero or
                // negative are never returned.
                if (buie.Type == GeneralType.Wire && buie.ID > 0)
                {
                    Wire w = buie as Wire;
                    if (w.StartTerminal != null)
                        if (w.StartTerminal == t && !wires.Contains(w))
                        {
                            wires.Add(w);
                        }
                    if (w.EndTerminal != null)
                        if (w.EndTerminal == t && !wires.Contains(w))
                        {
                            wires.Add(w);
                        }
                }
            }
            return wires;
        }
        #endregion
    }
}
