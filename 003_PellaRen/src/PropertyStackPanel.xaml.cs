/*
 * Edits the selected part or drawing symbol of a SystemTab from the controls of a WPF panel. Each
 * committed edit becomes a ChangeProperty or AddTerminal command that is run through
 * tab.undoRedoStack, after which tab.UpdateUndoRedoButtons is called. Most handlers first compare
 * the control's value with the stored model value and build no command when they match. Handlers
 * test part before symbol, so when both are set only part is edited. Combo box item mouse-move
 * handlers preview thickness, dash, cap and font size directly on the shapes, and NoChange_Event
 * puts the stored values back when a selection is abandoned. Settings controls raise bubbling
 * routed events so ancestor elements can react.
 */
#region Using Directives

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Data.SqlServerCe;

using Winforms = System.Windows.Forms;
using Visibility = System.Windows.Visibility;
using Xceed.Wpf.Toolkit;
using Microsoft.Win32;

#endregion

namespace PellaRen
{
    public partial class PropertyStackPanel : StackPanel
    {
        /// <summary>
        /// Never set in this panel; its value is only forwarded to AddTerminal when an input
        /// terminal is added.
        /// </summary>
        public bool doubleClickedOpen = false;
        /// <summary>
        /// Part whose properties the panel edits. Handlers check it before symbol, and the
        /// resistor, power, browse and launch handlers dereference it without a null test, so those
        /// controls need a part to be set.
        /// </summary>
        public BasePart part = null;
        /// <summary>
        /// Drawing symbol being edited, used only when part is null. The preview handlers
        /// dereference it without a null test, so they need a symbol to be set.
        /// </summary>
        public Symbol symbol = null;

