/*
 * Handles the combo box and text box events of the design window, writing each edit into the
 * per-rail entries of outputRailDataList and then refreshing the dependent displays. Text box
 * edits are committed on LostFocus, Enter or Tab, but only when a TextChanged event has set the
 * shared textChanged flag since the last commit. A commit pushes the binding to its source,
 * applies field-specific corrections, runs UpdateOutputRailDataListOutputRailDataAndCircuitPara,
 * and then refreshes the warnings. Most combo box handlers run the same update chain unless
 * skipSelectionChanged is set. Rail enum names map to list indices 0 to 3, and any other name
 * falls back to index 0.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace GalroNia
{
    /// <summary>
    /// This is the DesignWindow class and associated elements and methods
    /// </summary>
    public partial class DesignWindow : Window
    {
        /// <summary>
        /// Initialize combo control values from the Properties
        /// </summary>
        private void InitializeComboBoxValue()
        {
            // Every child of the canvas is visited, but only ComboBoxCtrl children are changed.
            foreach (UIElement uiElement in designCanvas.Children)
            {
                // This is an exact type comparison, so a subclass of ComboBoxCtrl does not match
                // and is skipped.
                if (uiElement.GetType() == typeof(ComboBoxCtrl))
                {
                    EnumTypes.enumComboBoxValueType enumComboBoxValueType = ((ComboBoxCtrl)uiElement).ValueType;
                    // For Ilim boxes, the stored Item and Index become the current selection, but
                    // only when an item is stored and Index is not -1, the combo box value for no
                    // selection.
                    if (enumComboBoxValueType == EnumTypes.enumComboBoxValueType.Ilim)
                    {
                        if (((ComboBoxCtrl)uiElement).Item != null && ((ComboBoxCtrl)uiElement).Index != -1)
                        {
                            ((ComboBoxCtrl)uiElement).SelectedItem = ((ComboBoxCtrl)uiElement).Item;
                            ((ComboBoxCtrl)uiElement).SelectedIndex = ((ComboBoxCtrl)uiElement).Index;
                        }
                    }
                    if (((UIElement)uiElement).GetType() == typeof(ComboBoxCtrl))
                    {
                        enumComboBoxValueType = ((ComboBoxCtrl)uiElement).ValueType;
                        // Rth boxes follow the same rule: a stored Item with an Index other than
                        // -1 is restored as the selection, and anything else leaves the current
                        // selection unchanged.
                        if (enumComboBoxValueType == EnumTypes.enumComboBoxValueType.Rth)
                        {
                            if (((ComboBoxCtrl)uiElement).Item != null && ((ComboBoxCtrl)uiElement).Index !=-1)
                            {
                                ((ComboBoxCtrl)uiElement).SelectedItem = ((ComboBoxCtrl)uiElement).Item;
                                ((ComboBoxCtrl)uiElement).SelectedIndex = ((ComboBoxCtrl)uiElement).Index;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Typically called after a save to open a saved project
        /// </summary>
        /// <param name="savedFileName"></param>
        public void LoadProjectFromSolutionsFolder(String savedFileName)
        {
            // The wait cursor stays visible while the load runs and is set back to the arrow after
            // the load call returns.
            this.Cursor = System.Windows.Input.Cursors.Wait;
            // The power stage tab is selected before the file is loaded, so the load always runs
            // with that tab active.
            if (!PowerStageTab.IsSelected) PowerStageTab.IsSelected = true;
            // The named argument marks the load as coming from a file the user saved.
            mtdLoadSavedProjectFile(savedFileName, openedFromUserSavedFile: true);
            this.Cursor = System.Windows.Input.Cursors.Arrow;
            // Save options are refreshed after the load and receive the loaded file name.
            this.UpdateSaveOptions(false, false, true, false, savedFileName);
            
        }

        /// <summary>
        /// Rebuilds a rail's Vsense max selection list when an IlimSelection box changes while its
        /// drop-down is open. Changes made while the drop-down is closed, such as selections set
        /// from code, are ignored.
        /// </summary>
        private void IlimSelectionRangeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (((ComboBoxCtrl)sender).ValueType == EnumTypes.enumComboBoxValueType.IlimSelection)
            {
                if (((ComboBoxCtrl)sender).IsDropDownOpen)
                {
                    int i = 0;
                    // The sender's rail picks the index only when the first rail's IoutProgType is
                    // 2. Example: OutputRail3 gives i = 2. For any other IoutProgType, i stays 0
                    // and rail 1's list is rebuilt whichever rail raised the event.
                    if (outputRailDataList[0].icPara.IoutProgType == 2)
                    {
                        switch (((ComboBoxCtrl)sender).OutputRailNum)
                        {
                            case EnumTypes.enumOutputRailNum.OutputRail1:
                                i = 0;
                                break;
                            case EnumTypes.enumOutputRailNum.OutputRail2:
                                i = 1;
                                break;
                            case EnumTypes.enumOutputRailNum.OutputRail3:
                                i = 2;
                                break;
                            case EnumTypes.enumOutputRailNum.OutputRail4:
                                i = 3;
                                break;
                            default:
                                i = 0;
                                break;
                        }
                    }
                    outputRailDataList[i].UpdateVsenseMaxSelectionList(this);
                }
            }
        }

        /// <summary>
        /// Unless skipSelectionChanged is true, this recalculates all rail and circuit data with no
        /// value type or rail name given, then refreshes the text box warnings and the tab error
        /// displays in that order, so the warnings see the recalculated values.
        /// </summary>
        private void SlopePinComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (skipSelectionChanged == false)
            {
                
                this.UpdateOutputRailDataListOutputRailDataAndCircuitPara(null, null);
                this.UpdateSchematicTextboxCtrlWarnings();
                this.UpdateSchematicTabsDataDisplayErrors();
            }
        }      

        /// <summary>
        /// Same chain as the slope pin handler: when skipSelectionChanged is false, recalculate
        /// with null arguments, then refresh the warnings and the tab errors.
        /// </summary>
        private void GmComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (skipSelectionChanged == false)
            {
                this.UpdateOutputRailDataListOutputRailDataAndCircuitPara(null, null);
                this.UpdateSchematicTextboxCtrlWarnings();
                this.UpdateSchematicTabsDataDisplayErrors();
            }
        }

        /// <summary>
        /// The Rth selection handler runs the same guarded recalculation and refresh sequence as
        /// the slope and Gm handlers.
        /// </summary>
        private void RthComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (skipSelectionChanged == false)
            {
                this.UpdateOutputRailDataListOutputRailDataAndCircuitPara(null, null);
                this.UpdateSchematicTextboxCtrlWarnings();
                this.UpdateSchematicTabsDataDisplayErrors();
            }
        }

        /// <summary>
        /// Unlike the other guarded combo handlers, an Ilim change passes its own value type and
        /// rail name into the recalculation.
        /// </summary>
        private void IlimComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The sender is cast with as and then dereferenced straight away, so this handler must
            // only be attached to ComboBoxCtrl instances. The strings are built before the skip
            // check.
            ComboBoxCtrl comboBox = sender as ComboBoxCtrl;
            String valueType = comboBox.ValueType.ToString();
            String ouputRailNum = comboBox.OutputRailNum.ToString();
            if (skipSelectionChanged == false)
            {
                this.UpdateOutputRailDataListOutputRailDataAndCircuitPara(valueType, ouputRailNum);
                this.UpdateSchematicTextboxCtrlWarnings();
                this.UpdateSchematicTabsDataDisplayErrors();
            }
        }

        /// <summary>
        /// The divider range handler does not check skipSelectionChanged, so it recalculates on
        /// every selection change, including ones made from code.
        /// </summary>
        private void DividerSelectionRange_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.UpdateOutputRailDataListOutputRailDataAndCircuitPara(null, null);
            this.UpdateSchematicTextboxCtrlWarnings();
            this.UpdateSchematicTabsDataDisplayErrors();
        }

        private void comboBoxCtrl_MouseEnter(object sender, MouseEventArgs e)
        {
            // The drop-down opens as soon as the pointer enters, but only when the event's
            // original source is the ComboBoxCtrl itself and not an inner element of its template.
            if(e.OriginalSource.GetType()==typeof(ComboBoxCtrl))
                ((ComboBoxCtrl)sender).IsDropDownOpen = true;
        }

        private void textboxCtrl_SelectionChanged(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Only records that the text was edited. The actual commit happens later in LostFocus or
        /// on Enter or Tab, which test this shared flag and clear it.
        /// </summary>
        private void textboxCtrl_TextChanged(object sender, TextChangedEventArgs e)
        {
            textChanged = true;
        }
        /// <summary>
        /// On losing focus after an edit, this commits component values for the loop compensation
        /// fields through the rail's resistor or capacitor lookup, rescales MOSFET Rds on values
        /// when VdrForDesign changes, pushes the binding, and runs the general per-field update.
        /// </summary>
        private void textboxCtrl_LostFocus(object sender, RoutedEventArgs e)
        {
            if (textChanged == true)
            {
                TextboxCtrl textBox = sender as TextboxCtrl;
                String PRV_valueType = textBox.ValueType.ToString();
                String valueType = textBox.ValueType.ToString();
                String ouputRailNum = textBox.OutputRailNum.ToString();
                int i = 0;
                // The rail name is mapped to a list index, and unrecognised names fall back to
                // index 0. Example: OutputRail2 gives i = 1.
                switch (ouputRailNum)
                {
                    case "OutputRail1": { i = 0;break; }
                    case "OutputRail2": { i = 1; break; }
                    case "OutputRail3": { i = 2; break; }
                    case "OutputRail4": { i = 3; break; }
                    default:{i = 0;break;}
                    
                }

                // The component blocks all use the same pattern. The text is parsed with the
                // current culture, and a negative result sets badNumber and is replaced by 0
                // before the lookup. Example: typing -5 still calls FindResistorValue(0) and still
                // sets the slider range, but the rail's stored Rth keeps its previous value.
                if (valueType == "CompRth")
                {
                    bool badNumber = false;
                    String currentCulture = CultureInfo.CurrentCulture.Name;
                    double textboxNumber = CheckIfNumAndReturnManyConsiderCulture(textBox.Text, currentCulture).Item2;
                    if (textboxNumber < 0)
                    {
                        textboxNumber = 0;
                        badNumber = true;
                    }
                    // The lookup result is in kilohms while the rail stores ohms, so a lookup
                    // result of 4.7 is stored as 4700.
                    double Rth = outputRailDataList[i].circuitPara.FindResistorValue(textboxNumber); //in kOhms
                    double k_ohms = 1000;

                    if (!badNumber) outputRailDataList[i].Rth = Rth * k_ohms;

                    // The same value is given as both range arguments. A later ordinary key press
                    // calls SetRthSliderToFullRange for this field.
                    outputRailDataList[i].loopCompCtrl.UpdateRthSlider_Range(Rth, Rth);
                }
                if (valueType == "CompCth")
                {
                    bool badNumber = false;
                    String currentCulture = CultureInfo.CurrentCulture.Name;
                    double textboxNumber = CheckIfNumAndReturnManyConsiderCulture(textBox.Text, currentCulture).Item2;
                    if (textboxNumber < 0)
                    {
                        textboxNumber = 0;
                        badNumber = true;
                    }
                    // Capacitor lookups return picofarads while the rail stores farads, so a
                    // result of 100 is stored as 100 × 1e-12 = 1e-10.
                    double Cth = outputRailDataList[i].circuitPara.FindCapacitorValue(textboxNumber); //in pF
                    double p_farad = Math.Pow(10, -12); // pF == pico-farad

                    if (!badNumber) outputRailDataList[i].Cth = Cth * p_farad;

                    // The Cth slider range is set from the looked-up value even when badNumber
                    // left the stored Cth untouched.
                    outputRailDataList[i].loopCompCtrl.UpdateCthSlider_Range(Cth, Cth);
                }

                if (valueType == "CompCthp")
                {
                    bool badNumber = false;
                    String currentCulture = CultureInfo.CurrentCulture.Name;
                    double textboxNumber = CheckIfNumAndReturnManyConsiderCulture(textBox.Text, currentCulture).Item2;
                    if (textboxNumber < 0)
                    {
                        textboxNumber = 0;
                        badNumber = true;
                    }
                    // The Cthp field follows the same rule: a negative entry is looked up as 0 and
                    // moves the slider, but it does not overwrite the stored Cthp.
                    double Cthp = outputRailDataList[i].circuitPara.FindCapacitorValue(textboxNumber); //in pF
                    double p_farad = Math.Pow(10, -12); // pF == pico-farad

                    if (!badNumber) outputRailDataList[i].Cthp = Cthp * p_farad;

                    outputRailDataList[i].loopCompCtrl.UpdateCthpSlider_Range(Cthp, Cthp);
                }

                if (valueType == "Ccomp")
                {
                    bool badNumber = false;
                    String currentCulture = CultureInfo.CurrentCulture.Name;
                    double textboxNumber = CheckIfNumAndReturnManyConsiderCulture(textBox.Text, currentCulture).Item2;
                    if (textboxNumber < 0)
                    {
                        textboxNumber = 0;
                        badNumber = true;
                    }
                    // Ccomp uses the same capacitor lookup and the same picofarad-to-farad
                    // scaling.
                    double Ccomp = outputRailDataList[i].circuitPara.FindCapacitorValue(textboxNumber); //in pF
                    double p_farad = Math.Pow(10, -12); // pF == pico-farad

                    if (!badNumber) outputRailDataList[i].Ccomp = Ccomp * p_farad;

                    outputRailDataList[i].loopCompCtrl.UpdateCcompSlider_Range(Ccomp, Ccomp);
                }

                if (valueType == "CfbTopActual")
                {
                    bool badNumber = false;
                    String currentCulture = CultureInfo.CurrentCulture.Name;
                    double textboxNumber = CheckIfNumAndReturnManyConsiderCulture(textBox.Text, currentCulture).Item2;
                    if (textboxNumber < 0)
                    {
                        textboxNumber = 0;
                        badNumber = true;
                    }
                    // CfbTopActual is paired with the Cff slider on the loop compensation control.
                    double Cff = outputRailDataList[i].circuitPara.FindCapacitorValue(textboxNumber); //in pF
                    double p_farad = Math.Pow(10, -12); // pF == pico-farad

                    if (!badNumber) outputRailDataList[i].CfbTopActual = Cff * p_farad;

                    outputRailDataList[i].loopCompCtrl.UpdateCffSlider_Range(Cff, Cff);
                }

                if (valueType == "CfbBotActual")
                {
                    bool badNumber = false;
                    String currentCulture = CultureInfo.CurrentCulture.Name;
                    double textboxNumber = CheckIfNumAndReturnManyConsiderCulture(textBox.Text, currentCulture).Item2;
                    if (textboxNumber < 0)
                    {
                        textboxNumber = 0;
                        badNumber = true;
                    }
                    // CfbBotActual is paired with the Cflt slider on the loop compensation
                    // control.
                    double Cflt = outputRailDataList[i].circuitPara.FindCapacitorValue(textboxNumber); //in pF
                    double p_farad = Math.Pow(10, -12); // pF == pico-farad

                    if (!badNumber) outputRailDataList[i].CfbBotActual = Cflt * p_farad;

                    outputRailDataList[i].loopCompCtrl.UpdateCfltSlider_Range(Cflt, Cflt);
                }


                // A VdrForDesign edit on any rail rescales the MOSFET Rds on values of every rail.
                // The old value is read from this rail's Vdr, and nothing is rescaled when the new
                // value equals it.
                if (PRV_valueType == "VdrForDesign")
                {
                    String currentCulture = CultureInfo.CurrentCulture.Name;
                    double valueDouble;
                    valueDouble = 0;  // if no good, text is immediately changed to previous good value and this will be used to show warnings

                    // When the text does not parse, newVal stays 0, so a rescale from the current
                    // Vdr to 0 is still requested unless Vdr is already 0.
                    if (CheckIfNumAndReturnManyConsiderCulture(textBox.Text, currentCulture).Item1)
                        valueDouble = CheckIfNumAndReturnManyConsiderCulture(textBox.Text, currentCulture).Item2;

                    var newVal = valueDouble;
                    // The rescale runs before UpdateSource below, so Vdr is read before this
                    // commit pushes the text into its binding source.
                    var oldVal = outputRailDataList[i].icPara.Vdr;
                    if (newVal != oldVal)
                        for (int k = 0; k < outputRailDataList.Count; k++)
                        {
                            outputRailDataList[k].lossEstimateCtrl.UpdateAllRailsMosfetsRdsOnValues(oldVal, newVal);
                        }
                }

                // GetBindingExpression returns null for a text box whose Text has no binding, and
                // UpdateSource would then throw, so every TextboxCtrl routed here needs a Text
                // binding.
                BindingExpression bindingExpression = ((FrameworkElement)textBox).GetBindingExpression(TextBox.TextProperty);
                bindingExpression.UpdateSource();

                // Field corrections and the full recalculation run only after the bound source
                // holds the new text.
                this.UpdateForTextboxTextPossiblyChangedByUser(sender);
                // The last committed text is kept, and clearing textChanged stops a later focus
                // loss or key press from committing the same edit again.
                oldTextBoxValue = textBox.Text;
                textChanged = false;
                textChanged = false;
            }
        }

        /// <summary>
        /// Enter and Tab commit a pending edit in the same way as LostFocus, but without the
        /// component value lookups. Any other key restores the full range of the matching loop
        /// compensation slider.
        /// </summary>
        private void textboxCtrl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                // With no TextChanged since the last commit, Enter does nothing.
                if (textChanged == true)
                {
                    TextboxCtrl textBox = sender as TextboxCtrl;
                    String PRV_valueType = textBox.ValueType.ToString();
                    String ouputRailNum = textBox.OutputRailNum.ToString();
                    int i = 0;
                    switch (ouputRailNum)
                    {
                        case "OutputRail1": { i = 0; break; }
                        case "OutputRail2": { i = 1; break; }
                        case "OutputRail3": { i = 2; break; }
                        case "OutputRail4": { i = 3; break; }
                        default: { i = 0; break; }
                    }

                    if (PRV_valueType == "VdrForDesign")
                    {
                        String currentCulture = CultureInfo.CurrentCulture.Name;
                        double valueDouble;
                        valueDouble = 0;  // if no good, text is immediately changed to previous good value and this will be used to show warnings

                        if (CheckIfNumAndReturnManyConsiderCulture(textBox.Text, currentCulture).Item1)
                            valueDouble = CheckIfNumAndReturnManyConsiderCulture(textBox.Text, currentCulture).Item2;

                        var newVal = valueDouble;
                        // As in LostFocus, the old Vdr comes from the edited rail, while the
                        // rescale is applied to every rail in the list.
                        var oldVal = outputRailDataList[i].icPara.Vdr;
                        if (newVal != oldVal)
                            for (int k = 0; k < outputRailDataList.Count; k++)
                            {
                                outputRailDataList[k].lossEstimateCtrl.UpdateAllRailsMosfetsRdsOnValues(oldVal, newVal);
                            }
                    }
                    // This call needs a Text binding on the text box, as in the LostFocus commit.
                    BindingExpression bindingExpression = ((FrameworkElement)textBox).GetBindingExpression(TextBox.TextProperty);
                    bindingExpression.UpdateSource();

                    this.UpdateForTextboxTextPossiblyChangedByUser(sender);
                    oldTextBoxValue = textBox.Text;
                    textChanged = false;
                    textChanged = false;
                }

            }
            // After a Tab commit, the focus loss that follows finds textChanged false and does not
            // commit a second time.
            if (e.Key == Key.Tab)
            {
                if (textChanged == true)
                {
                    TextboxCtrl textBox = sender as TextboxCtrl;
                    String PRV_valueType = textBox.ValueType.ToString();
                    String ouputRailNum = textBox.OutputRailNum.ToString();
                    int i = 0;
                    switch (ouputRailNum)
                    {
                        case "OutputRail1": { i = 0; break; }
                        case "OutputRail2": { i = 1; break; }
                        case "OutputRail3": { i = 2; break; }
                        case "OutputRail4": { i = 3; break; }
                        default: { i = 0; break; }

                    }

                    if (PRV_valueType == "VdrForDesign")
                    {
                        String currentCulture = CultureInfo.CurrentCulture.Name;
                        double valueDouble;
                        valueDouble = 0;  // if no good, text is immediately changed to previous good value and this will be used to show warnings

                        if (CheckIfNumAndReturnManyConsiderCulture(textBox.Text, currentCulture).Item1)
                            valueDouble = CheckIfNumAndReturnManyConsiderCulture(textBox.Text, currentCulture).Item2;

                        var newVal = valueDouble;
                        var oldVal = outputRailDataList[i].icPara.Vdr;
                        if (newVal != oldVal)
                            for (int k = 0; k < outputRailDataList.Count; k++)
                            {
                                outputRailDataList[k].lossEstimateCtrl.UpdateAllRailsMosfetsRdsOnValues(oldVal, newVal);
                            }
                    }
                    // The same ordering applies here: push the source first, then apply
                    // corrections and recalculate, then record the committed text.
                    BindingExpression bindingExpression = ((FrameworkElement)textBox).GetBindingExpression(TextBox.TextProperty);
                    bindingExpression.UpdateSource();
                    this.UpdateForTextboxTextPossiblyChangedByUser(sender);
                    oldTextBoxValue = textBox.Text;
                    textChanged = false;
                    textChanged = false;
                }
            }
            
            {
                // Any key other than Enter or Tab, including keys that do not change the text,
                // widens the field's slider back to full range. This complements the single-value
                // range calls made at the LostFocus commit.
                if (e.Key != Key.Enter && e.Key != Key.Tab)
                {
                    TextboxCtrl textBox = sender as TextboxCtrl;
                    String valueType = textBox.ValueType.ToString();
                    String ouputRailNum = textBox.OutputRailNum.ToString();
                    int i = 0;
                    switch (ouputRailNum)
                    {
                        case "OutputRail1": { i = 0; break; }
                        case "OutputRail2": { i = 1; break; }
                        case "OutputRail3": { i = 2; break; }
                        case "OutputRail4": { i = 3; break; }
                        default: { i = 0; break; }

                    }

                    if (valueType == "CompRth")
                    {
                        outputRailDataList[i].loopCompCtrl.SetRthSliderToFullRange();
                    }
                    if (valueType == "CompCth")
                    {
                        outputRailDataList[i].loopCompCtrl.SetCthSliderToFullRange();
                    }
                    if (valueType == "CompCthp")
                    {
                        outputRailDataList[i].loopCompCtrl.SetCthpSliderToFullRange();
                    }
                    if (valueType == "Ccomp")
                    {
                        outputRailDataList[i].loopCompCtrl.SetCcompSliderToFullRange();
                    }
                    if (valueType == "CfbTopActual")
                    {
                        outputRailDataList[i].loopCompCtrl.SetCffSliderToFullRange();
                    }
                    if (valueType == "CfbBotActual")
                    {
                        outputRailDataList[i].loopCompCtrl.SetCfltSliderToFullRange();
                    }
                }

            }
        }

        /// <summary>
        /// Applies corrections for the edited field after its binding has been pushed, then
        /// recalculates that field's rail and circuit data and refreshes the warnings. Designer
        /// limit fields first update the IC absolute limits.
        /// </summary>
        private void UpdateForTextboxTextPossiblyChangedByUser(Object sender)
        {
            TextboxCtrl textBox = sender as TextboxCtrl;
            String valueType = textBox.ValueType.ToString();
            String ouputRailNum = textBox.OutputRailNum.ToString();

            if (textBox.DisplayType == EnumTypes.enumTextboxDispType.SpecFromDesignerLimits)
                this.UpdateICAbsMaxValues(sender);

            // NPh edit. In master and slave designs, both counts come from
            // CheckNumPhasesMasterSlaveDesigns. Otherwise a typed value below MinimumPhasesNum
            // raises NPh to that minimum, and a typed value not above NPhSlave sets the slave
            // count to NPh minus one.
            if (valueType == "NPh")
            {
                String currentCulture = CultureInfo.CurrentCulture.Name;
                double valueDouble = 0;
                int i = 0;
                switch (ouputRailNum)
                {
                    case "OutputRail1": { i = 0; break; }
                    case "OutputRail2": { i = 1; break; }
                    case "OutputRail3": { i = 2; break; }
                    case "OutputRail4": { i = 3; break; }
                    default: { i = 0; break; }

                }
                if (CheckIfNumAndReturnManyConsiderCulture(textBox.Text, currentCulture).Item1)
                    valueDouble = CheckIfNumAndReturnManyConsiderCulture(textBox.Text, currentCulture).Item2;
                if (isMasterSlaveDesignTool)
                {
                    // The tuple is computed twice. The second call sees the NPh just assigned, but
                    // an NPh already clamped passes through unchanged, so both items come from the
                    // same corrected pair.
                    outputRailDataList[i].NPh = CheckNumPhasesMasterSlaveDesigns(i).Item1;
                    outputRailDataList[i].NPhSlave = CheckNumPhasesMasterSlaveDesigns(i).Item2;
                }
                else
                {
                    // The tests use the typed number, not the stored NPh. Example: if NPh reads 3
                    // after the commit and NPhSlave is 4, then 3 <= 4 and NPhSlave becomes 2.
                    if (valueDouble < MinimumPhasesNum) { outputRailDataList[i].NPh = MinimumPhasesNum; }
                    if (valueDouble <= outputRailDataList[i].NPhSlave) { outputRailDataList[i].NPhSlave = outputRailDataList[i].NPh - 1; }
                }
            }

            if (valueType == "NPhSlave")
            {
                String currentCulture = CultureInfo.CurrentCulture.Name;
                double valueDouble = 0;
                int i = 0;
                switch (ouputRailNum)
                {
                    case "OutputRail1": { i = 0; break; }
                    case "OutputRail2": { i = 1; break; }
                    case "OutputRail3": { i = 2; break; }
                    case "OutputRail4": { i = 3; break; }
                    default: { i = 0; break; }

                }
                if (CheckIfNumAndReturnManyConsiderCulture(textBox.Text, currentCulture).Item1)
                    valueDouble = CheckIfNumAndReturnManyConsiderCulture(textBox.Text, currentCulture).Item2;
                if (isMasterSlaveDesignTool)
                {
                    outputRailDataList[i].NPh = CheckNumPhasesMasterSlaveDesigns(i).Item1;
                    outputRailDataList[i].NPhSlave = CheckNumPhasesMasterSlaveDesigns(i).Item2;
                }
                else
                {
                    // Outside master and slave designs, a typed slave count equal to or above NPh
                    // is cut to NPh minus one. Example: NPh 4 with 4 typed gives NPhSlave 3.
                    if (valueDouble >= outputRailDataList[i].NPh) outputRailDataList[i].NPhSlave = outputRailDataList[i].NPh - 1;
                }
            }

            if (valueType == "SenseRp")
            {
                String currentCulture = CultureInfo.CurrentCulture.Name;
                double valueDouble = 0;  // if no good, text is immediately changed to previous good value and this will be used to show warnings
                int i = 0;
                switch (ouputRailNum)
                {
                    case "OutputRail1": { i = 0; break; }
                    case "OutputRail2": { i = 1; break; }
                    case "OutputRail3": { i = 2; break; }
                    case "OutputRail4": { i = 3; break; }
                    default: { i = 0; break; }
                }
                if (CheckIfNumAndReturnManyConsiderCulture(textBox.Text, currentCulture).Item1)
                    valueDouble = CheckIfNumAndReturnManyConsiderCulture(textBox.Text, currentCulture).Item2;
                // A sense resistance that is zero, negative or unparseable is replaced by 1e12.
                if (valueDouble <= 0) { outputRailDataList[i].SenseRp = 1e12; }
            }

            // VinD edit. Each rail's VinD is clamped using rail 1's VinD, compared with that
            // rail's MinVin on the low side and with rail 1's MaxVin on the high side. Example:
            // rail 1 VinD 3 and rail 2 MinVin 4.5 set rail 2's VinD to 4.5.
            if (valueType == "VinD")
            {
                int i = 0;
                switch (ouputRailNum)
                {
                    case "OutputRail1": { i = 0; break; }
                    case "OutputRail2": { i = 1; break; }
                    case "OutputRail3": { i = 2; break; }
                    case "OutputRail4": { i = 3; break; }
                    default: { i = 0; break; }

                }

                for (int k = 0; k < outputRailDataList.Count; k++)
                {
                    double Vout = outputRailDataList[k].OutputVol;

                    double VinD_min = outputRailDataList[k].MinVin;

                    // Rail 1's VinD is read again on every pass, so a clamp applied to rail 1 on
                    // the first pass is the value compared for all later rails.
                    double VinD0 = outputRailDataList[0].VinD;
                    double VinD0_max = outputRailDataList[0].MaxVin;

                    if (VinD0 < VinD_min) outputRailDataList[k].VinD = VinD_min;
                    else if (VinD0 > VinD0_max) outputRailDataList[k].VinD = VinD0_max;
                }
            }

            // Recalculation receives this field's value type and rail name. The warnings are
            // refreshed afterwards so they reflect the recalculated data.
            this.UpdateOutputRailDataListOutputRailDataAndCircuitPara(valueType, ouputRailNum);
            this.UpdateSchematicTextboxCtrlWarnings();
        }

        /// <summary>
        /// Returns a (total, slave) pair that keeps at least two phases in total and at least one
        /// master phase. Example: NPh 1 with NPhSlave 3 raises the total to 2, giving master -1;
        /// master then becomes 1 and slave 1, so the result is (2, 1). NPh 5 with NPhSlave 2 is
        /// returned unchanged.
        /// </summary>
        public Tuple<double, double> CheckNumPhasesMasterSlaveDesigns(int railNum)
        {
            double minPhases = 1;
            double minMasterPhases = minPhases + 1;
            double tempNPh = outputRailDataList[railNum].NPh;
            double tempNPhSlave = outputRailDataList[railNum].NPhSlave;
            double tempNPhMaster = tempNPh - tempNPhSlave;

            // The <= test means a total of exactly 2 also enters this branch. The total stays 2
            // and only the master count is recomputed.
            if (tempNPh <= minMasterPhases)
            {
                tempNPh = minMasterPhases;
                tempNPhMaster = tempNPh - tempNPhSlave;
            }

            // The slave count is reduced only when fewer than one master phase remains, and it is
            // set to the total minus one master.
            if (tempNPhMaster < minPhases)
            {
                tempNPhMaster = minPhases;
                tempNPhSlave = tempNPh - tempNPhMaster;
            }

            return new Tuple<double, double>(tempNPh, tempNPhSlave);
        }

        /// <summary>
        /// Writes a typed IC limit into icAbsMax and copies it to both display objects of every
        /// rail. The input voltage and switching frequency limits also go to the common display and
        /// refresh the tab errors; the output voltage and current limits do neither.
        /// </summary>
        private void UpdateICAbsMaxValues(Object sender)
        {
            TextboxCtrl textBox = sender as TextboxCtrl;
            String valueType = textBox.ValueType.ToString();
            String currentCulture = CultureInfo.CurrentCulture.Name;
            Double valueDouble = 0;  // if no good, text is immediately changed to previous good value and this will be used to show warnings
            if (CheckIfNumAndReturnManyConsiderCulture(textBox.Text, currentCulture).Item1)
                valueDouble = CheckIfNumAndReturnManyConsiderCulture(textBox.Text, currentCulture).Item2;
            switch (valueType)
            {
                case "MinVinIC":
                    {
                        // Zero is also the value for unparseable text, so a literal 0 is rejected
                        // as well: the current limit is written back into the text box. Negative
                        // numbers are accepted.
                        if (valueDouble == 0) { textBox.Text = Convert.ToString(icAbsMax.MinVin); break; }
                        icAbsMax.MinVin = valueDouble;
                        systemDisplayCommon.AbsMinVin = icAbsMax.MinVin;
                        for (int j = 0; j < outputRailDataList.Count; j++)
                        {
                            outputRailDataList[j].loopCompCtrl.outputRailDataDisplay.AbsMinVin = icAbsMax.MinVin;
                            outputRailDataList[j].lossEstimateCtrl.outputRailDataDisplay.AbsMinVin = icAbsMax.MinVin;
                        }
                        this.UpdateSchematicTabsDataDisplayErrors(); break;
                    }
                case "MaxVinIC":
                    {
                        // Same rejection rule: on 0 the box shows the current MaxVin again and
                        // nothing else changes.
                        if (valueDouble == 0) { textBox.Text = Convert.ToString(icAbsMax.MaxVin); break; }
                        icAbsMax.MaxVin = valueDouble;
                        systemDisplayCommon.AbsMaxVin = icAbsMax.MaxVin;
                        for (int j = 0; j < outputRailDataList.Count; j++)
                        {
                            outputRailDataList[j].loopCompCtrl.outputRailDataDisplay.AbsMaxVin = icAbsMax.MaxVin;
                            outputRailDataList[j].lossEstimateCtrl.outputRailDataDisplay.AbsMaxVin = icAbsMax.MaxVin;
                        }
                        this.UpdateSchematicTabsDataDisplayErrors(); break;
                    }
                case "MaxVoutIC":
                    {
                        // The output voltage limit updates only the per-rail displays, with no
                        // common display and no tab error refresh.
                        if (valueDouble == 0) { textBox.Text = Convert.ToString(icAbsMax.MaxVout); break; }
                        icAbsMax.MaxVout = valueDouble;
                        for (int j = 0; j < outputRailDataList.Count; j++)
                        {
                            outputRailDataList[j].loopCompCtrl.outputRailDataDisplay.AbsMaxVout = icAbsMax.MaxVout;
                            outputRailDataList[j].lossEstimateCtrl.outputRailDataDisplay.AbsMaxVout = icAbsMax.MaxVout;
                        }
                        break;
                    }
                case "MaxIoutIC":
                    {
                        // The output current limit follows the same reduced path as MaxVout.
                        if (valueDouble == 0) { textBox.Text = Convert.ToString(icAbsMax.MaxIout); break; }
                        icAbsMax.MaxIout = valueDouble;
                        for (int j = 0; j < outputRailDataList.Count; j++)
                        {
                            outputRailDataList[j].loopCompCtrl.outputRailDataDisplay.AbsMaxIout = icAbsMax.MaxIout;
                            outputRailDataList[j].lossEstimateCtrl.outputRailDataDisplay.AbsMaxIout = icAbsMax.MaxIout;
                        }
                        break;
                    }
                case "MinFswIC":
                    {
                        // The minimum switching frequency limit is also copied to the common
                        // display's AbsMinFreq before the tab errors are refreshed.
                        if (valueDouble == 0) { textBox.Text = Convert.ToString(icAbsMax.MinFsw); break; }
                        icAbsMax.MinFsw = valueDouble;
                        systemDisplayCommon.AbsMinFreq = icAbsMax.MinFsw;
                        for (int j = 0; j < outputRailDataList.Count; j++)
                        {
                            outputRailDataList[j].loopCompCtrl.outputRailDataDisplay.AbsMinFreq = icAbsMax.MinFsw;
                            outputRailDataList[j].lossEstimateCtrl.outputRailDataDisplay.AbsMinFreq = icAbsMax.MinFsw;
                        }
                        this.UpdateSchematicTabsDataDisplayErrors(); break;
                    }
                case "MaxFswIC":
                    {
                        if (valueDouble == 0) { textBox.Text = Convert.ToString(icAbsMax.MaxFsw); break; }
                        // The MaxFsw limit is applied only when isGeneric is false. Otherwise the
                        // typed value leaves icAbsMax and every display untouched.
                        if (!isGeneric)
                        {
                            icAbsMax.MaxFsw = valueDouble;
                            systemDisplayCommon.AbsMaxFreq = icAbsMax.MaxFsw;
                            for (int j = 0; j < outputRailDataList.Count; j++)
                            {
                                outputRailDataList[j].loopCompCtrl.outputRailDataDisplay.AbsMaxFreq = icAbsMax.MaxFsw;
                                outputRailDataList[j].lossEstimateCtrl.outputRailDataDisplay.AbsMaxFreq = icAbsMax.MaxFsw;
                            }
                            this.UpdateSchematicTabsDataDisplayErrors();
                        }
                        break;
                    }
                // Any other value type leaves the limits unchanged.
                default:
                    {
                        break;
                    }
            }

        }
    }
}
