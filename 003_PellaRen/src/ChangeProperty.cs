/*
 * Implements one undoable edit of a single property on a diagram part, symbol or terminal, as a
 * command with Execute, Undo and Redo. The constructor captures the tab, the edited element and
 * the WPF control that raised the change. Each of the three methods picks the affected property
 * from the control's runtime type name and its Name. Execute reads the new value from the control,
 * saves the previous and new values as strings in the command's fields, and writes the new value;
 * Undo and Redo parse those same strings back, so Execute must run before either of them. After
 * Undo or Redo the affected part is reselected and the properties panel expanded. Every call ends
 * by resetting the tab's calculation variables, unless a summary-report symbol change asked to
 * skip it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Xceed.Wpf.Toolkit;

namespace PellaRen
{
    /// <summary>
    /// Keeps all undo information in plain fields, so one instance records exactly one edit.
    /// Executing a second edit needs a new instance, because Execute overwrites the old and new
    /// value strings.
    /// </summary>
    class ChangeProperty : IDiagramCommand
    {
        #region Variables

        /// <summary>
        /// Tab that owns the canvas; used to scan canvas elements, reselect parts, refresh the
        /// properties panel and reset the calculation variables.
        /// </summary>
        private SystemTab tab;
        /// <summary>
        /// Control that triggered the change. Its runtime type name (TextBox, ComboBox,
        /// RadioButton, ColorPicker, TextBlock, Button or CheckBox) and its Name together select
        /// the property. It must be non-null, because every method starts with sender.GetType().
        /// </summary>
        private object sender;
        /// <summary>
        /// Edited part or symbol; it is non-null only for part and symbol edits. Exactly one of
        /// buie and terminal should be set, because each method handles only the part-only case and
        /// the terminal-only case; with both or neither set, only the calculation reset at the end
        /// runs.
        /// </summary>
        private BaseUIElement buie;
        /// <summary>
        /// Edited terminal for electrical settings. When it is set, buie must be null, and Undo and
        /// Redo find the owning part through terminal.basePartID.
        /// </summary>
        private Terminal terminal;

        /// <summary>
        /// Previous value as text, written by Execute and parsed back by Undo. Numbers are stored
        /// with ToString and colors in their brush text form, so Double.Parse, Int32.Parse and
        /// BrushConverter can read them again.
        /// </summary>
        private String oldString;
        /// <summary>
        /// Extra previous value. For the solution-size edits it holds the old Y size, and for the
        /// visual switch button it holds the old VisualType.
        /// </summary>
        private String oldString1;
        /// <summary>
        /// Old solution area, saved next to oldString (X) and oldString1 (Y) so that Undo can
        /// restore all three together.
        /// </summary>
        private String oldString2;
        /// <summary>
        /// New value as text, replayed by Redo without reading the control again.
        /// </summary>
        private String newString;
        /// <summary>
        /// New solution area after an X or Y size change, because Redo of those edits restores the
        /// area from this string instead of recomputing it.
        /// </summary>
        private String newString1;
        /// <summary>
        /// Result of the TryParse done on every TextBox edit. Numeric branches apply the change
        /// only when it is true, while text branches such as name or part number ignore it.
        /// </summary>
        private Boolean parseSuccess = false;
        /// <summary>
        /// Net numbers read by Redo (partNet) and Undo (mergedNet) of a Net part rename; a value of
        /// 0 leaves the wires in mergedWires untouched.
        /// </summary>
        private int partNet = 0;
        private int mergedNet = 0;
        /// <summary>
        /// Number parsed from the TextBox text; it is meaningful only while parseSuccess is true.
        /// </summary>
        private double parsedText;

        /// <summary>
        /// Set when a summary-report symbol's thickness or color changes, so that the running
        /// method skips tab.ResetCalculationVariables once. It is cleared at the end of the same
        /// call, so the next Execute, Undo or Redo resets normally.
        /// </summary>
        private Boolean flagNoReset = false;
        /// <summary>
        /// Wires whose Net value Undo and Redo of a Net rename rewrite; it starts empty in the
        /// constructor.
        /// </summary>
        private List<Wire> mergedWires;

        #endregion

        #region Constructor & Main functions

        /// <summary>
        /// Stores the references only; nothing is read from the control until Execute. Pass a part
        /// with a null terminal for part or symbol edits, or a null part with a terminal for
        /// terminal edits.
        /// </summary>
        public ChangeProperty(SystemTab systemTab, BaseUIElement part, Terminal t, object control)
        {
            tab = systemTab;
            buie = part;
            sender = control;
            terminal = t;
            partNet = 0;
            mergedNet = 0;
            mergedWires = new List<Wire>();
        }

        /// <summary>
        /// Applies the change from the control and records the old and new values for Undo and
        /// Redo. Each branch checks the control type name first, then the element kind, then the
        /// control Name; a combination not listed falls through and records nothing. When a guard
        /// such as an unchanged or unparsable value stops a branch, no field is written and the
        /// element keeps its value.
        /// </summary>
        public void Execute()
        {
            // Dispatch compares the type's short Name, so a subclass of TextBox or of another
            // listed control would match none of the branches.
            Type templateType = sender.GetType();

            // Part or symbol edit; the terminal case is handled in the else branch further below.
            if (buie != null && terminal == null)
            {
                if (templateType.Name == "TextBox")
                {
                    TextBox tempControl = sender as TextBox;
                    string controlName = tempControl.Name;
                    tempControl.Text.Trim();
                    // Parsing happens once, before the Name checks, so every numeric branch below
                    // can reuse parsedText and parseSuccess. For example, text 2.5 gives
                    // parsedText 2.5 and parseSuccess true, while text abc gives false and leaves
                    // numeric properties unchanged. Double.TryParse uses the current culture.
                    parseSuccess = Double.TryParse(tempControl.Text, out parsedText);

                    if (buie.Type == GeneralType.BasePart) //Execute: ChangeProperty
                    {
                        BasePart tempPart = buie as BasePart;
                        if (controlName == "TextBoxName")
                        {
                            // The name is applied whenever it differs from the current one,
                            // including an empty string, since this branch has no length or parse
                            // check.
                            if (tempControl.Text != tempPart.name)
                            {
                                oldString = tempPart.name;
                                newString = tempControl.Text;
                                tempPart.name = tempControl.Text;
                            }
                            // For a Net part, the canvas is scanned once. The scan takes the net
                            // number of a wire attached to the part's first auxiliary terminal,
                            // and finds the other Net parts that carry the old name and the new
                            // name.
                            if ((tempPart.SubType == SubType.Net))
                            {
                                BasePart oldNetPart = null;
                                BasePart newNetPart = null;
                                int wireNet = 0;
                                // The foreach casts each canvas child to BaseUIElement, so the
                                // canvas is expected to hold only such elements; any other child
                                // type would throw an InvalidCastException.
                                foreach (BaseUIElement bui in tab.systemCanvas.Children)
                                {
                                    if (bui.Type == GeneralType.Wire)
                                    {
                                        Wire tempWire = bui as Wire;
                                        // A wire may touch the terminal at either end, so both
                                        // ends are checked. If several wires touch it, the last
                                        // one scanned sets wireNet.
                                        if (tempWire.StartTerminal != null)
                                            if (tempWire.StartTerminal == tempPart.AuxTerminals.Children[0])
                                                wireNet = tempWire.Net;
                                        if (tempWire.EndTerminal != null)
                                            if (tempWire.EndTerminal == tempPart.AuxTerminals.Children[0])
                                                wireNet = tempWire.Net;
                                    }
                                    else if (bui.Type == GeneralType.BasePart && bui != tempPart)
                                    {
                                        BasePart tempPart1 = bui as BasePart;
                                        if (tempPart1.SubType == SubType.Net)
                                        {
                                            // Compares against oldString, which holds the previous
                                            // name only if the name actually changed above.
                                            if (tempPart1.name == oldString)
                                                oldNetPart = tempPart1;
                                            if (tempPart1.name == tempPart.name)
                                                newNetPart = tempPart1;
                                        }
                                    }


                                }
                            }
                        }
                        else if (controlName == "TextBoxICPartNumber")
                        {
                            // Like the name, the part number accepts any differing text without a
                            // parse or length check.
                            if (tempControl.Text != tempPart.partNumber)
                            {
                                oldString = tempPart.partNumber;
                                newString = tempControl.Text;
                                tempPart.partNumber = tempControl.Text;
                            }
                        }
                        else if (controlName == "TextBoxSolutionSizeX")
                        {
                            // The comparison is against the current value's ToString text, so
                            // typing 2.0 when X is 2 still counts as a change, because the text
                            // 2.0 differs from 2.
                            if (tempControl.Text.Length != 0 && tempControl.Text != tempPart.solutionSizex.ToString() && parseSuccess)
                            {
                                // All three size values are saved before any of them changes, so
                                // Undo can restore X, Y and the area together, whichever box was
                                // edited.
                                oldString = tempPart.solutionSizex.ToString();
                                oldString1 = tempPart.solutionSizey.ToString();
                                oldString2 = tempPart.solutionArea.ToString();
                                newString = tempControl.Text;
                                tempPart.solutionSizex = parsedText;
                                // The area follows as X times Y. Example: X 2, Y 3 and area 6;
                                // entering 4 in X gives area 12, newString 4 and newString1 12.
                                tempPart.solutionArea = tempPart.solutionSizex * tempPart.solutionSizey;
                                newString1 = tempPart.solutionArea.ToString();
                            }
                        }
                        else if (controlName == "TextBoxSolutionSizeY")
                        {
                            if (tempControl.Text.Length != 0 && tempControl.Text != tempPart.solutionSizey.ToString() && parseSuccess)
                            {
                                oldString = tempPart.solutionSizex.ToString();
                                oldString1 = tempPart.solutionSizey.ToString();
                                oldString2 = tempPart.solutionArea.ToString();
                                newString = tempControl.Text;
                                tempPart.solutionSizey = parsedText;
                                // Same rule for Y: from X 2 and Y 3, entering 5 gives area 10 and
                                // newString1 10.
                                tempPart.solutionArea = tempPart.solutionSizex * tempPart.solutionSizey;
                                newString1 = tempPart.solutionArea.ToString();
                            }
                        }
                        else if (controlName == "TextBoxSolutionArea")
                        {
                            if (tempControl.Text.Length != 0 && tempControl.Text != tempPart.solutionArea.ToString() && parseSuccess)
                            {
                                oldString = tempPart.solutionSizex.ToString();
                                oldString1 = tempPart.solutionSizey.ToString();
                                oldString2 = tempPart.solutionArea.ToString();
                                newString = tempControl.Text;
                                tempPart.solutionArea = parsedText;
                                // Setting the area directly reshapes the solution to area by 1.
                                // Entering 10 gives area 10, X 10 and Y 1. No newString1 is needed
                                // here, because Redo derives all three values from newString.
                                tempPart.solutionSizex = tempPart.solutionArea;
                                tempPart.solutionSizey = 1;
                            }
                        }
                        else if (controlName == "TextBoxResistorResistance")
                        {
                            // Resistance is applied only for text that is non-empty, differs from
                            // the current value and parses as a double.
                            if (tempControl.Text.Length != 0 && tempControl.Text != tempPart.resistance.ToString() && parseSuccess)
                            {
                                oldString = tempPart.resistance.ToString();
                                newString = tempControl.Text;
                                tempPart.resistance = parsedText;
                            }
                        }
                        else if (controlName == "TextBoxResistorPLossMax")
                        {
                            // Maximum loss follows the same three checks as resistance, and Undo
                            // and Redo parse the stored strings back with Double.Parse.
                            if (tempControl.Text.Length != 0 && tempControl.Text != tempPart.pLossMax.ToString() && parseSuccess)
                            {
                                oldString = tempPart.pLossMax.ToString();
                                newString = tempControl.Text;
                                tempPart.pLossMax = parsedText;
                            }
                        }
                        else if (controlName == "TextBoxComments")
                        {
                            // Comments are plain text, so no parse is required, but empty text is
                            // not applied by this branch.
                            if (tempControl.Text.Length != 0 && tempControl.Text != tempPart.comments.ToString())
                            {
                                oldString = tempPart.comments.ToString();
                                newString = tempControl.Text;
                                tempPart.comments = tempControl.Text;
                            }
                        }
                    }
                    else if (buie.Type == GeneralType.Symbol)
                    {
                        Symbol tempSymbol = buie as Symbol;
                        if (controlName == "SymbolComments")
                        {
                            // A Label symbol shows its comment as its visible text, so both the
                            // edit box and the display block are updated along with the field.
                            if (tempControl.Text != tempSymbol.comments)
                            {
                                oldString = tempSymbol.comments;
                                newString = tempControl.Text;
                                tempSymbol.comments = tempControl.Text;
                                if (tempSymbol.SubType == SubType.Label)
                                {
                                    tempSymbol.TextBox.Text = tempSymbol.comments;
                                    tempSymbol.TextBlock.Text = tempSymbol.comments;
                                }
                            }
                        }
                    }
                }
                else if (templateType.Name == "ComboBox") //Execute: ChangeProperty
                {
                    ComboBox tempControl = sender as ComboBox;
                    string controlName = tempControl.Name;
                    if (buie.Type == GeneralType.BasePart)
                    {
                        BasePart tempPart = buie as BasePart;
                        // Topology is stored as the selected index, so its meaning depends on the
                        // order of the combo box items; Undo and Redo parse the index text back
                        // with Int32.Parse.
                        if (controlName == "ComboBoxTopology")//change topology
                        {
                            oldString = tempPart.topology.ToString();
                            newString = tempControl.SelectedIndex.ToString();
                            tempPart.topology = tempControl.SelectedIndex;
                        }
                        else if (controlName == "ComboBoxConverterType")//change converter type
                        {
                            // Converter type is stored the same way as topology, as the selected
                            // index, and its text form goes into oldString and newString.
                            oldString = tempPart.converterType.ToString();
                            newString = tempControl.SelectedIndex.ToString();
                            tempPart.converterType = tempControl.SelectedIndex;
                        }
                        else if (controlName == "ComboBoxNameFontSize")//change font size
                        {
                            // Font size is taken from the selected item's text, which must parse
                            // as a double. The name TextBox is resized at once, so the part's
                            // label follows the new size without another refresh.
                            oldString = tempPart.fontSize.ToString();
                            newString = tempControl.SelectedItem.ToString();
                            tempPart.fontSize = Double.Parse(tempControl.SelectedItem.ToString());
                            tempPart.TextBox.FontSize = tempPart.fontSize;
                        }
                    }
                    else if (buie.Type == GeneralType.Symbol)
                    {
                        Symbol tempSymbol = buie as Symbol;
                        // Stroke thickness and text font size share one thickness field. That
                        // field drives the font of the text block and text box and the stroke of
                        // the line and rectangle, so either combo box changes all four.
                        if (controlName == "ComboBoxSymbolStrokeThickness" || controlName == "ComboBoxTextFontSize")
                        {
                            oldString = tempSymbol.thickness.ToString();
                            newString = tempControl.SelectedItem.ToString();
                            tempSymbol.thickness = Double.Parse(tempControl.SelectedItem.ToString());
                            tempSymbol.TextBlock.FontSize = tempSymbol.thickness;
                            tempSymbol.TextBox.FontSize = tempSymbol.thickness;
                            tempSymbol.Line.StrokeThickness = tempSymbol.thickness;
                            tempSymbol.Rectangle.StrokeThickness = tempSymbol.thickness;
                            // The caps are rebuilt after the thickness changes, using the current
                            // start and end cap codes, so that they match the new stroke.
                            tempSymbol.AdjustCaps(tempSymbol.startCap, tempSymbol.endCap, tempSymbol.thickness);
                            // For a summary-report symbol, flagNoReset makes this Execute skip the
                            // calculation reset at its end.
                            if (tempSymbol.SubType == SubType.SummaryReport)
                                flagNoReset = true;
                        }
                        else if (controlName == "ComboBoxSymbolStyle")
                        {
                            oldString = tempSymbol.dash.ToString();
                            // The new dash pattern is read from the symbol's line, not from the
                            // combo box, so the line must already carry the chosen pattern when
                            // Execute runs; this branch only copies it into the dash field and
                            // records its text.
                            newString = tempSymbol.Line.StrokeDashArray.ToString();
                            tempSymbol.dash = tempSymbol.Line.StrokeDashArray;
                        }
                        else if (controlName == "ComboBoxLineCap1")
                        {
                            oldString = tempSymbol.startCap.ToString();
                            newString = tempControl.SelectedIndex.ToString();
                            // Start and end cap choices are stored as the selected index; Undo and
                            // Redo set the index and call AdjustCaps, while Execute here only
                            // stores it.
                            tempSymbol.startCap = tempControl.SelectedIndex;
                        }
                        else if (controlName == "ComboBoxLineCap2")
                        {
                            oldString = tempSymbol.endCap.ToString();
                            newString = tempControl.SelectedIndex.ToString();
                            tempSymbol.endCap = tempControl.SelectedIndex;
                        }
                    }
                }
                else if (templateType.Name == "RadioButton")//Execute: ChangeProperty
                {
                    RadioButton tempControl = sender as RadioButton;
                    string controlName = tempControl.Name;

                    if (buie.Type == GeneralType.BasePart)
                    {
                        BasePart tempPart = buie as BasePart;
                        // Each radio button maps to a fixed ResistorType code from 0 to 5. The
                        // VTyp, VMin and VMax buttons reuse codes 0, 1 and 2, so the same field
                        // serves both button groups.
                        if (controlName == "RadioButtonResistor1"  || controlName == "RadioButtonVTyp")
                        {
                            oldString = tempPart.ResistorType.ToString();
                            newString = "0";
                            tempPart.ResistorType = 0;
                        }
                        else if (controlName == "RadioButtonFET"  || controlName == "RadioButtonVMin")
                        {
                            oldString = tempPart.ResistorType.ToString();
                            newString = "1";
                            tempPart.ResistorType = 1;
                        }
                        else if (controlName == "RadioButtonInductor"  || controlName == "RadioButtonVMax")
                        {
                            oldString = tempPart.ResistorType.ToString();
                            newString = "2";
                            tempPart.ResistorType = 2;
                        }
                        else if (controlName == "RadioButtonSwitch")
                        {
                            oldString = tempPart.ResistorType.ToString();
                            newString = "3";
                            tempPart.ResistorType = 3;
                        }
                        else if(controlName == "RadioButtonFuse")
                        {
                            oldString = tempPart.ResistorType.ToString();
                            newString = "4";
                            tempPart.ResistorType = 4;
                        }
                        else if (controlName == "RadioButtonResistor2")
                        {
                            oldString = tempPart.ResistorType.ToString();
                            newString = "5";
                            tempPart.ResistorType = 5;
                        }
                    }
                }
                else if (templateType.Name == "ColorPicker") //Execute: ChangeProperty
                {
                    // SelectedColor.ToString gives a text form such as #FF112233, which
                    // BrushConverter parses back into a brush in Undo and Redo.
                    ColorPicker tempControl = sender as ColorPicker;
                    string controlName = tempControl.Name;
                    if (buie.Type == GeneralType.BasePart)
                    {
                        BasePart tempPart = buie as BasePart;
                        if (controlName == "ColorPickerBasePart")
                        {
                            oldString = tempPart.color.ToString();
                            newString = tempControl.SelectedColor.ToString();
                            // A new brush is created from the picked color and also assigned to
                            // the rectangle fill, so the part redraws with the color at once.
                            tempPart.color = new SolidColorBrush(tempControl.SelectedColor);
                            tempPart.Rectangle.Fill = tempPart.color;
                        }
                        else if (controlName == "ColorPickerName")
                        {
                            oldString = tempPart.fontColor.ToString();
                            newString = tempControl.SelectedColor.ToString();
                            // The name color is applied to the part's TextBox foreground right
                            // away, and its old text form is kept for Undo.
                            tempPart.fontColor = new SolidColorBrush(tempControl.SelectedColor);
                            tempPart.TextBox.Foreground = tempPart.fontColor;
                        }
                    }
                    else if (buie.Type == GeneralType.Symbol)
                    {
                        Symbol tempSymbol = buie as Symbol;
                        if (controlName == "ColorPickerSymbol")
                        {
                            oldString = tempSymbol.color.ToString();
                            newString = tempControl.SelectedColor.ToString();
                            // The symbol color is applied to the text block and the text box;
                            // AdjustCaps is then called with the unchanged caps and thickness.
                            tempSymbol.color = new SolidColorBrush(tempControl.SelectedColor);
                            tempSymbol.TextBlock.Foreground = tempSymbol.color;
                            tempSymbol.TextBox.Foreground = tempSymbol.color;
                            tempSymbol.AdjustCaps(tempSymbol.startCap, tempSymbol.endCap, tempSymbol.thickness);

                            // As with thickness, a summary-report symbol skips the calculation
                            // reset for this call.
                            if (tempSymbol.SubType == SubType.SummaryReport)
                                flagNoReset = true;
                        }
                    }
                }
                else if (templateType.Name == "TextBlock") //Execute: ChangeProperty
                {
                    TextBlock tempControl = sender as TextBlock;
                    string controlName = tempControl.Name;
                    if (buie.Type == GeneralType.BasePart)
                    {
                        BasePart tempPart = buie as BasePart;

                        // The file path is taken from a TextBlock's text, so the command records
                        // whatever path the block shows at the moment Execute runs.
                        if (controlName == "TextBlockLTSpiceFile")
                        {
                            oldString = tempPart.spicePath;
                            newString = tempControl.Text.ToString();
                            tempPart.spicePath = tempControl.Text.ToString();
                        }
                        else if (controlName == "TextBlockGalroNiaFile")
                        {
                            oldString = tempPart.powerCADPath;
                            newString = tempControl.Text.ToString();
                            tempPart.powerCADPath = tempControl.Text.ToString();
                        }
                    }
                }
                else if (templateType.Name == "Button") //Execute: ChangeProperty
                {
                    Button tempControl = sender as Button;
                    string controlName = tempControl.Name;
                    if (buie.Type == GeneralType.BasePart)
                    {
                        BasePart tempPart = buie as BasePart;
                        // Contains is used rather than equality, so any button whose Name includes
                        // ButtonSwitchVisual takes this branch.
                        if(controlName.Contains("ButtonSwitchVisual"))
                        {
                            // newString starts at 0, the visual that is kept when neither rule
                            // below applies.
                            newString = "0";

                            // The color is saved along with the old visual, because Undo reapplies
                            // it after SwitchVisual.
                            oldString = tempPart.color.ToString();
                            oldString1 = tempPart.VisualType.ToString();
                            // Power and Load parts cycle through three visuals: 0 to 1, 1 to 2, then
                            // 2 back to 0.
                            if ((tempPart.SubType == SubType.Power || tempPart.SubType == SubType.Load) && tempPart.VisualType < 2)
                            {
                                newString = (tempPart.VisualType + 1).ToString();
                            }
                            else if ((tempPart.SubType == SubType.Resistor || tempPart.SubType == SubType.Converter||tempPart.SubType == SubType.LDO) && tempPart.VisualType == 0)
                            {
                                newString = "1";
                            }
                            // newString is always a whole number here, so Convert.ToInt32 cannot
                            // fail; Redo replays this same index.
                            tempPart.SwitchVisual(Convert.ToInt32(newString));
                            // Refreshes the properties panel so it reflects the part after the
                            // visual switch.
                            tab.UpdatePropertiesExpander(sender, new EventArgs());
                        }
                    }
                }
                else if (templateType.Name == "CheckBox") //Execute: ChangeProperty
                {
                    CheckBox tempControl = sender as CheckBox;
                    string controlName = tempControl.Name;
                    if (buie.Type == GeneralType.BasePart)
                    {
                        BasePart tempPart = buie as BasePart;
                        if(controlName.Contains("CheckBoxCommentsAsLabel"))
                        {
                            // The checkbox flips the flag rather than reading IsChecked, and
                            // nothing is stored in the value strings; Undo and Redo flip it again.
                            tempPart.commentAsLabel = !tempPart.commentAsLabel;
                        }
                    }
                }
                // Logs the subtype and ID of the edited element after any part or symbol edit,
                // whether or not a branch matched.
                MainWindow.debugWrite("Execute: ChangeProperty " + buie.SubType + " " + buie.ID + "\r\n");
            }
            else if (buie == null && terminal != null)
            {
                if (templateType.Name == "TextBox") //Execute: ChangeProperty
                {
                    TextBox tempControl = sender as TextBox;
                    string controlName = tempControl.Name;
                    // Unlike the part branch, the trimmed text is written back into the box, so
                    // the comparison, newString and the box all use it; for example, text with
                    // spaces around 5 becomes 5.
                    tempControl.Text = tempControl.Text.Trim();
                    parseSuccess = Double.TryParse(tempControl.Text, out parsedText);

                    if (controlName == "TextBoxINom")
                    {
                        // Each terminal field follows the same rule: the text must be non-empty,
                        // differ from the current value's text and parse as a double.
                        if (tempControl.Text.Length != 0 && tempControl.Text != terminal.inom.ToString() && parseSuccess)
                        {
                            oldString = terminal.inom.ToString();
                            newString = tempControl.Text;
                            terminal.inom = parsedText;
                        }
                    }
                    else if (controlName == "TextBoxIPeak")
                    {
                        if (tempControl.Text.Length != 0 && tempControl.Text != terminal.ipeak.ToString() && parseSuccess)
                        {
                            oldString = terminal.ipeak.ToString();
                            newString = tempControl.Text;
                            terminal.ipeak = parsedText;
                        }
                    }
                    else if (controlName == "TextBoxVout")
                    {
                        // Several boxes write the same field: TextBoxVout, TextBoxLDOVout and
                        // TextBoxPowerVoutTyp all set vout, so the field's meaning follows the
                        // part type that shows the box.
                        if (tempControl.Text.Length != 0 && tempControl.Text != terminal.vout.ToString() && parseSuccess)
                        {
                            oldString = terminal.vout.ToString();
                            newString = tempControl.Text;
                            terminal.vout = parsedText;
                        }
                    }
                    else if (controlName == "TextBoxVoutMin")
                    {
                        // voutMin is shared by TextBoxVoutMin, TextBoxLDOVoutMin,
                        // TextBoxPowerVoutMin and TextBoxResistorVoutMin, and voutMax by the four
                        // matching Max boxes.
                        if (tempControl.Text.Length != 0 && tempControl.Text != terminal.voutMin.ToString() && parseSuccess)
                        {
                            oldString = terminal.voutMin.ToString();
                            newString = tempControl.Text;
                            terminal.voutMin = parsedText;
                        }
                    }
                    else if (controlName == "TextBoxVoutMax")
                    {
                        if (tempControl.Text.Length != 0 && tempControl.Text != terminal.voutMax.ToString() && parseSuccess)
                        {
                            oldString = terminal.voutMax.ToString();
                            newString = tempControl.Text;
                            terminal.voutMax = parsedText;
                        }
                    }
                    else if (controlName == "TextBoxLDOVDropout")
                    {
                        // vDropout is written only through this box; Undo and Redo guard it
                        // against a missing recorded value.
                        if (tempControl.Text.Length != 0 && tempControl.Text != terminal.vDropout.ToString() && parseSuccess)
                        {
                            oldString = terminal.vDropout.ToString();
                            newString = tempControl.Text;
                            terminal.vDropout = parsedText;
                        }
                    }
                    else if (controlName == "TextBoxLDOIoutMin")
                    {
                        if (tempControl.Text.Length != 0 && tempControl.Text != terminal.ioutMin.ToString() && parseSuccess)
                        {
                            oldString = terminal.ioutMin.ToString();
                            newString = tempControl.Text;
                            terminal.ioutMin = parsedText;
                        }
                    }
                    else if (controlName == "TextBoxIoutMax")
                    {
                        // ioutMax is shared by TextBoxIoutMax, TextBoxLDOIoutMax and
                        // TextBoxPowerIoutMax.
                        if (tempControl.Text.Length != 0 && tempControl.Text != terminal.ioutMax.ToString() && parseSuccess)
                        {
                            oldString = terminal.ioutMax.ToString();
                            newString = tempControl.Text;
                            terminal.ioutMax = parsedText;
                        }
                    }
                    else if (controlName == "TextBoxEffNom")
                    {
                        if (tempControl.Text.Length != 0 && tempControl.Text != terminal.effNom.ToString() && parseSuccess)
                        {
                            oldString = terminal.effNom.ToString();
                            newString = tempControl.Text;
                            terminal.effNom = parsedText;
                        }
                    }
                    else if (controlName == "TextBoxEffPeak")
                    {
                        if (tempControl.Text.Length != 0 && tempControl.Text != terminal.effPeak.ToString() && parseSuccess)
                        {
                            oldString = terminal.effPeak.ToString();
                            newString = tempControl.Text;
                            terminal.effPeak = parsedText;
                        }
                    }
                    else if (controlName == "TextBoxVinMin")
                    {
                        // vinMin and vinMax are each shared by a general box and a resistor box,
                        // such as TextBoxVinMin and TextBoxResistorVinMin.
                        if (tempControl.Text.Length != 0 && tempControl.Text != terminal.vinMin.ToString() && parseSuccess)
                        {
                            oldString = terminal.vinMin.ToString();
                            newString = tempControl.Text;
                            terminal.vinMin = parsedText;
                        }
                    }
                    else if (controlName == "TextBoxVinMax")
                    {
                        if (tempControl.Text.Length != 0 && tempControl.Text != terminal.vinMax.ToString() && parseSuccess)
                        {
                            oldString = terminal.vinMax.ToString();
                            newString = tempControl.Text;
                            terminal.vinMax = parsedText;
                        }
                    }
                    else if (controlName == "TextBoxLDOVout")
                    {
                        if (tempControl.Text.Length != 0 && tempControl.Text != terminal.vout.ToString() && parseSuccess)
                        {
                            oldString = terminal.vout.ToString();
                            newString = tempControl.Text;
                            terminal.vout = parsedText;
                        }
                    }
                    else if (controlName == "TextBoxLDOVoutMin")
                    {
                        if (tempControl.Text.Length != 0 && tempControl.Text != terminal.voutMin.ToString() && parseSuccess)
                        {
                            oldString = terminal.voutMin.ToString();
                            newString = tempControl.Text;
                            terminal.voutMin = parsedText;
                        }
                    }
                    else if (controlName == "TextBoxLDOVoutMax")
                    {
                        if (tempControl.Text.Length != 0 && tempControl.Text != terminal.voutMax.ToString() && parseSuccess)
                        {
                            oldString = terminal.voutMax.ToString();
                            newString = tempControl.Text;
                            terminal.voutMax = parsedText;
                        }
                    }
                    else if (controlName == "TextBoxLDOIoutMax")
                    {
                        if (tempControl.Text.Length != 0 && tempControl.Text != terminal.ioutMax.ToString() && parseSuccess)
                        {
                            oldString = terminal.ioutMax.ToString();
                            newString = tempControl.Text;
                            terminal.ioutMax = parsedText;
                        }
                    }
                    else if (controlName == "TextBoxPowerVoutMin")
                    {
                        if (tempControl.Text.Length != 0 && tempControl.Text != terminal.voutMin.ToString() && parseSuccess)
                        {
                            oldString = terminal.voutMin.ToString();
                            newString = tempControl.Text;
                            terminal.voutMin = parsedText;
                        }
                    }
                    else if (controlName == "TextBoxPowerVoutTyp")
                    {
                        if (tempControl.Text.Length != 0 && tempControl.Text != terminal.vout.ToString() && parseSuccess)
                        {
                            oldString = terminal.vout.ToString();
                            newString = tempControl.Text;
                            terminal.vout = parsedText;
                        }
                    }
                    else if (controlName == "TextBoxPowerVoutMax")
                    {
                        if (tempControl.Text.Length != 0 && tempControl.Text != terminal.voutMax.ToString() && parseSuccess)
                        {
                            oldString = terminal.voutMax.ToString();
                            newString = tempControl.Text;
                            terminal.voutMax = parsedText;
                        }
                    }
                    else if (controlName == "TextBoxPowerIoutMax")
                    {
                        if (tempControl.Text.Length != 0 && tempControl.Text != terminal.ioutMax.ToString() && parseSuccess)
                        {
                            oldString = terminal.ioutMax.ToString();
                            newString = tempControl.Text;
                            terminal.ioutMax = parsedText;
                        }
                    }
                    else if (controlName == "TextBoxResistorVinMin")
                    {
                        if (tempControl.Text.Length != 0 && tempControl.Text != terminal.vinMin.ToString() && parseSuccess)
                        {
                            oldString = terminal.vinMin.ToString();
                            newString = tempControl.Text;
                            terminal.vinMin = parsedText;
                        }
                    }
                    else if (controlName == "TextBoxResistorVinMax")
                    {
                        if (tempControl.Text.Length != 0 && tempControl.Text != terminal.vinMax.ToString() && parseSuccess)
                        {
                            oldString = terminal.vinMax.ToString();
                            newString = tempControl.Text;
                            terminal.vinMax = parsedText;
                        }
                    }
                    else if (controlName == "TextBoxResistorVoutMin")
                    {
                        if (tempControl.Text.Length != 0 && tempControl.Text != terminal.voutMin.ToString() && parseSuccess)
                        {
                            oldString = terminal.voutMin.ToString();
                            newString = tempControl.Text;
                            terminal.voutMin = parsedText;
                        }
                    }
                    else if (controlName == "TextBoxResistorVoutMax")
                    {
                        if (tempControl.Text.Length != 0 && tempControl.Text != terminal.voutMax.ToString() && parseSuccess)
                        {
                            oldString = terminal.voutMax.ToString();
                            newString = tempControl.Text;
                            terminal.voutMax = parsedText;
                        }
                    }
                }
                else if (templateType.Name == "RadioButton") //Execute: ChangeProperty
                {
                    RadioButton tempControl = sender as RadioButton;
                    string controlName = tempControl.Name;

                    // The radio pairs set two booleans. effType is false for nominal efficiency
                    // and true for peak, and loadType is false for nominal current and true for
                    // peak. Only the old value is stored, as True or False, and newString stays
                    // unset.
                    if (controlName == "RadioButtonEffNom")
                    {
                        oldString = terminal.effType.ToString();
                        terminal.effType = false;
                    }
                    else if (controlName == "RadioButtonEffPeak")
                    {
                        oldString = terminal.effType.ToString();
                        terminal.effType = true;
                    }
                    else if (controlName == "RadioButtonINom")
                    {
                        oldString = terminal.loadType.ToString();
                        terminal.loadType = false;
                    }
                    else if (controlName == "RadioButtonIPeak")
                    {
                        oldString = terminal.loadType.ToString();
                        terminal.loadType = true;
                    }
                }
                // Logs the owning part ID, terminal type and terminal number for a terminal edit.
                MainWindow.debugWrite("Execute: ChangeProperty Part " + terminal.basePartID + terminal.terminalType + " Terminal " + terminal.terminalNumber + "\r\n");
            }
            // Runs after both branches, so the tab's calculation variables are reset after every
            // Execute except a flagged summary-report change. Clearing the flag keeps it from
            // carrying over into the next Undo or Redo.
            if (flagNoReset)
                flagNoReset = false;
            else
                tab.ResetCalculationVariables();


        }

        /// <summary>
        /// Restores the values recorded by Execute, using the same dispatch on control type and
        /// Name and parsing the saved strings back to their types. It then selects the edited part,
        /// opens the properties panel and, for text boxes, focuses and selects the box so the
        /// restored value is visible.
        /// </summary>
        public void Undo()
        {
            Type templateType = sender.GetType();

            if (buie != null && terminal == null)
            {
                if (templateType.Name == "TextBox")//Undo: ChangeProperty
                {
                    TextBox tempControl = sender as TextBox;
                    string controlName = tempControl.Name;
                    if (buie.Type == GeneralType.BasePart)
                    {
                        BasePart tempPart = buie as BasePart;
                        if (controlName == "TextBoxName")
                        {
                            // The name goes back to the saved text, which also covers an empty
                            // previous name.
                            tempPart.name = oldString;

                            // Wires are renumbered only for Net parts, and only when mergedNet is
                            // non-zero.
                            if (tempPart.SubType == SubType.Net && mergedNet != 0)
                            {
                                foreach (Wire tempWire in mergedWires)
                                {
                                    tempWire.Net = mergedNet;
                                }
                            }
                        }
                        else if (controlName == "TextBoxICPartNumber")
                        {
                            tempPart.partNumber = oldString;
                        }

                        else if (controlName == "TextBoxSolutionSizeX" ||
                            controlName == "TextBoxSolutionSizeY" ||
                            controlName == "TextBoxSolutionArea")
                        {
                            // The three size edits share one restore: X, Y and the area come back
                            // from oldString, oldString1 and oldString2. For example, after X was
                            // changed to 4, they return to 2, 3 and 6.
                            tempPart.solutionSizex = Double.Parse(oldString);
                            tempPart.solutionSizey = Double.Parse(oldString1);
                            tempPart.solutionArea = Double.Parse(oldString2);
                        }

                        else if (controlName == "TextBoxResistorPLossMax")
                        {
                            tempPart.pLossMax = Double.Parse(oldString);
                        }
                        else if (controlName == "TextBoxResistorResistance")
                        {
                            tempPart.resistance = Double.Parse(oldString);
                        }
                        else if (controlName == "TextBoxComments")
                        {
                            tempPart.comments = oldString;
                        }
                    }
                    else if (buie.Type == GeneralType.Symbol)
                    {
                        Symbol tempSymbol = buie as Symbol;
                        if (controlName == "SymbolComments")
                        {
                            tempSymbol.comments = oldString;
                            if (tempSymbol.SubType == SubType.Label)
                            {
                                tempSymbol.TextBox.Text = tempSymbol.comments;
                                tempSymbol.TextBlock.Text = tempSymbol.comments;
                            }
                        }
                    }
                }
                else if (templateType.Name == "ComboBox")//Undo: ChangeProperty
                {
                    ComboBox tempControl = sender as ComboBox;
                    string controlName = tempControl.Name;
                    if (buie.Type == GeneralType.BasePart)
                    {
                        BasePart tempPart = buie as BasePart;
                        if (controlName == "ComboBoxTopology")
                        {
                            // Int32.Parse reverses the SelectedIndex.ToString stored by Execute.
                            tempPart.topology = Int32.Parse(oldString);
                        }
                        else if (controlName == "ComboBoxConverterType")
                        {
                            tempPart.converterType = Int32.Parse(oldString);
                        }
                        else if (controlName == "ComboBoxNameFontSize")
                        {
                            // The restored font size is pushed to the name TextBox as well, as in
                            // Execute.
                            tempPart.fontSize = Double.Parse(oldString);
                            tempPart.TextBox.FontSize = tempPart.fontSize;
                        }
                    }
                    else if (buie.Type == GeneralType.Symbol)
                    {
                        Symbol tempSymbol = buie as Symbol;
                        if (controlName == "ComboBoxSymbolStrokeThickness" || controlName == "ComboBoxTextFontSize")
                        {
                            // The old thickness is restored to the field first, and then to every
                            // visual that Execute changed, before the caps are rebuilt.
                            tempSymbol.thickness = Double.Parse(oldString);
                            tempSymbol.TextBlock.FontSize = tempSymbol.thickness;
                            tempSymbol.TextBox.FontSize = tempSymbol.thickness;
                            tempSymbol.Line.StrokeThickness = tempSymbol.thickness;
                            tempSymbol.Rectangle.StrokeThickness = tempSymbol.thickness;
                            tempSymbol.AdjustCaps(tempSymbol.startCap, tempSymbol.endCap, tempSymbol.thickness);

                            // The summary-report case again sets flagNoReset, so this Undo skips
                            // the calculation reset.
                            if (tempSymbol.SubType == SubType.SummaryReport)
                                flagNoReset = true;
                        }
                        else if (controlName == "ComboBoxSymbolStyle")
                        {
                            // The saved dash text is parsed back into a DoubleCollection and
                            // applied to both the line and the rectangle.
                            tempSymbol.dash = DoubleCollection.Parse(oldString);
                            tempSymbol.Line.StrokeDashArray = tempSymbol.dash;
                            tempSymbol.Rectangle.StrokeDashArray = tempSymbol.dash;
                        }
                        else if (controlName == "ComboBoxLineCap1")
                        {
                            tempSymbol.startCap = Int32.Parse(oldString);
                            // Changing a cap code alone does not redraw it, so AdjustCaps is
                            // called with the current cap pair and thickness.
                            tempSymbol.AdjustCaps(tempSymbol.startCap, tempSymbol.endCap, tempSymbol.thickness);
                        }
                        else if (controlName == "ComboBoxLineCap2")
                        {
                            tempSymbol.endCap = Int32.Parse(oldString);
                            tempSymbol.AdjustCaps(tempSymbol.startCap, tempSymbol.endCap, tempSymbol.thickness);
                        }
                    }
                }
                else if (templateType.Name == "RadioButton")//Undo: ChangeProperty
                {
                    RadioButton tempControl = sender as RadioButton;
                    string controlName = tempControl.Name;
                    if (buie.Type == GeneralType.BasePart)
                    {
                        BasePart tempPart = buie as BasePart;
                        if (controlName == "RadioButtonResistor1" ||
                            controlName == "RadioButtonFET" ||
                            controlName == "RadioButtonInductor" ||
                            controlName == "RadioButtonSwitch" ||
                            controlName == "RadioButtonResistor2" ||
                            controlName == "RadioButtonFuse"||
                            controlName == "RadioButtonVTyp"||
                            controlName == "RadioButtonVMin"||
                            controlName == "RadioButtonVMax")
                        {
                            // Every radio button of the group restores the one saved ResistorType
                            // code, whichever button was pressed.
                            tempPart.ResistorType = Int32.Parse(oldString);
                        }
                    }
                }
                else if (templateType.Name == "ColorPicker")//Undo: ChangeProperty
                {
                    ColorPicker tempControl = sender as ColorPicker;
                    string controlName = tempControl.Name;
                    if (buie.Type == GeneralType.BasePart)
                    {
                        BasePart tempPart = buie as BasePart;
                        if (controlName == "ColorPickerBasePart")
                        {
                            // BrushConverter turns the saved color text back into a brush; the
                            // cast expects a solid color brush.
                            tempPart.color = (SolidColorBrush)new BrushConverter().ConvertFrom(oldString);
                            tempPart.Rectangle.Fill = tempPart.color;
                        }
                        else if (controlName == "ColorPickerName")
                        {
                            tempPart.fontColor = (SolidColorBrush)new BrushConverter().ConvertFrom(oldString);
                            tempPart.TextBox.Foreground = tempPart.fontColor;
                        }
                    }
                    else if (buie.Type == GeneralType.Symbol)
                    {
                        Symbol tempSymbol = buie as Symbol;
                        if (controlName == "ColorPickerSymbol")
                        {
                            // The restored symbol color is applied to both strokes and to both
                            // text elements.
                            tempSymbol.color = (SolidColorBrush)new BrushConverter().ConvertFrom(oldString);
                            tempSymbol.Rectangle.Stroke = tempSymbol.color;
                            tempSymbol.Line.Stroke = tempSymbol.color;
                            tempSymbol.TextBlock.Foreground = tempSymbol.color;
                            tempSymbol.TextBox.Foreground = tempSymbol.color;
                            tempSymbol.AdjustCaps(tempSymbol.startCap, tempSymbol.endCap, tempSymbol.thickness);

                            if (tempSymbol.SubType == SubType.SummaryReport)
                                flagNoReset = true;
                        }
                    }
                }
                else if (templateType.Name == "TextBlock")//Undo: ChangeProperty
                {
                    TextBlock tempControl = sender as TextBlock;
                    string controlName = tempControl.Name;
                    if (buie.Type == GeneralType.BasePart)
                    {
                        BasePart tempPart = buie as BasePart;
                        if (controlName == "TextBlockLTSpiceFile")
                        {
                            // Paths are restored as the saved text, with no check that the file
                            // exists.
                            tempPart.spicePath = oldString;
                        }
                        else if (controlName == "TextBlockGalroNiaFile")
                        {
                            tempPart.powerCADPath = oldString;
                        }
                    }
                }
                else if (templateType.Name == "Button") //Undo: ChangeProperty
                {
                    Button tempControl = sender as Button;
                    string controlName = tempControl.Name;
                    if (buie.Type == GeneralType.BasePart)
                    {
                        BasePart tempPart = buie as BasePart;
                        if (controlName.Contains("ButtonSwitchVisual"))
                        {
                            // The old visual is reapplied first and the saved color afterwards, so
                            // the saved color replaces any color that SwitchVisual sets.
                            tempPart.SwitchVisual(Convert.ToInt32(oldString1));
                            tempPart.color = (SolidColorBrush)new BrushConverter().ConvertFrom(oldString);
                            tempPart.Rectangle.Fill = tempPart.color;
                            tab.UpdatePropertiesExpander(sender, new EventArgs());
                        }
                    }
                }
                else if (templateType.Name == "CheckBox") //Undo: ChangeProperty
                {
                    CheckBox tempControl = sender as CheckBox;
                    string controlName = tempControl.Name;
                    if (buie.Type == GeneralType.BasePart)
                    {
                        BasePart tempPart = buie as BasePart;
                        if (controlName.Contains("CheckBoxCommentsAsLabel"))
                        {
                            // Undo flips the flag back instead of storing it, which works because
                            // Execute flipped it exactly once. The checkbox and the part's label
                            // text are then synced: comments when the flag is on, otherwise the
                            // name.
                            tempPart.commentAsLabel = !tempPart.commentAsLabel;
                            tempControl.IsChecked = tempPart.commentAsLabel;
                            tempPart.TextBox.Text = tempPart.name;
                            if (tempPart.commentAsLabel)
                                tempPart.TextBox.Text = tempPart.comments;
                            tab.UpdatePropertiesExpander(sender, new EventArgs());
                        }
                    }
                }
                // The edited element is reselected and the properties panel expanded, so the user
                // sees the restored value.
                List<BaseUIElement> tempBUIEList = new List<BaseUIElement>();
                tempBUIEList.Add(buie);
                tab.SelectParts(tempBUIEList);
                tab.PropertiesExpander.IsExpanded = true;

                // For text boxes, focus and select-all put the cursor back in the edited field.
                if (templateType.Name == "TextBox")
                {
                    TextBox tempControl = sender as TextBox;
                    tempControl.Focus();
                    tempControl.SelectAll();
                }
                MainWindow.debugWrite("Undo: ChangeProperty " + buie.SubType + " " + buie.ID + "\r\n");
            }
            else if (buie == null && terminal != null)
            {
                // Terminal fields are restored by parsing oldString, using the same box-to-field
                // mapping as Execute.
                if (templateType.Name == "TextBox") //Undo: ChangeProperty
                {
                    TextBox tempControl = sender as TextBox;
                    string controlName = tempControl.Name;

                    if (controlName == "TextBoxINom")
                    {
                        terminal.inom = Double.Parse(oldString);
                    }
                    else if (controlName == "TextBoxIPeak")
                    {
                        terminal.ipeak = Double.Parse(oldString);
                    }
                    else if (controlName == "TextBoxVout")
                    {
                        terminal.vout = Double.Parse(oldString);
                    }
                    else if (controlName == "TextBoxVoutMin")
                    {
                        terminal.voutMin = Double.Parse(oldString);
                    }
                    else if (controlName == "TextBoxVoutMax")
                    {
                        terminal.voutMax = Double.Parse(oldString);
                    }
                    else if (controlName == "TextBoxIoutMax")
                    {
                        terminal.ioutMax = Double.Parse(oldString);
                    }
                    else if (controlName == "TextBoxEffNom")
                    {
                        terminal.effNom = Double.Parse(oldString);
                    }
                    else if (controlName == "TextBoxEffPeak")
                    {
                        terminal.effPeak = Double.Parse(oldString);
                    }
                    else if (controlName == "TextBoxVinMin")
                    {
                        terminal.vinMin = Double.Parse(oldString);
                    }
                    else if (controlName == "TextBoxVinMax")
                    {
                        terminal.vinMax = Double.Parse(oldString);
                    }
                    else if (controlName == "TextBoxLDOVout")
                    {
                        terminal.vout = Double.Parse(oldString);
                    }
                    else if (controlName == "TextBoxLDOVoutMin")
                    {
                        terminal.voutMin = Double.Parse(oldString);
                    }
                    else if (controlName == "TextBoxLDOVoutMax")
                    {
                        terminal.voutMax = Double.Parse(oldString);
                    }
                    else if (controlName == "TextBoxLDOVDropout")
                    {
                        // vDropout is restored only when an old value was recorded.
                        if (oldString != null)
                            terminal.vDropout = Double.Parse(oldString);
                    }
                    else if (controlName == "TextBoxLDOIoutMin")
                    {
                        terminal.ioutMin = Double.Parse(oldString);
                    }
                    else if (controlName == "TextBoxLDOIoutMax")
                    {
                        terminal.ioutMax = Double.Parse(oldString);
                    }
                    else if (controlName == "TextBoxPowerVoutMin")
                    {
                        terminal.voutMin = Double.Parse(oldString);
                    }
                    else if (controlName == "TextBoxPowerVoutTyp")
                    {
                        terminal.vout = Double.Parse(oldString);
                    }
                    else if (controlName == "TextBoxPowerVoutMax")
                    {
                        terminal.voutMax = Double.Parse(oldString);
                    }
                    else if (controlName == "TextBoxPowerIoutMax")
                    {
                        terminal.ioutMax = Double.Parse(oldString);
                    }
                    else if (controlName == "TextBoxResistorVinMin")
                    {
                        terminal.vinMin = Double.Parse(oldString);
                    }
                    else if (controlName == "TextBoxResistorVinMax")
                    {
                        terminal.vinMax = Double.Parse(oldString);
                    }
                    else if (controlName == "TextBoxResistorVoutMin")
                    {
                        terminal.voutMin = Double.Parse(oldString);
                    }
                    else if (controlName == "TextBoxResistorVoutMax")
                    {
                        terminal.voutMax = Double.Parse(oldString);
                    }
                }
                else if (templateType.Name == "RadioButton") //Undo: ChangeProperty
                {
                    RadioButton tempControl = sender as RadioButton;
                    string controlName = tempControl.Name;

                    if (controlName == "RadioButtonEffNom" || controlName == "RadioButtonEffPeak")
                    {
                        // Convert.ToBoolean reads the True or False text saved from the old flag.
                        terminal.effType = Convert.ToBoolean(oldString);
                    }
                    else if (controlName == "RadioButtonINom" || controlName == "RadioButtonIPeak")
                    {
                        terminal.loadType = Convert.ToBoolean(oldString);
                    }
                }
                List<BaseUIElement> tempBUIEList = new List<BaseUIElement>();
                // The owning part is found by the terminal's basePartID, since the command holds
                // only the terminal.
                tempBUIEList.Add(tab.FindPartByID(terminal.basePartID));
                tab.SelectParts(tempBUIEList);
                tab.PropertiesExpander.IsExpanded = true;
                PropertyStackPanel tempControl1 = tab.PropertiesExpander.Content as PropertyStackPanel;
                // Terminal numbers start at 1 while tab indexes start at 0, so terminal 2 opens
                // output tab 1. The panel content must be a PropertyStackPanel.
                tempControl1.TabControlOutput.SelectedIndex = terminal.terminalNumber - 1;
                MainWindow.debugWrite("Undo: ChangeProperty Part " + terminal.basePartID + terminal.terminalType + " Terminal " + terminal.terminalNumber + "\r\n");
            }
            // Same reset rule as in Execute, applied after the restore.
            if (flagNoReset)
                flagNoReset = false;
            else
                tab.ResetCalculationVariables();
        }

        /// <summary>
        /// Reapplies the new values recorded by Execute without reading the controls again, then
        /// reselects the part and restores focus as Undo does. It relies on Execute having filled
        /// newString and, for size edits, newString1.
        /// </summary>
        public void Redo()
        {
            Type templateType = sender.GetType();

            if (buie != null && terminal == null)
            {
                if (templateType.Name == "TextBox")//Redo: ChangeProperty
                {
                    TextBox tempControl = sender as TextBox;
                    string controlName = tempControl.Name;
                    if (buie.Type == GeneralType.BasePart)
                    {
                        BasePart tempPart = buie as BasePart;
                        if (controlName == "TextBoxName")
                        {
                            tempPart.name = newString;

                            // Wires are renumbered only for Net parts, and only when partNet is
                            // non-zero.
                            if (tempPart.SubType == SubType.Net && partNet != 0)
                            {
                                foreach (Wire tempWire in mergedWires)
                                {
                                    tempWire.Net = partNet;
                                }
                            }
                        }
                        else if (controlName == "TextBoxICPartNumber")
                        {
                            tempPart.partNumber = newString;
                        }

                        else if (controlName == "TextBoxSolutionSizeX")
                        {
                            // Redo of an X change restores X and the area saved in newString1,
                            // leaving Y as it is. In the earlier example, X becomes 4 and the area
                            // 12 again.
                            tempPart.solutionSizex = Double.Parse(newString);
                            tempPart.solutionArea = Double.Parse(newString1);
                        }

                        else if (controlName == "TextBoxSolutionSizeY")
                        {
                            tempPart.solutionSizey = Double.Parse(newString);
                            tempPart.solutionArea = Double.Parse(newString1);
                        }

                        else if (controlName == "TextBoxSolutionArea")
                        {
                            // Redo of an area edit repeats Execute's reshaping: X equals the area
                            // and Y is 1.
                            tempPart.solutionArea = Double.Parse(newString);
                            tempPart.solutionSizex = Double.Parse(newString);
                            tempPart.solutionSizey = 1;
                        }
                        else if (controlName == "TextBoxResistorResistance")
                        {
                            tempPart.resistance = Double.Parse(newString);
                        }
                        else if (controlName == "TextBoxResistorPLossMax")
                        {
                            tempPart.pLossMax = Double.Parse(newString);
                        }
                        else if (controlName == "TextBoxComments")
                        {
                            tempPart.comments = newString;
                        }
                        // Focus and select-all return the cursor to the edited box.
                        tempControl.Focus();
                        tempControl.SelectAll();

                    }
                    else if (buie.Type == GeneralType.Symbol)
                    {
                        Symbol tempSymbol = buie as Symbol;
                        if (controlName == "SymbolComments")
                        {
                            tempSymbol.comments = newString;
                            if (tempSymbol.SubType == SubType.Label)
                            {
                                tempSymbol.TextBox.Text = tempSymbol.comments;
                                tempSymbol.TextBlock.Text = tempSymbol.comments;
                            }
                        }
                    }
                }
                else if (templateType.Name == "ComboBox")//Redo: ChangeProperty
                {
                    ComboBox tempControl = sender as ComboBox;
                    string controlName = tempControl.Name;
                    if (buie.Type == GeneralType.BasePart)
                    {
                        BasePart tempPart = buie as BasePart;
                        if (controlName == "ComboBoxTopology")
                        {
                            tempPart.topology = Int32.Parse(newString);
                        }
                        else if (controlName == "ComboBoxConverterType")
                        {
                            tempPart.converterType = Int32.Parse(newString);
                        }
                        else if (controlName == "ComboBoxNameFontSize")
                        {
                            tempPart.fontSize = Double.Parse(newString);
                            tempPart.TextBox.FontSize = tempPart.fontSize;
                        }
                    }
                    else if (buie.Type == GeneralType.Symbol)
                    {
                        Symbol tempSymbol = buie as Symbol;
                        if (controlName == "ComboBoxSymbolStrokeThickness" || controlName == "ComboBoxTextFontSize")
                        {
                            // Each visual is set from the same saved thickness before the field
                            // itself, and AdjustCaps then reads the updated field.
                            tempSymbol.TextBlock.FontSize = Double.Parse(newString);
                            tempSymbol.TextBox.FontSize = Double.Parse(newString);
                            tempSymbol.Line.StrokeThickness = Double.Parse(newString);
                            tempSymbol.Rectangle.StrokeThickness = Double.Parse(newString);
                            tempSymbol.thickness = Double.Parse(newString);
                            tempSymbol.AdjustCaps(tempSymbol.startCap, tempSymbol.endCap, tempSymbol.thickness);

                            if (tempSymbol.SubType == SubType.SummaryReport)
                                flagNoReset = true;
                        }
                        else if (controlName == "ComboBoxSymbolStyle")
                        {
                            // The dash text saved by Execute is parsed back and applied to both
                            // the line and the rectangle.
                            tempSymbol.dash = DoubleCollection.Parse(newString);
                            tempSymbol.Line.StrokeDashArray = tempSymbol.dash;
                            tempSymbol.Rectangle.StrokeDashArray = tempSymbol.dash;
                        }
                        else if (controlName == "ComboBoxLineCap1")
                        {
                            tempSymbol.startCap = Int32.Parse(newString);
                            tempSymbol.AdjustCaps(tempSymbol.startCap, tempSymbol.endCap, tempSymbol.thickness);
                        }
                        else if (controlName == "ComboBoxLineCap2")
                        {
                            tempSymbol.endCap = Int32.Parse(newString);
                            tempSymbol.AdjustCaps(tempSymbol.startCap, tempSymbol.endCap, tempSymbol.thickness);
                        }
                    }
                    // Focus is returned to the combo box after any combo box redo.
                    tempControl.Focus();
                }
                else if (templateType.Name == "RadioButton")//Redo: ChangeProperty
                {
                    RadioButton tempControl = sender as RadioButton;
                    string controlName = tempControl.Name;
                    if (buie.Type == GeneralType.BasePart)
                    {
                        BasePart tempPart = buie as BasePart;
                        if (controlName == "RadioButtonResistor1" ||
                            controlName == "RadioButtonFET" ||
                            controlName == "RadioButtonInductor" ||
                            controlName == "RadioButtonSwitch" ||
                            controlName == "RadioButtonResistor2" ||
                            controlName == "RadioButtonFuse" ||
                            controlName == "RadioButtonVTyp" ||
                            controlName == "RadioButtonVMin" ||
                            controlName == "RadioButtonVMax")
                        {
                            // The saved ResistorType code is replayed, whichever button of the
                            // group was pressed.
                            tempPart.ResistorType = Int32.Parse(newString);
                        }
                    }
                }
                else if (templateType.Name == "ColorPicker")//Redo: ChangeProperty
                {
                    ColorPicker tempControl = sender as ColorPicker;
                    string controlName = tempControl.Name;
                    if (buie.Type == GeneralType.BasePart)
                    {
                        BasePart tempPart = buie as BasePart;
                        if (controlName == "ColorPickerBasePart")
                        {
                            // Colors are rebuilt from the saved text with BrushConverter, as in
                            // Undo.
                            tempPart.color = (SolidColorBrush)new BrushConverter().ConvertFrom(newString);
                            tempPart.Rectangle.Fill = tempPart.color;
                        }
                        else if (controlName == "ColorPickerName")
                        {
                            tempPart.fontColor = (SolidColorBrush)new BrushConverter().ConvertFrom(newString);
                            tempPart.TextBox.Foreground = tempPart.fontColor;
                        }
                    }
                    else if (buie.Type == GeneralType.Symbol)
                    {
                        Symbol tempSymbol = buie as Symbol;
                        if (controlName == "ColorPickerSymbol")
                        {
                            tempSymbol.color = (SolidColorBrush)new BrushConverter().ConvertFrom(newString);
                            tempSymbol.Rectangle.Stroke = tempSymbol.color;
                            tempSymbol.Line.Stroke = tempSymbol.color;
                            tempSymbol.TextBlock.Foreground = tempSymbol.color;
                            tempSymbol.TextBox.Foreground = tempSymbol.color;
                            tempSymbol.AdjustCaps(tempSymbol.startCap, tempSymbol.endCap, tempSymbol.thickness);

                            if (tempSymbol.SubType == SubType.SummaryReport)
                                flagNoReset = true;
                        }
                    }
                }
                else if (templateType.Name == "TextBlock")//Redo: ChangeProperty
                {
                    TextBlock tempControl = sender as TextBlock;
                    string controlName = tempControl.Name;
                    if (buie.Type == GeneralType.BasePart)
                    {
                        BasePart tempPart = buie as BasePart;
                        if (controlName == "TextBlockLTSpiceFile")
                        {
                            tempPart.spicePath = newString;
                        }
                        else if (controlName == "TextBlockGalroNiaFile")
                        {
                            tempPart.powerCADPath = newString;
                        }
                    }
                }
                else if (templateType.Name == "Button") //Redo: ChangeProperty
                {
                    Button tempControl = sender as Button;
                    string controlName = tempControl.Name;
                    if (buie.Type == GeneralType.BasePart)
                    {
                        BasePart tempPart = buie as BasePart;
                        if (controlName.Contains("ButtonSwitchVisual"))
                        {
                            // The saved target visual is applied directly; the cycle rules in
                            // Execute are not evaluated again.
                            tempPart.SwitchVisual(Convert.ToInt32(newString));
                            tab.UpdatePropertiesExpander(sender, new EventArgs());
                        }
                    }
                }
                else if (templateType.Name == "CheckBox") //Redo: ChangeProperty
                {
                    CheckBox tempControl = sender as CheckBox;
                    string controlName = tempControl.Name;
                    if (buie.Type == GeneralType.BasePart)
                    {
                        BasePart tempPart = buie as BasePart;
                        if (controlName.Contains("CheckBoxCommentsAsLabel"))
                        {
                            // Redo flips the flag once more and syncs the checkbox and label text
                            // in the same way as Undo.
                            tempPart.commentAsLabel = !tempPart.commentAsLabel;
                            tempControl.IsChecked = tempPart.commentAsLabel;
                            tempPart.TextBox.Text = tempPart.name;
                            if (tempPart.commentAsLabel)
                                tempPart.TextBox.Text = tempPart.comments;
                            tab.UpdatePropertiesExpander(sender, new EventArgs());
                        }
                    }
                }
                // The edited element is reselected and the properties panel expanded, as after
                // Undo.
                List<BaseUIElement> tempBUIEList = new List<BaseUIElement>();
                tempBUIEList.Add(buie);
                tab.SelectParts(tempBUIEList);
                tab.PropertiesExpander.IsExpanded = true;
                if (templateType.Name == "TextBox")
                {
                    TextBox tempControl = sender as TextBox;
                    tempControl.Focus();
                    tempControl.SelectAll();
                }
                MainWindow.debugWrite("Redo: ChangeProperty " + buie.SubType + " " + buie.ID + "\r\n");
            }
            else if (buie == null && terminal != null)
            {
                if (templateType.Name == "TextBox") //Redo: ChangeProperty
                {
                    TextBox tempControl = sender as TextBox;
                    string controlName = tempControl.Name;

                    // Terminal fields are set by parsing newString, using the same box-to-field
                    // mapping as Execute.
                    if (controlName == "TextBoxINom")
                    {
                        terminal.inom = Double.Parse(newString);
                    }
                    else if (controlName == "TextBoxIPeak")
                    {
                        terminal.ipeak = Double.Parse(newString);
                    }
                    else if (controlName == "TextBoxVout")
                    {
                        terminal.vout = Double.Parse(newString);
                    }
                    else if (controlName == "TextBoxVoutMin")
                    {
                        terminal.voutMin = Double.Parse(newString);
                    }
                    else if (controlName == "TextBoxVoutMax")
                    {
                        terminal.voutMax = Double.Parse(newString);
                    }
                    else if (controlName == "TextBoxIoutMax")
                    {
                        terminal.ioutMax = Double.Parse(newString);
                    }
                    else if (controlName == "TextBoxEffNom")
                    {
                        terminal.effNom = Double.Parse(newString);
                    }
                    else if (controlName == "TextBoxEffPeak")
                    {
                        terminal.effPeak = Double.Parse(newString);
                    }
                    else if (controlName == "TextBoxVinMin")
                    {
                        terminal.vinMin = Double.Parse(newString);
                    }
                    else if (controlName == "TextBoxVinMax")
                    {
                        terminal.vinMax = Double.Parse(newString);
                    }
                    else if (controlName == "TextBoxLDOVout")
                    {
                        terminal.vout = Double.Parse(newString);
                    }
                    else if (controlName == "TextBoxLDOVoutMin")
                    {
                        terminal.voutMin = Double.Parse(newString);
                    }
                    else if (controlName == "TextBoxLDOVoutMax")
                    {
                        terminal.voutMax = Double.Parse(newString);
                    }
                    else if (controlName == "TextBoxLDOVDropout")
                    {
                        // vDropout is set only when a new value was recorded.
                        if (newString != null)
                            terminal.vDropout = Double.Parse(newString);
                    }
                    else if (controlName == "TextBoxLDOIoutMin")
                    {
                        terminal.ioutMin = Double.Parse(newString);
                    }
                    else if (controlName == "TextBoxLDOIoutMax")
                    {
                        terminal.ioutMax = Double.Parse(newString);
                    }
                    else if (controlName == "TextBoxPowerVoutMin")
                    {
                        terminal.voutMin = Double.Parse(newString);
                    }
                    else if (controlName == "TextBoxPowerVoutTyp")
                    {
                        terminal.vout = Double.Parse(newString);
                    }
                    else if (controlName == "TextBoxPowerVoutMax")
                    {
                        terminal.voutMax = Double.Parse(newString);
                    }
                    else if (controlName == "TextBoxPowerIoutMax")
                    {
                        terminal.ioutMax = Double.Parse(newString);
                    }
                    else if (controlName == "TextBoxResistorVinMin")
                    {
                        terminal.vinMin = Double.Parse(newString);
                    }
                    else if (controlName == "TextBoxResistorVinMax")
                    {
                        terminal.vinMax = Double.Parse(newString);
                    }
                    else if (controlName == "TextBoxResistorVoutMin")
                    {
                        terminal.voutMin = Double.Parse(newString);
                    }
                    else if (controlName == "TextBoxResistorVoutMax")
                    {
                        terminal.voutMax = Double.Parse(newString);
                    }
                }
                else if (templateType.Name == "RadioButton") //Redo: ChangeProperty
                {
                    RadioButton tempControl = sender as RadioButton;
                    string controlName = tempControl.Name;

                    if (controlName == "RadioButtonEffNom" || controlName == "RadioButtonEffPeak")
                    {
                        terminal.effType = !Convert.ToBoolean(oldString);
                    }
                    else if (controlName == "RadioButtonINom" || controlName == "RadioButtonIPeak")
                    {
                        terminal.loadType = !Convert.ToBoolean(oldString);
                    }
                }
                List<BaseUIElement> tempBUIEList = new List<BaseUIElement>();
                // The owning part is found through the terminal's basePartID, so that it can be
                // selected.
                tempBUIEList.Add(tab.FindPartByID(terminal.basePartID));
                tab.SelectParts(tempBUIEList);
                tab.PropertiesExpander.IsExpanded = true;
                PropertyStackPanel tempControl1 = tab.PropertiesExpander.Content as PropertyStackPanel;
                // Same 1-based terminal number to 0-based tab index mapping as in Undo.
                tempControl1.TabControlOutput.SelectedIndex = terminal.terminalNumber - 1;
                MainWindow.debugWrite("Redo: ChangeProperty Part " + terminal.basePartID + terminal.terminalType + " Terminal " + terminal.terminalNumber + "\r\n");
            }
            // Same reset rule as in Execute and Undo.
            if (flagNoReset)
                flagNoReset = false;
            else
                tab.ResetCalculationVariables();
        }

        #endregion

        #region Interface Members

        /// <summary>
        /// Fixed title for the command; the setter ignores any assignment.
        /// </summary>
        public string Title
        {
            get { return "ChangeProperty"; }
            set { }
        }

        /// <summary>
        /// Always 0; the setter ignores any assignment.
        /// </summary>
        public int Grouping
        {
            get { return 0; }
            set { }
        }
        #endregion
    }
}