        /// <summary>
        /// Bubbling routed event raised when the default colour pickers change or are reset, so any
        /// ancestor element can register a handler and apply the new defaults; it carries only the
        /// panel as source.
        /// </summary>
        public static readonly RoutedEvent SetDefaultColors_Event = EventManager.RegisterRoutedEvent("PropertyStackPanelSetDefaultColors", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(PropertyStackPanel));
        /// <summary>
        /// Bubbling routed event raised by the display settings control; the panel sends no data
        /// beyond itself as source.
        /// </summary>
        public static readonly RoutedEvent DisplaySettingsChanged_Event = EventManager.RegisterRoutedEvent("PropertyStackPanelDisplaySettingsChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(PropertyStackPanel));
        /// <summary>
        /// Bubbling routed event raised after MainWindow.debugMode has been changed from the debug
        /// check box.
        /// </summary>
        public static readonly RoutedEvent DebugMode_Event = EventManager.RegisterRoutedEvent("PropertyStackPanelDebugMode", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(PropertyStackPanel));

        /// <summary>
        /// The tab passed in is stored and used in every command, so it must be the tab that owns
        /// part or symbol and its undoRedoStack.
        /// </summary>
        public PropertyStackPanel(SystemTab t)
        {
            this.InitializeComponent();

            this.tab = t;

            // Symbol Line Thicknesses
            Double[] symbolLineThicknesses = { 2, 3, 4, 5, 6, 8, 10, 12, 16, 20, 24 };
            // Items are doubles, and the lost-focus and mouse-move handlers turn them back into
            // numbers with Double.Parse on their string form, so each item must format as a number
            // that parses back.
            ComboBoxSymbolStrokeThickness.ItemsSource = symbolLineThicknesses;

            // Font Sizes
            Double[] fontSizes = { 8, 10, 12, 14, 16, 18, 20, 24, 28, 32, 40 };
            // The same size list fills the symbol text size and the part name size combo boxes.
            ComboBoxTextFontSize.ItemsSource = fontSizes;
            ComboBoxNameFontSize.ItemsSource = fontSizes;

            // Focus is requested on the panel itself once it has been built.
            this.Focus();
        }
        /// <summary>
        /// Owning tab; every command built here receives it, and its undo stack and buttons are
        /// updated after each command.
        /// </summary>
        public SystemTab tab;

        /// <summary>
        /// Selects the whole text when a TextBox gets focus, so typing replaces the value rather
        /// than appending to it. The check compares the runtime type name, so a class derived from
        /// TextBox under a different name is skipped.
        /// </summary>
        private void ControlGotFocus_Event(object sender, System.EventArgs e)
        {
            Type st = sender.GetType();

            if (st.Name == "TextBox")
            {
                TextBox tb = sender as TextBox;
                tb.SelectAll();
            }
        }

        /// <summary>
        /// Main commit path for text boxes and combo boxes, dispatched on the control's Name.
        /// Numeric boxes commit only when the text is non-empty, differs from the stored value's
        /// ToString() and parses as a double; afterwards the box is rewritten from the model.
        /// Example: stored 3.3 and typed "abc" gives no command and the box shows "3.3" again;
        /// typed "3.30" differs from "3.3" as text and parses, so a command is executed, then the
        /// box shows the model value.
        /// </summary>
        private void ControlLostFocus_Event(object sender, System.EventArgs e)
        {
            bool okay = false;
            double result;
            Type st = sender.GetType();

            // Type name comparison, as in ControlGotFocus_Event; only controls whose runtime type
            // is named exactly TextBox or ComboBox are handled.
            if (st.Name == "TextBox")
            {
                TextBox tb = sender as TextBox;
                string name = tb.Name;
                tb.Text.Trim();
                // okay gates only the numeric branches; the name, part number and comment branches
                // commit text without parsing it. TryParse follows the current culture's number
                // format.
                okay = Double.TryParse(tb.Text, out result);

                // A part takes priority; the symbol branch is reached only when part is null.
                if (part != null)
                {
                    // General parts
                    if (name == "TextBoxName")
                    {
                        // Name commits on any difference, including an empty box, and the box is
                        // not refreshed afterwards.
                        if (tb.Text != part.name)
                        {
                            // Part-level properties pass the part and a null terminal;
                            // terminal-level properties below pass null and the terminal instead.
                            // The control itself is passed as sender.
                            ChangeProperty cp = new ChangeProperty(tab, part,null, sender);
                            tab.undoRedoStack.Execute(cp);
                            tab.UpdateUndoRedoButtons();
                        }
                    }

                    // ICs
                    else if (name == "TextBoxICPartNumber")
                    {
                        // Part number follows the same rule as the name: any difference, empty
                        // included, builds a command.
                        if (tb.Text != part.partNumber)
                        {
                            ChangeProperty cp = new ChangeProperty(tab, part,null, sender);
                            tab.undoRedoStack.Execute(cp);
                            tab.UpdateUndoRedoButtons();
                        }
                    }
                    else if ((name == "TextBoxSolutionSizeX"))
                    {
                        // Solution size X, size Y and area share one pattern: commit only a valid,
                        // non-empty, changed number, then refresh all three boxes.
                        if ((tb.Text.Length != 0 && tb.Text != part.solutionSizex.ToString()) && okay)
                        {
                            ChangeProperty cp = new ChangeProperty(tab, part,null, sender);
                            tab.undoRedoStack.Execute(cp);
                            tab.UpdateUndoRedoButtons();
                        }
                        // All three solution boxes are rewritten from the part, so rejected input
                        // reverts and whatever values the part holds after the command are shown
                        // together.
                        tb.Text = part.solutionSizex.ToString();
                        TextBoxSolutionSizeY.Text = part.solutionSizey.ToString();
                        TextBoxSolutionArea.Text = part.solutionArea.ToString();
                    }
                    else if ((name == "TextBoxSolutionSizeY"))
                    {
                        // Same rule as size X, applied to solutionSizey.
                        if ((tb.Text.Length != 0 && tb.Text != part.solutionSizey.ToString()) && okay)
                        {
                            ChangeProperty cp = new ChangeProperty(tab, part, null, sender);
                            tab.undoRedoStack.Execute(cp);
                            tab.UpdateUndoRedoButtons();
                        }
                        TextBoxSolutionSizeX.Text = part.solutionSizex.ToString();
                        tb.Text = part.solutionSizey.ToString();
                        TextBoxSolutionArea.Text = part.solutionArea.ToString();
                    }
                    else if ((name == "TextBoxSolutionArea"))
                    {
                        // Same rule, applied to solutionArea.
                        if ((tb.Text.Length != 0 && tb.Text != part.solutionArea.ToString()) && okay)
                        {
                            ChangeProperty cp = new ChangeProperty(tab, part, null, sender);
                            tab.undoRedoStack.Execute(cp);
                            tab.UpdateUndoRedoButtons();
                        }
                        TextBoxSolutionSizeX.Text = part.solutionSizex.ToString();
                        TextBoxSolutionSizeY.Text = part.solutionSizey.ToString();
                        tb.Text = part.solutionArea.ToString();
                    }

                    // Input terminal min/max vin
                    else if ((name == "TextBoxVinMin"))
                    {
                        // Terminal values are edited only when the part has exactly one input
                        // terminal. With zero or several, nothing commits and the box is not
                        // refreshed, so the typed text stays visible.
                        if (part.InputTerminals.Children.Count == 1)
                        {
                            // The as cast yields null if the single child is not a Terminal, and
                            // the next line would then fail; the input panel is expected to hold
                            // only Terminal children.
                            Terminal t = part.InputTerminals.Children[0] as Terminal;
                            if ((tb.Text.Length != 0 && tb.Text != t.vinMin.ToString()) && okay)
                            {
                                // The terminal, not the part, is the object changed, so part is
                                // passed as null.
                                ChangeProperty cp = new ChangeProperty(tab, null, t, sender);
                                tab.undoRedoStack.Execute(cp);
                                tab.UpdateUndoRedoButtons();
                            }
                            tb.Text = t.vinMin.ToString();
                        }
                    }
                    else if ((name == "TextBoxVinMax"))
                    {
                        // Same single-terminal rule, for vinMax.
                        if (part.InputTerminals.Children.Count == 1)
                        {
                            Terminal t = part.InputTerminals.Children[0] as Terminal;
                            if ((tb.Text.Length != 0 && tb.Text != t.vinMax.ToString()) && okay)
                            {
                                ChangeProperty cp = new ChangeProperty(tab, null, t, sender);
                                tab.undoRedoStack.Execute(cp);
                                tab.UpdateUndoRedoButtons();
                            }
                            tb.Text = t.vinMax.ToString();
                        }
                    }

                    // LDO output
                    else if (name == "TextBoxLDOVout")
                    {
                        // Output-side boxes use the part's single output terminal under the same
                        // exactly-one rule as the input boxes.
                        if (part.OutputTerminals.Children.Count == 1)
                        {
                            Terminal t = part.OutputTerminals.Children[0] as Terminal;
                            if ((tb.Text.Length != 0 && tb.Text != t.vout.ToString()) && okay)
                            {
                                ChangeProperty cp = new ChangeProperty(tab, null, t, sender);
                                tab.undoRedoStack.Execute(cp);
                                tab.UpdateUndoRedoButtons();
                            }
                            tb.Text = t.vout.ToString();
                        }
                    }

                    // LDO output
                    else if (name == "TextBoxLDOVoutMin")
                    {
                        // voutMin is also edited by TextBoxPowerVoutMin and
                        // TextBoxResistorVoutMin; the three boxes differ only in which panel
                        // section they sit in.
                        if (part.OutputTerminals.Children.Count == 1)
                        {
                            Terminal t = part.OutputTerminals.Children[0] as Terminal;
                            if ((tb.Text.Length != 0 && tb.Text != t.voutMin.ToString()) && okay)
                            {
                                ChangeProperty cp = new ChangeProperty(tab, null, t, sender);
                                tab.undoRedoStack.Execute(cp);
                                tab.UpdateUndoRedoButtons();
                            }
                            tb.Text = t.voutMin.ToString();
                        }
                    }
                    else if (name == "TextBoxLDOVoutMax")
                    {
                        // voutMax is shared in the same way with TextBoxPowerVoutMax and
                        // TextBoxResistorVoutMax.
                        if (part.OutputTerminals.Children.Count == 1)
                        {
                            Terminal t = part.OutputTerminals.Children[0] as Terminal;
                            if ((tb.Text.Length != 0 && tb.Text != t.voutMax.ToString()) && okay)
                            {
                                ChangeProperty cp = new ChangeProperty(tab, null, t, sender);
                                tab.undoRedoStack.Execute(cp);
                                tab.UpdateUndoRedoButtons();
                            }
                            tb.Text = t.voutMax.ToString();
                        }
                    }
                    else if (name == "TextBoxLDOVDropout")
                    {
                        // Dropout voltage is stored on the output terminal, not on the part.
                        if (part.OutputTerminals.Children.Count == 1)
                        {
                            Terminal t = part.OutputTerminals.Children[0] as Terminal;
                            if ((tb.Text.Length != 0 && tb.Text != t.vDropout.ToString()) && okay)
                            {
                                ChangeProperty cp = new ChangeProperty(tab, null, t, sender);
                                tab.undoRedoStack.Execute(cp);
                                tab.UpdateUndoRedoButtons();
                            }
                            tb.Text = t.vDropout.ToString();
                        }
                    }
                    else if (name == "TextBoxLDOIoutMin")
                    {
                        // Minimum output current, on the single output terminal.
                        if (part.OutputTerminals.Children.Count == 1)
                        {
                            Terminal t = part.OutputTerminals.Children[0] as Terminal;
                            if ((tb.Text.Length != 0 && tb.Text != t.ioutMin.ToString()) && okay)
                            {
                                ChangeProperty cp = new ChangeProperty(tab, null, t, sender);
                                tab.undoRedoStack.Execute(cp);
                                tab.UpdateUndoRedoButtons();
                            }
                            tb.Text = t.ioutMin.ToString();
                        }
                    }

                    // LDO output
                    else if (name == "TextBoxLDOIoutMax")
                    {
                        // ioutMax is also written by TextBoxPowerIoutMax.
                        if (part.OutputTerminals.Children.Count == 1)
                        {
                            Terminal t = part.OutputTerminals.Children[0] as Terminal;
                            if ((tb.Text.Length != 0 && tb.Text != t.ioutMax.ToString()) && okay)
                            {
                                ChangeProperty cp = new ChangeProperty(tab, null, t, sender);
                                tab.undoRedoStack.Execute(cp);
                                tab.UpdateUndoRedoButtons();
                            }
                            tb.Text = t.ioutMax.ToString();
                        }
                    }

                    // Power output
                    else if (name == "TextBoxPowerVoutMin")
                    {
                        // Power boxes map Min to voutMin, Typ to vout and Max to voutMax on the
                        // single output terminal; SelectPowerRadioButton highlights which of the
                        // three is chosen.
                        if (part.OutputTerminals.Children.Count == 1)
                        {
                            Terminal t = part.OutputTerminals.Children[0] as Terminal;
                            if ((tb.Text.Length != 0 && tb.Text != t.voutMin.ToString()) && okay)
                            {
                                ChangeProperty cp = new ChangeProperty(tab, null, t, sender);
                                tab.undoRedoStack.Execute(cp);
                                tab.UpdateUndoRedoButtons();
                            }
                            tb.Text = t.voutMin.ToString();
                        }
                    }
                    else if (name == "TextBoxPowerVoutTyp")
                    {
                        // The typical power output value is stored in the same vout field that
                        // TextBoxLDOVout edits.
                        if (part.OutputTerminals.Children.Count == 1)
                        {
                            Terminal t = part.OutputTerminals.Children[0] as Terminal;
                            if ((tb.Text.Length != 0 && tb.Text != t.vout.ToString()) && okay)
                            {
                                ChangeProperty cp = new ChangeProperty(tab, null, t, sender);
                                tab.undoRedoStack.Execute(cp);
                                tab.UpdateUndoRedoButtons();
                            }
                            tb.Text = t.vout.ToString();
                        }
                    }
                    else if (name == "TextBoxPowerVoutMax")
                    {
                        // Maximum power output voltage, same rule as the other terminal boxes.
                        if (part.OutputTerminals.Children.Count == 1)
                        {
                            Terminal t = part.OutputTerminals.Children[0] as Terminal;
                            if ((tb.Text.Length != 0 && tb.Text != t.voutMax.ToString()) && okay)
                            {
                                ChangeProperty cp = new ChangeProperty(tab, null, t, sender);
                                tab.undoRedoStack.Execute(cp);
                                tab.UpdateUndoRedoButtons();
                            }
                            tb.Text = t.voutMax.ToString();
                        }
                    }
                    else if (name == "TextBoxPowerIoutMax")
                    {
                        // Maximum output current for power parts, stored in the ioutMax field.
                        if (part.OutputTerminals.Children.Count == 1)
                        {
                            Terminal t = part.OutputTerminals.Children[0] as Terminal;
                            if ((tb.Text.Length != 0 && tb.Text != t.ioutMax.ToString()) && okay)
                            {
                                ChangeProperty cp = new ChangeProperty(tab, null, t, sender);
                                tab.undoRedoStack.Execute(cp);
                                tab.UpdateUndoRedoButtons();
                            }
                            tb.Text = t.ioutMax.ToString();
                        }
                    }

                    // Resistor resistance
                    else if (name == "TextBoxResistorResistance")
                    {
                        // Resistance is a part-level value, so the part is passed and no terminal
                        // count is checked.
                        if ((tb.Text.Length != 0 && tb.Text != part.resistance.ToString()) && okay)
                        {
                            ChangeProperty cp = new ChangeProperty(tab, part,null, sender);
                            tab.undoRedoStack.Execute(cp);
                            tab.UpdateUndoRedoButtons();
                        }
                        tb.Text = part.resistance.ToString();
                    }

                    else if (name == "TextBoxResistorVinMin")
                    {
                        // Resistor input limits use the single input terminal, just like
                        // TextBoxVinMin and TextBoxVinMax.
                        if (part.InputTerminals.Children.Count == 1)
                        {
                            Terminal t = part.InputTerminals.Children[0] as Terminal;
                            if ((tb.Text.Length != 0 && tb.Text != t.vinMin.ToString()) && okay)
                            {
                                ChangeProperty cp = new ChangeProperty(tab, null, t, sender);
                                tab.undoRedoStack.Execute(cp);
                                tab.UpdateUndoRedoButtons();
                            }
                            tb.Text = t.vinMin.ToString();
                        }
                    }
                    else if (name == "TextBoxResistorVinMax")
                    {
                        // Resistor maximum input voltage, single input terminal.
                        if (part.InputTerminals.Children.Count == 1)
                        {
                            Terminal t = part.InputTerminals.Children[0] as Terminal;
                            if ((tb.Text.Length != 0 && tb.Text != t.vinMax.ToString()) && okay)
                            {
                                ChangeProperty cp = new ChangeProperty(tab, null, t, sender);
                                tab.undoRedoStack.Execute(cp);
                                tab.UpdateUndoRedoButtons();
                            }
                            tb.Text = t.vinMax.ToString();
                        }
                    }
                    else if (name == "TextBoxResistorVoutMin")
                    {
                        // Resistor output limits use the single output terminal.
                        if (part.OutputTerminals.Children.Count == 1)
                        {
                            Terminal t = part.OutputTerminals.Children[0] as Terminal;
                            if ((tb.Text.Length != 0 && tb.Text != t.voutMin.ToString()) && okay)
                            {
                                ChangeProperty cp = new ChangeProperty(tab, null, t, sender);
                                tab.undoRedoStack.Execute(cp);
                                tab.UpdateUndoRedoButtons();
                            }
                            tb.Text = t.voutMin.ToString();
                        }
                    }
                    else if (name == "TextBoxResistorVoutMax")
                    {
                        // Resistor maximum output voltage, single output terminal.
                        if (part.OutputTerminals.Children.Count == 1)
                        {
                            Terminal t = part.OutputTerminals.Children[0] as Terminal;
                            if ((tb.Text.Length != 0 && tb.Text != t.voutMax.ToString()) && okay)
                            {
                                ChangeProperty cp = new ChangeProperty(tab, null, t, sender);
                                tab.undoRedoStack.Execute(cp);
                                tab.UpdateUndoRedoButtons();
                            }
                            tb.Text = t.voutMax.ToString();
                        }
                    }

                    // All
                    else if (name == "TextBoxComments")
                    {
                        // Comments need no parsing. Clearing the box never commits, because empty
                        // text is rejected, and the box is not rewritten afterwards.
                        if ((tb.Text.Length != 0 && tb.Text != part.comments.ToString()))
                        {
                            ChangeProperty cp = new ChangeProperty(tab, part,null, sender);
                            tab.undoRedoStack.Execute(cp);
                            tab.UpdateUndoRedoButtons();
                        }
                    }
                    else if ((name == "TextBoxResistorPLossMax"))
                    {
                        // Maximum loss is part-level and refreshed from the part after the
                        // attempt.
                        if ((tb.Text.Length != 0 && tb.Text != part.pLossMax.ToString()) && okay)
                        {
                            ChangeProperty cp = new ChangeProperty(tab, part,null, sender);
                            tab.undoRedoStack.Execute(cp);
                            tab.UpdateUndoRedoButtons();
                        }
                        tb.Text = part.pLossMax.ToString();
                    }
                }
                else if (symbol != null)
                {
                     // A symbol's comments commit on any difference, including empty text.
                     if (name == "SymbolComments")
                    {
                        if (tb.Text != symbol.comments)
                        {
                             ChangeProperty cp = new ChangeProperty(tab, symbol, null, sender);
                            tab.undoRedoStack.Execute(cp);
                            tab.UpdateUndoRedoButtons();
                        }
                    }
                }
            }

            // Comboboxes
            else if (st.Name == "ComboBox")
            {
                ComboBox cb = sender as ComboBox;
                string name = cb.Name;

                if (part != null)
                {
                                // Topology is compared by SelectedIndex, so the order of the combo
                                // box items must match the numbers stored in part.topology.
                                if (name == "ComboBoxTopology")
                                {
                                    if (cb.SelectedIndex != part.topology)
                                    {
                                        ChangeProperty cp = new ChangeProperty(tab, part, null, sender);
                                        tab.undoRedoStack.Execute(cp);
                                        tab.UpdateUndoRedoButtons();
                                    }
                                }
                                // These are separate if statements rather than else-if, but at
                                // most one can match a given name.
                                if (name == "ComboBoxConverterType")
                                {
                                    if (cb.SelectedIndex != part.converterType)
                                    {
                                        ChangeProperty cp = new ChangeProperty(tab, part, null, sender);
                                tab.undoRedoStack.Execute(cp);
                                tab.UpdateUndoRedoButtons();
                                    }
                                }
                                if (name == "ComboBoxNameFontSize")
                                {
                                    // The selected item's text is parsed back to a double, so this
                                    // needs a selected item whose string form is numeric.
                                    if (Double.Parse(cb.SelectedItem.ToString()) != part.fontSize)
                                    {
                                        ChangeProperty cp = new ChangeProperty(tab, part, null, sender);
                                tab.undoRedoStack.Execute(cp);
                                tab.UpdateUndoRedoButtons();
                                    }
                                }
                            }

                else if (symbol != null)
                {

                    // Both the stroke thickness and the label font size combo boxes compare
                    // against symbol.thickness; a label's font size is kept in that same field, as
                    // the preview and restore handlers show.
                    if (name == "ComboBoxSymbolStrokeThickness" || name == "ComboBoxTextFontSize")
                    {
                        if (Double.Parse(cb.SelectedItem.ToString()) != symbol.thickness)
                        {
                            ChangeProperty cp = new ChangeProperty(tab, symbol, null, sender);
                            tab.undoRedoStack.Execute(cp);
                            tab.UpdateUndoRedoButtons();
                        }
                    }
                    else if (name == "ComboBoxSymbolStyle")
                    {
                        // The change is detected from the preview left on symbol.Line by
                        // OnComboBoxStrokeStyleMouseMove, compared as text with the stored dash,
                        // not from the combo box selection. Without that preview no command is
                        // built.
                        if (symbol.Line.StrokeDashArray.ToString() != symbol.dash.ToString())
                        {
                            ChangeProperty cp = new ChangeProperty(tab, symbol, null, sender);
                            tab.undoRedoStack.Execute(cp);
                            tab.UpdateUndoRedoButtons();
                        }
                    }
                    else if (name == "ComboBoxLineCap1")
                    {
                        // Cap indices must follow the order used by OnComboBoxCapMouseMove (0
                        // none, 1 Arrow, 2 Dot, 3 Square, 4 Reverse Arrow) for this comparison to
                        // agree with the preview.
                        if (symbol.startCap != cb.SelectedIndex)
                        {
                            ChangeProperty cp = new ChangeProperty(tab, symbol, null, sender);
                            tab.undoRedoStack.Execute(cp);
                            tab.UpdateUndoRedoButtons();
                        }
                    }
                    else if (name == "ComboBoxLineCap2")
                    {
                        if (symbol.endCap != cb.SelectedIndex)
                        {
                            ChangeProperty cp = new ChangeProperty(tab, symbol, null, sender);
                            tab.undoRedoStack.Execute(cp);
                            tab.UpdateUndoRedoButtons();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Commits a colour when a picker loses focus. The picked colour is wrapped in a brush and
        /// compared by its ToString() text with the stored colour, so an unchanged colour builds no
        /// command. The title's colour is set before the command runs. Whatever was edited, when
        /// the settings section is visible SetDefaultColors_Event is raised as well, so ancestors
        /// can pick up the default colour pickers.
        /// </summary>
        public void ColorPickerLostFocus_Event(object sender, System.EventArgs e)
        {
            ColorPicker cp = sender as ColorPicker;

            if (part != null)
            {
                                // Part pickers are told apart by name; a picker with any other
                                // name changes nothing on the part.
                                if (cp.Name == "ColorPickerBasePart")
                                {
                                    // The brush is built from the named picker's field rather than
                                    // from sender, which is the same control once the name has
                                    // matched.
                                    SolidColorBrush b = new SolidColorBrush(ColorPickerBasePart.SelectedColor);
                                    if (part.color.ToString() != b.ToString())
                                    {
                        Title.Background = b;
                                        ChangeProperty cp1 = new ChangeProperty(tab, part, null, sender);
                                        tab.undoRedoStack.Execute(cp1);
                                        tab.UpdateUndoRedoButtons();
                                    }
                                }
                                else if (cp.Name == "ColorPickerName")
                                {
                                    SolidColorBrush b = new SolidColorBrush(ColorPickerName.SelectedColor);
                                    if (part.fontColor.ToString() != b.ToString())
                                    {
                        Title.Background = b;
                                        ChangeProperty cp1 = new ChangeProperty(tab, part, null, sender);
                                        tab.undoRedoStack.Execute(cp1);
                                        tab.UpdateUndoRedoButtons();
                                    }
                                }
                            }

            else if (symbol != null)
            {
                // The symbol branch always reads ColorPickerSymbol, whichever picker raised the
                // event.
                SolidColorBrush b = new SolidColorBrush(ColorPickerSymbol.SelectedColor);
                if (symbol.color.ToString() != b.ToString())
                {
                    Title.Foreground = b;
                    ChangeProperty cp1 = new ChangeProperty(tab, symbol, null, sender);
                    tab.undoRedoStack.Execute(cp1);
                    tab.UpdateUndoRedoButtons();
                    // Called after the colour command with the symbol's stored start cap, end cap
                    // and thickness.
                    symbol.AdjustCaps(symbol.startCap, symbol.endCap, symbol.thickness);
                }
            }

            // Settings, if color changed
            if (StackPanelSettings.Visibility == Visibility.Visible)
                this.RaiseEvent(new RoutedEventArgs(SetDefaultColors_Event, this));
        }

        /// <summary>
        /// Adds one input terminal to the part through an AddTerminal command; without a part the
        /// click does nothing.
        /// </summary>
        public void ButtonAddLoadInputClick_Event(object sender, EventArgs e)
        {
            if (part != null)
            {
                AddTerminal at = new AddTerminal(tab, part, Terminal.TerminalIO.Input, doubleClickedOpen);
                tab.undoRedoStack.Execute(at);
                tab.UpdateUndoRedoButtons();
            }
        }

        /// <summary>
        /// Switching the visual builds a command on every click with no comparison first, so each
        /// click adds one entry to the stack.
        /// </summary>
        public void ButtonSwitchVisual_Event(object sender, EventArgs e)
        {
            if (part != null)
            {
                ChangeProperty cp = new ChangeProperty(tab, part,null, sender);
                            tab.undoRedoStack.Execute(cp);
                            tab.UpdateUndoRedoButtons();
            }
        }

        public void RadioButtonResistorClick_Event(object sender, EventArgs e)
        {
            // The as cast gives null for a sender that is not a RadioButton, which
            // SelectResistorRadioButton then dereferences.
            RadioButton rb = sender as RadioButton;
            SelectResistorRadioButton(rb);
        }

        /// <summary>
        /// Keeps the six resistor kind buttons mutually exclusive by hand: all are cleared, then
        /// one is checked. Mapping to part.ResistorType: Resistor1 0, FET 1, Inductor 2, Switch 3,
        /// Fuse 4, Resistor2 5. A command is built only when the stored type differs. Example:
        /// ResistorType 3 and RadioButtonSwitch only checks the button; with ResistorType 0 it also
        /// executes a command. Being public, it can also be called to sync the buttons with the
        /// part.
        /// </summary>
        public void SelectResistorRadioButton(RadioButton rb)
        {
            RadioButtonResistor1.IsChecked = false;
            RadioButtonResistor2.IsChecked = false;
                    RadioButtonFET.IsChecked = false;
                    RadioButtonInductor.IsChecked = false;
            RadioButtonSwitch.IsChecked = false;
                    RadioButtonFuse.IsChecked = false;

            // A button whose name matches none of the branches leaves all six unchecked and builds
            // no command.
            if (rb.Name == "RadioButtonResistor1")
            {
                RadioButtonResistor1.IsChecked = true;
                if (part.ResistorType != 0)
                {
                    ChangeProperty cp = new ChangeProperty(tab, part,null, rb);
                    tab.undoRedoStack.Execute(cp);
                    tab.UpdateUndoRedoButtons();
                }
            }
                    else if (rb.Name == "RadioButtonFET")
                    {
                        RadioButtonFET.IsChecked = true;
                        if (!(part.ResistorType == 1))
                        {
                            ChangeProperty cp = new ChangeProperty(tab, part,null, rb);
                            tab.undoRedoStack.Execute(cp);
                            tab.UpdateUndoRedoButtons();
                        }
                    }
                    else if (rb.Name == "RadioButtonInductor")
                    {
                        RadioButtonInductor.IsChecked = true;
                        if (!(part.ResistorType == 2))
                {
                    ChangeProperty cp = new ChangeProperty(tab, part,null, rb);
                    tab.undoRedoStack.Execute(cp);
                    tab.UpdateUndoRedoButtons();
                }
            }
            else if (rb.Name == "RadioButtonSwitch")
            {
                RadioButtonSwitch.IsChecked = true;
                if (part.ResistorType != 3)
                {
                    ChangeProperty cp = new ChangeProperty(tab, part,null, rb);
                    tab.undoRedoStack.Execute(cp);
                    tab.UpdateUndoRedoButtons();
                }
                    }
                    else if (rb.Name == "RadioButtonFuse")
                    {
                        RadioButtonFuse.IsChecked = true;
                        if (!(part.ResistorType == 4))
                {
                    ChangeProperty cp = new ChangeProperty(tab, part,null, rb);
                    tab.undoRedoStack.Execute(cp);
                    tab.UpdateUndoRedoButtons();
                        }
                    }

            else if (rb.Name == "RadioButtonResistor2")
            {
                RadioButtonResistor2.IsChecked = true;
                if (!(part.ResistorType == 5))
                {
                    ChangeProperty cp = new ChangeProperty(tab, part, null, rb);
                    tab.undoRedoStack.Execute(cp);
                    tab.UpdateUndoRedoButtons();
                }
            }
        }

        /// <summary>
        /// Forwards the clicked power radio button to SelectPowerRadioButton.
        /// </summary>
        private void RadioButtonPowerClick_Event(object sender, System.EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            SelectPowerRadioButton(rb);
        }

        /// <summary>
        /// Checks one of the three output-voltage buttons, shades its text box PaleTurquoise and
        /// bolds its labels, and resets the other two to white and normal weight. The choice is
        /// stored in part.ResistorType with Typ 0, Min 1 and Max 2, so the order differs from the
        /// on-screen Min/Typ/Max order. Example: choosing RadioButtonVMin when ResistorType is 0
        /// executes a command; choosing it again when it is 1 only restyles.
        /// </summary>
        public void SelectPowerRadioButton(RadioButton rb)
        {
            if (rb.Name == "RadioButtonVMin")
            {
                RadioButtonVMin.IsChecked = true;
                RadioButtonVTyp.IsChecked = false;
                RadioButtonVMax.IsChecked = false;
                TextBoxPowerVoutMin.Background = Brushes.PaleTurquoise;
                TextBlockPowerVoutMin.FontWeight = FontWeights.Bold;
                TextBlockPowerVoutMinUnit.FontWeight = FontWeights.Bold;
                TextBoxPowerVoutTyp.Background = Brushes.White;
                TextBlockPowerVoutTyp.FontWeight = FontWeights.Normal;
                TextBlockPowerVoutTypUnit.FontWeight = FontWeights.Normal;
                TextBoxPowerVoutMax.Background = Brushes.White;
                TextBlockPowerVoutMax.FontWeight = FontWeights.Normal;
                TextBlockPowerVoutMaxUnit.FontWeight = FontWeights.Normal;
                // Min corresponds to 1 in ResistorType.
                if (part.ResistorType != 1)
                {
                    ChangeProperty cp = new ChangeProperty(tab, part,null, rb);
                    tab.undoRedoStack.Execute(cp);
                    tab.UpdateUndoRedoButtons();
                }
            }
            else if (rb.Name == "RadioButtonVTyp")
            {
                RadioButtonVTyp.IsChecked = true;
                RadioButtonVMin.IsChecked = false;
                RadioButtonVMax.IsChecked = false;
                TextBoxPowerVoutTyp.Background = Brushes.PaleTurquoise;
                TextBlockPowerVoutTyp.FontWeight = FontWeights.Bold;
                TextBlockPowerVoutTypUnit.FontWeight = FontWeights.Bold;
                TextBoxPowerVoutMin.Background = Brushes.White;
                TextBlockPowerVoutMin.FontWeight = FontWeights.Normal;
                TextBlockPowerVoutMinUnit.FontWeight = FontWeights.Normal;
                TextBoxPowerVoutMax.Background = Brushes.White;
                TextBlockPowerVoutMax.FontWeight = FontWeights.Normal;
                TextBlockPowerVoutMaxUnit.FontWeight = FontWeights.Normal;
                // Typ corresponds to 0 in ResistorType.
                if (part.ResistorType != 0)
                {
                    ChangeProperty cp = new ChangeProperty(tab, part,null, rb);
                    tab.undoRedoStack.Execute(cp);
                    tab.UpdateUndoRedoButtons();
                }
            }
            else if (rb.Name == "RadioButtonVMax")
            {
                RadioButtonVMax.IsChecked = true;
                RadioButtonVMin.IsChecked = false;
                RadioButtonVTyp.IsChecked = false;
                TextBoxPowerVoutMax.Background = Brushes.PaleTurquoise;
                TextBlockPowerVoutMax.FontWeight = FontWeights.Bold;
                TextBlockPowerVoutMaxUnit.FontWeight = FontWeights.Bold;
                TextBoxPowerVoutMin.Background = Brushes.White;
                TextBlockPowerVoutMin.FontWeight = FontWeights.Normal;
                TextBlockPowerVoutMinUnit.FontWeight = FontWeights.Normal;
                TextBoxPowerVoutTyp.Background = Brushes.White;
                TextBlockPowerVoutTyp.FontWeight = FontWeights.Normal;
                TextBlockPowerVoutTypUnit.FontWeight = FontWeights.Normal;
                // Max corresponds to 2 in ResistorType.
                if (part.ResistorType != 2)
                {
                    ChangeProperty cp = new ChangeProperty(tab, part,null, rb);
                    tab.undoRedoStack.Execute(cp);
                    tab.UpdateUndoRedoButtons();
                }
            }
        }

		/// <summary>
		/// Mirrors typing into the part's on-canvas label as the text changes, with no command; the
		/// change is committed later by ControlLostFocus_Event. The name is shown only while
		/// comments are not used as the label.
		/// </summary>
		private void NameChanging_Event(object sender, System.EventArgs e)
		{
        	Type st = sender.GetType();
                if (st.Name == "TextBox" && part != null)
                {
                    TextBox tb = sender as TextBox;
                    if (tb.Name == "TextBoxName")
                    {
                        // When commentAsLabel is set the label shows comments, so name typing must
                        // not overwrite it.
                        if (!part.commentAsLabel)
                        {
                            part.TextBox.Text = tb.Text;
                        }
                    }
                    else if (tb.Name == "TextBoxComments")
                    {
                        // Comments reach the label only when commentAsLabel is set and the part
                        // shows a visual that carries a label: Load or Power with VisualType
                        // 2, or Converter or LDO with VisualType 1.
                        if(part.commentAsLabel && ((part.SubType == SubType.Load || part.SubType == SubType.Power) && part.VisualType == 2 || (part.SubType == SubType.Converter || part.SubType == SubType.LDO) && part.VisualType == 1))
                        {
                            part.TextBox.Text = tb.Text;
                        }
                    }
                }
            }

		/// <summary>
		/// Toggles showing comments as the part's label. The command runs first, then the label is
		/// reset to the name on a single line and, if part.commentAsLabel is now true, replaced by
		/// the comments with Enter allowed. The flag is read after Execute so the value the command
		/// left is what decides the label.
		/// </summary>
		private void Click_CheckBoxCommentsAsLabel(object sender, System.EventArgs e)
		{
        	Type st = sender.GetType();
                if (st.Name == "CheckBox" && part != null)
                {

                    CheckBox cb = sender as CheckBox;
                    // IsChecked is a nullable bool; an indeterminate box (null) counts as
                    // different from either stored value.
                    if (cb.IsChecked != part.commentAsLabel)
                    {
                        ChangeProperty cp = new ChangeProperty(tab, part,null, cb);
                        tab.undoRedoStack.Execute(cp);
                        tab.UpdateUndoRedoButtons();
                        part.TextBox.Text = part.name;
                        part.TextBox.AcceptsReturn = false;
                        if (part.commentAsLabel)
                        {
                            part.TextBox.Text = part.comments;
                            part.TextBox.AcceptsReturn = true;
                        }
                    }
                }
            }

		/// <summary>
		/// Preview while hovering a stroke thickness or text size item: the item's number is
		/// applied straight to the line, the rectangle, or the label's text block and text box,
		/// depending on SubType. Nothing is committed; NoChange_Event or the lost-focus commit
		/// settles the final value.
		/// </summary>
		private void OnComboBoxStrokeThicknessMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
		{
            ComboBoxItem cb = sender as ComboBoxItem;

            if(symbol.SubType == SubType.Line)
            {
                symbol.Line.StrokeThickness = Double.Parse(cb.Content.ToString());
            }
            else if (symbol.SubType == SubType.Rectangle)
            {
                symbol.Rectangle.StrokeThickness = Double.Parse(cb.Content.ToString());
            }
            else if (symbol.SubType == SubType.Label || symbol.SubType == SubType.SummaryReport)
            {
                symbol.TextBlock.FontSize = Double.Parse(cb.Content.ToString());
                symbol.TextBox.FontSize = Double.Parse(cb.Content.ToString());
            }
            // Caps are rebuilt from Line.StrokeThickness, which only the Line branch just changed;
            // for other subtypes the line's existing thickness is used.
            symbol.AdjustCaps(symbol.startCap, symbol.endCap, symbol.Line.StrokeThickness);
        }

		/// <summary>
		/// Previews the part name font size from the hovered item without committing;
		/// NoChange_Event restores part.fontSize.
		/// </summary>
		private void OnComboBoxNameFontSizeMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
		{
			ComboBoxItem cb = sender as ComboBoxItem;
            part.TextBox.FontSize = Double.Parse(cb.Content.ToString());
		}

		/// <summary>
		/// Previews a dash style on both the line and the rectangle whatever the subtype. WPF dash
		/// values are multiples of the stroke thickness, so with thickness 4 the Dash entry {5, 2}
		/// draws 20 on and 8 off. Any other item text leaves the dashes as they are.
		/// </summary>
		private void OnComboBoxStrokeStyleMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
		{
			ComboBoxItem cb = sender as ComboBoxItem;

            if (cb.Content.ToString() == "Solid")
            {
                symbol.Line.StrokeDashArray = new DoubleCollection();
                symbol.Rectangle.StrokeDashArray = new DoubleCollection();
            }
            else if (cb.Content.ToString() == "Dash")
            {
                symbol.Line.StrokeDashArray = new DoubleCollection() { 5, 2 };
                symbol.Rectangle.StrokeDashArray = new DoubleCollection() { 5, 2 };
            }
            else if (cb.Content.ToString() == "Dot")
            {
                symbol.Line.StrokeDashArray = new DoubleCollection() { 1, 3 };
                symbol.Rectangle.StrokeDashArray = new DoubleCollection() { 1, 3 };
            }
		}

		private void OnComboBoxCapMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
		{
            // Hover events come from the items, so the combo box is reached through the item's
            // Parent to learn which end of the line is meant.
            ComboBoxItem cbi = sender as ComboBoxItem;

            // Get the parent which is the combobox
            ComboBox cb = cbi.Parent as ComboBox;

            // Convert cap style to int
            int cap = 0;
            // Item text maps to cap numbers 1 to 4; any other text, such as a no-cap entry, gives
            // 0.
            if (cbi.Content.ToString() == "Arrow")
                cap = 1;
            else if (cbi.Content.ToString() == "Dot")
                cap = 2;
            else if (cbi.Content.ToString() == "Square")
                cap = 3;
            else if (cbi.Content.ToString() == "Reverse Arrow")
                cap = 4;

            // Only the hovered end changes; the other end keeps its stored cap, and the stored
            // thickness is used.
            if (cb.Name == "ComboBoxLineCap1")
                symbol.AdjustCaps(cap,symbol.endCap, symbol.thickness);
            else if (cb.Name == "ComboBoxLineCap2")
                symbol.AdjustCaps(symbol.startCap, cap, symbol.thickness);
		}

		/// <summary>
		/// Undoes a preview when a combo box closes without a new value: the shapes get their
		/// stored thickness, dash and caps back from the symbol, or the part's name label gets its
		/// stored font size. As elsewhere, a symbol is checked first here.
		/// </summary>
		private void NoChange_Event(object sender, RoutedEventArgs e)
		{
            if (sender.GetType().Name == "ComboBox" && symbol != null)
            {
                ComboBox cb = sender as ComboBox;
                string name = cb.Name;

                if (name == "ComboBoxSymbolStrokeThickness" || name == "ComboBoxTextFontSize")
                {
                    // All four sizes are reset from the single thickness field, whatever the
                    // symbol's subtype.
                    symbol.TextBlock.FontSize = symbol.thickness;
                    symbol.TextBox.FontSize = symbol.thickness;
                    symbol.Line.StrokeThickness = symbol.thickness;
                    symbol.Rectangle.StrokeThickness = symbol.thickness;
                    symbol.AdjustCaps(symbol.startCap, symbol.endCap, symbol.thickness);
                }
                else if (name == "ComboBoxSymbolStyle")
                {
                    symbol.Line.StrokeDashArray = symbol.dash;
                    symbol.Rectangle.StrokeDashArray = symbol.dash;
                }
                else if (name == "ComboBoxLineCap1" || name == "ComboBoxLineCap2")
                {
                    symbol.AdjustCaps(symbol.startCap, symbol.endCap, symbol.thickness);
                }
            }
            else if (sender.GetType().Name == "ComboBox" && part != null)
            {
                ComboBox cb = sender as ComboBox;
                string name = cb.Name;

                if (name == "ComboBoxNameFontSize")
                {
                    part.TextBox.FontSize = part.fontSize;
                }
            }
		}

		/// <summary>
		/// Mirrors a label symbol's comment text onto its on-canvas TextBlock as the user types.
		/// The IsFocused test restricts this to user typing, so text set while the box does not
		/// have focus, for example when the panel is filled, does not change the label.
		/// </summary>
		private void TextCommentsChanged(object sender, EventArgs e)
		{
			if (symbol != null)
            {
                if (symbol.SubType == SubType.Label)
                {
                    TextBox tb = sender as TextBox;

                    if (tb.IsFocused)
                    {
                        symbol.TextBlock.Text = tb.Text;
                    }
                }
            }
		}

		/// <summary>
		/// One button per file type acts as Browse or Clear. With a path already stored it clears:
		/// the text block is emptied, its launch button hidden, a command is executed with the
		/// empty text block as sender and the button reverts to a left-aligned Browse. Otherwise a
		/// file dialog opens; on OK the full path is put in the text block, the command runs, and
		/// only then is the text cut to the file name and the button turned into a right-aligned
		/// Clear.
		/// </summary>
		private void Click_BrowseFile(object sender, System.EventArgs e)
		{
			// Becomes false when the click cleared a stored path, so the dialog is not shown on
			// the same click.
			bool? openFile = true;
            Button tb = sender as Button;
            string name = tb.Name;

            // The dialog object is created on every click but shown only when browsing.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (name == "ButtonBrowseLTSpiceFile")
            {
                //Define the dialog box filters
                openFileDialog.Filter = "asc Files (*.asc)|*.asc";
                // A non-empty stored path means this click clears it.
                if (part.spicePath != "")
                {
                    TextBlockLTSpiceFile.Text = "";
                    ButtonLTSpiceFile.Visibility = Visibility.Collapsed;
                    // Change the Property, dataBase file
                    ChangeProperty cp = new ChangeProperty(tab, part, null, TextBlockLTSpiceFile);
                    tab.undoRedoStack.Execute(cp);
					tab.UpdateUndoRedoButtons();

                    // Update the panel
                    TextBlockLTSpiceFile.Text = "";
                    ButtonBrowseLTSpiceFile.HorizontalAlignment = HorizontalAlignment.Left;
                    ButtonBrowseLTSpiceFile.Content = "Browse";

                    openFile = false;
                }
            }
            else if (name == "ButtonBrowseGalroNiaFile")
            {
                //Define the dialog box filters
                openFileDialog.Filter = "ltpc Files (*.ltpc)|*.ltpc";
                // Same Browse/Clear logic for the .ltpc path stored in powerCADPath.
                if (part.powerCADPath != "")
                {
                    TextBlockGalroNiaFile.Text = "";
                    ButtonGalroNiaFile.Visibility = Visibility.Collapsed;
                    // Change the Property, dataBase file
                    ChangeProperty cp = new ChangeProperty(tab, part, null, TextBlockGalroNiaFile);
                    tab.undoRedoStack.Execute(cp);
					tab.UpdateUndoRedoButtons();

                    // Update the panel
                    TextBlockGalroNiaFile.Text = "";
                    ButtonBrowseGalroNiaFile.HorizontalAlignment = HorizontalAlignment.Left;
                    ButtonBrowseGalroNiaFile.Content = "Browse";

                    openFile = false;
                }
            }

            // If no file exists, display browse
            if (openFile == true)
            {
                // Nothing changes if the dialog is cancelled.
                if (openFileDialog.ShowDialog() == true && openFileDialog.CheckFileExists)
                {
                    if (name == "ButtonBrowseLTSpiceFile")
                    {
                        TextBlockLTSpiceFile.Text = openFileDialog.FileName;
                        ButtonLTSpiceFile.Visibility = Visibility.Visible;
                        // Change the Property, dataBase file
                        ChangeProperty cp = new ChangeProperty(tab, part, null, TextBlockLTSpiceFile);
                        tab.undoRedoStack.Execute(cp);
						tab.UpdateUndoRedoButtons();
                        // Update the panel
                        TextBlockLTSpiceFile.Text = TextBlockLTSpiceFile.Text.ToString().Substring(TextBlockLTSpiceFile.Text.ToString().LastIndexOf(@"\") + 1);
                        ButtonBrowseLTSpiceFile.HorizontalAlignment = HorizontalAlignment.Right;
                        ButtonBrowseLTSpiceFile.Content = "Clear";
                    }
                    else if (name == "ButtonBrowseGalroNiaFile")
                    {
                        TextBlockGalroNiaFile.Text = openFileDialog.FileName;
                        ButtonGalroNiaFile.Visibility = Visibility.Visible;
                        // Change the Property, database file
                        ChangeProperty cp = new ChangeProperty(tab, part, null, TextBlockGalroNiaFile);
                        tab.undoRedoStack.Execute(cp);
						tab.UpdateUndoRedoButtons();
                        // Update the panel
                        TextBlockGalroNiaFile.Text = TextBlockGalroNiaFile.Text.ToString().Substring(TextBlockGalroNiaFile.Text.ToString().LastIndexOf(@"\") + 1);
                        ButtonBrowseGalroNiaFile.HorizontalAlignment = HorizontalAlignment.Right;
                        ButtonBrowseGalroNiaFile.Content = "Clear";
                    }
                }
            }
		}

		/// <summary>
		/// Launches the part's linked file through the matching part method, then hands keyboard
		/// focus back to the tab.
		/// </summary>
		private void Click_SimFile(object sender, System.EventArgs e)
		{
            Button tb = sender as Button;
            string name = tb.Name;
            if (name == "ButtonLTSpiceFile")
            {
                part.LaunchLTSpice();
            }
            else if (name == "ButtonGalroNiaFile")
            {
                part.LaunchGalroNia();
            }
            tab.Focus();
		}

        /// <summary>
        /// Restores the eight default colour pickers to fixed colours, the capacitor and net
        /// defaults being transparent, and raises SetDefaultColors_Event once after all have been
        /// set.
        /// </summary>
        private void ButtonResetDefaultColors_Event(object sender, System.EventArgs e)
            {
                ColorPickerDefaultBackgroundColor.SelectedColor = Color.FromRgb(236, 219, 202);
                ColorPickerDefaultPowerSourceColor.SelectedColor = Brushes.LightBlue.Color;
                ColorPickerDefaultConverterColor.SelectedColor = Brushes.PeachPuff.Color;
                ColorPickerDefaultLDOColor.SelectedColor = Brushes.DarkKhaki.Color;
                ColorPickerDefaultCapacitorColor.SelectedColor = Brushes.Transparent.Color;
                ColorPickerDefaultResistorColor.SelectedColor = Brushes.RosyBrown.Color;
                ColorPickerDefaultLoadColor.SelectedColor = Brushes.LightPink.Color;
                ColorPickerDefaultNetColor.SelectedColor = Brushes.Transparent.Color;

			this.RaiseEvent(new RoutedEventArgs(SetDefaultColors_Event, this));
            }

		/// <summary>
		/// Only raises DisplaySettingsChanged_Event; the settings themselves are read by whichever
		/// ancestor handles it.
		/// </summary>
		private void ClickDisplaySettings_Event(object sender, System.EventArgs e)
		{
            this.RaiseEvent(new RoutedEventArgs(DisplaySettingsChanged_Event, this));
		}

        /// <summary>
        /// Copies the debug check box into the static MainWindow.debugMode and raises
        /// DebugMode_Event. An indeterminate (null) box counts as off. Because the comparison is
        /// between bool and bool?, null differs from false, so with the box null and debugMode
        /// already false the flag stays false but the event is still raised.
        /// </summary>
        private void CheckBoxDebug_Checked(object sender, System.EventArgs e)
        {
            if (MainWindow.debugMode != CheckBoxDebug.IsChecked)
            {
                if (CheckBoxDebug.IsChecked == null)
                    MainWindow.debugMode = false;
                else
                    if ((bool)CheckBoxDebug.IsChecked)
                        MainWindow.debugMode = true;
                    else
                        MainWindow.debugMode = false;

                this.RaiseEvent(new RoutedEventArgs(PropertyStackPanel.DebugMode_Event, this));
            }
        }

    }
}
