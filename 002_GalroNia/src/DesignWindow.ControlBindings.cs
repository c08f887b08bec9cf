/*
 * Connects the design canvas's custom controls to the window's data and sets how they show. Text
 * boxes and combo boxes get two-way bindings to per-rail data, to the rail's circuitPara or icPara
 * objects, or to icAbsMax. The source property and converter come from a shared BindingList table,
 * matched on each control's value type. Labels, images and text boxes get their Visibility bound
 * to visibility properties on the window itself, chosen by group type or name and, for some, by
 * whether both ultra-low sensing modes are available. A numeric sensing configuration (0, 1 or 2)
 * sets button captions and steps to a next value on toggle, and voltage-mode rails with all-zero
 * targets are seeded from suggested values.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace GalroNia
{
    /// <summary>
    /// Interaction logic for DesignWindow.xaml
    /// </summary>
    public partial class DesignWindow : Window
    {
        /// <summary>
        /// Sets the captions of the DCR-sub and Rsense show/hide buttons from the sensing
        /// configuration, and sets the sense-resistor library button's visibility. Both Text and
        /// Content are assigned in each case so the stored text and the shown content match.
        /// </summary>
        private void UpdateCurrentSensingConfigButtonText(double currentSensingConfigurationType)
            {
                // The non-short-circuit & evaluates both properties, and the result is true only
                // when both ultra-low DCR and ultra-low Rsense sensing are available.
                bool canDoBothUltraLowSensing = this.CanDoUltraLowDCRSensing & this.CanDoUltraLowRsenseSensing;

            // Whole values print with no decimal separator, so 2.0 becomes "2" and hits case "2".
            // A value such as 1.5 prints "1.5" and falls to the default case.
            string currentSensingConfigurationTypeValue = currentSensingConfigurationType.ToString();

            // Only the entries of designCanvas.Children are visited, so buttons held inside
            // another container on the canvas are not reached.
            foreach (var item in designCanvas.Children)
                {
                    // The exact type comparison skips any class derived from ButtonCtrl.
                    if (item.GetType() == typeof(ButtonCtrl))
                    {
                        if (((ButtonCtrl)item).DisplayType == EnumTypes.enumButtonDispType.DCRSubSchHideShow || ((ButtonCtrl)item).DisplayType == EnumTypes.enumButtonDispType.RsenseSchHideShow)
                        {
                            switch (currentSensingConfigurationTypeValue)
                            {
                                // Configuration 0 shows TextOptSetup on both show/hide buttons.
                                case "0":
                                    ((ButtonCtrl)item).Text = ((ButtonCtrl)item).TextOptSetup;
                                    ((ButtonCtrl)item).Content = ((ButtonCtrl)item).TextOptSetup;
                                    break;

                                // Configuration 1 ends up with TextDefaultSetup whichever way
                                // canDoBothUltraLowSensing points.
                                case "1":
                                    if (canDoBothUltraLowSensing)
                                    {
                                        ((ButtonCtrl)item).Text = ((ButtonCtrl)item).TextDefaultSetup;
                                        ((ButtonCtrl)item).Content = ((ButtonCtrl)item).TextDefaultSetup;
                                    }
                                    else
                                    {
                                        ((ButtonCtrl)item).Text = ((ButtonCtrl)item).TextDefaultSetup;
                                        ((ButtonCtrl)item).Content = ((ButtonCtrl)item).TextDefaultSetup;
                                    }
                                    break;


                                // Configuration 2 shows TextOptSetup only when both ultra-low
                                // modes are available, otherwise TextDefaultSetup.
                                case "2":
                                    if (canDoBothUltraLowSensing)
                                    {
                                        ((ButtonCtrl)item).Text = ((ButtonCtrl)item).TextOptSetup;
                                        ((ButtonCtrl)item).Content = ((ButtonCtrl)item).TextOptSetup;
                                    }
                                    else
                                    {
                                        ((ButtonCtrl)item).Text = ((ButtonCtrl)item).TextDefaultSetup;
                                        ((ButtonCtrl)item).Content = ((ButtonCtrl)item).TextDefaultSetup;
                                    }
                                    break;

                                // Any other value, negative or fractional, is captioned like
                                // configuration 0.
                                default:
                                    ((ButtonCtrl)item).Text = ((ButtonCtrl)item).TextOptSetup;
                                    ((ButtonCtrl)item).Content = ((ButtonCtrl)item).TextOptSetup;
                                    break;
                            }
                        }
                        // This check runs for every ButtonCtrl, outside the display-type test
                        // above. It copies OptionSchVisibility's current value rather than binding
                        // to it, so the button follows later changes only when this method runs
                        // again.
                        if (((ButtonCtrl)item).DisplayType == EnumTypes.enumButtonDispType.OpenSenseResistorLibrary) {
                            ((ButtonCtrl)item).Visibility = OptionSchVisibility;
                        }

                                

                    }
                }
            }

        /// <summary>
        /// Returns the next sensing configuration (0, 1 or 2) when the user toggles. Only the
        /// canDoUltraLowDCRSensing parameter picks the branch, while canDoBothUltraLowSensing reads
        /// the class properties. A caller passing values that differ from those properties can get
        /// mixed results.
        /// </summary>
        private double GetToggledCurrentSensingConfigurationTypeValue(double currentSensingConfigurationType, bool canDoUltraLowDCRSensing, bool canDoUltraLowRsenseSensing)
        {
            // The & combination is computed from the class properties, not from the two
            // parameters.
            bool canDoBothUltraLowSensing = this.CanDoUltraLowDCRSensing & this.CanDoUltraLowRsenseSensing;

            // Starting from the input means a branch that assigns nothing returns the
            // configuration unchanged. For example, 2 with canDoUltraLowDCRSensing false stays 2.
            double toggleCurrentSensingConfigType = currentSensingConfigurationType;
            var currentSensingConfigurationTypeString = currentSensingConfigurationType.ToString();
            switch (currentSensingConfigurationTypeString)
            {
                // From 0 the next value is 2 when ultra-low DCR is allowed, otherwise 1.
                case "0":
                    if (canDoUltraLowDCRSensing)
                    {
                        toggleCurrentSensingConfigType = 2;
                    }
                    else
                    {
                        toggleCurrentSensingConfigType = 1;
                    }
                    break;

                // From 1 the next value is 2 whenever ultra-low DCR is allowed, else 0. Without
                // ultra-low DCR, toggling alternates 0 and 1.
                case "1":
                    if (canDoUltraLowDCRSensing)
                    {
                        if (canDoBothUltraLowSensing)
                        {
                            toggleCurrentSensingConfigType = 2;
                        }
                        else
                        {
                            toggleCurrentSensingConfigType = 2;
                        }
                    }
                    else
                    {
                        toggleCurrentSensingConfigType = 0;
                    }
                    break;


                // From 2 the next value is 1 when both modes are available and 0 when only DCR is.
                // With both available the sequence is 0, 2, 1, 2, 1; with DCR only it is 0, 2, 0,
                // 2.
                case "2":
                    if (canDoUltraLowDCRSensing)
                    {
                        if (canDoBothUltraLowSensing)
                        {
                            toggleCurrentSensingConfigType = 1;
                        }
                        else
                        {
                            toggleCurrentSensingConfigType = 0;
                        }
                    } 
                    break;

                // Values other than "0", "1" and "2" are stepped exactly as 0 would be.
                default:
                    if (canDoUltraLowDCRSensing)
                    {
                        toggleCurrentSensingConfigType = 2;
                    }
                    else
                    {
                        toggleCurrentSensingConfigType = 1;
                    }
                    
                    break;
            }

            return toggleCurrentSensingConfigType;
        }


        /// <summary>
        /// Truncates toward zero to a multiple of place, not to the nearest one. For example, place
        /// 10 and number 127 gives 12.7, then 12, then 120, and -127 gives -120. place must be
        /// non-zero: dividing by zero yields an infinity or NaN whose conversion to int has no
        /// defined value.
        /// </summary>
        public int RoundToNearest(int place, double number)
        {
            return (int)(number / place) * place;
        }

        /// <summary>
        /// Seeds a voltage-mode rail's Z1, Z2, P1, P2 and CompensatorGain from circuitPara's
        /// suggested values, but only for rails whose five targets are all exactly zero. Rails the
        /// user has set are left alone. voltageModeTargetValuesInitialized is checked only before
        /// the loop, so every all-zero rail is seeded in the same call. If no rail qualifies, the
        /// flag stays false and the next call checks again.
        /// </summary>
        private void InitializeVoltageModeTargetPolesAndZeroes()
        {
            //Initialize the target poles and zeroes if they are all zero (which is the typical case when opening the GUI for the first time)
            if (!voltageModeTargetValuesInitialized)
            {
                // Exact, case-sensitive string comparison; any other ControlType seeds nothing.
                if (ControlType == "VoltageMode")
                {
                    //let's initialize the target poles and zeroes for all the output rails
                    for (int i = 0; i < outputRailDataList.Count(); i++)
                    {
                        // One non-zero target, gain included, is enough to keep the rail's
                        // existing values.
                        if (outputRailDataList[i].Z1 == 0 && outputRailDataList[i].Z2 == 0 && outputRailDataList[i].P1 == 0 && outputRailDataList[i].P2 == 0 && outputRailDataList[i].CompensatorGain == 0)
                        {
                            //take out the suggested values
                            double ZeroLow = outputRailDataList[i].circuitPara.Z1Suggest;
                            //Round to a multiple of 10 for the target Zero Low
                            double Target_ZeroLow_RoundToNearest10 = RoundToNearest(10, Math.Round(ZeroLow, 0));
                            //-----------------------------------------
                            //take out the suggested values
                            double ZeroHigh = outputRailDataList[i].circuitPara.Z2Suggest;
                            //Round to a multiple of 10 for the target Zero High
                            double Target_ZeroHigh_RoundToNearest10 = RoundToNearest(10, Math.Round(ZeroHigh, 0));
                            //-----------------------------------------
                            //take out the suggested values
                            double PoleLeft = outputRailDataList[i].circuitPara.P1Suggest;
                            //Round to a multiple of 10 for the target Pole Left
                            double Target_PoleLeft_RoundToNearest10 = RoundToNearest(10, Math.Round(PoleLeft, 0));
                            //-----------------------------------------
                            //take out the suggested values
                            double PoleRight = outputRailDataList[i].circuitPara.P2Suggest;
                            //Round to a multiple of 10 for the target Pole Right
                            double Target_PoleRight_RoundToNearest10 = RoundToNearest(10, Math.Round(PoleRight, 0));
                            //-----------------------------------------
                            //let's finally put these values back to output rails Z1, Z2, P1, and P2
                            outputRailDataList[i].Z1 = Target_ZeroLow_RoundToNearest10;
                            // Each target goes through Math.Round, which rounds halves to even by
                            // default, then through RoundToNearest. For example, a suggested
                            // 1234.6 becomes 1235, then 123.5 is truncated to 123, giving 1230.
                            outputRailDataList[i].Z2 = Target_ZeroHigh_RoundToNearest10;
                            outputRailDataList[i].P1 = Target_PoleLeft_RoundToNearest10;
                            outputRailDataList[i].P2 = Target_PoleRight_RoundToNearest10;
                            // The gain is not snapped to tens but kept to one decimal. For
                            // example, 12.34 gives 12.3, and 12.25 gives 12.2 under
                            // round-half-to-even.
                            outputRailDataList[i].CompensatorGain = Math.Round(outputRailDataList[i].circuitPara.CompensatorGainSuggest, 1);

                            // Set only once a rail has been seeded, so the whole block is skipped
                            // on later calls.
                            voltageModeTargetValuesInitialized = true;
                        }
                        
                    }
                    
                }
            }
            
        }

        /// <summary>
        /// Binds each TextboxCtrl's Text two-way, updating on every change, to the property named
        /// by each BindingList entry whose TextboxValueType matches. The binding source is picked
        /// by DisplayType. If several entries match, each SetBinding replaces the last, so the last
        /// match wins. Afterwards every text box, matched or not, gets its visibility binding.
        /// openedFromUserSavedFile decides whether empty bound text is replaced by the text shown
        /// before binding.
        /// </summary>
        private void BindingTextboxCtrl(bool openedFromUserSavedFile)
        {
            // A fresh table is built on each call; entries are read only through Entries.
            BindingList BindingList = new BindingList();

            foreach (var item in designCanvas.Children)
            {
                if (item.GetType() == typeof(TextboxCtrl))
                {
                    var textboxValueType = ((TextboxCtrl)item).ValueType;
                    for (int i = 0; i < BindingList.Entries.Count(); i++)
                    {
                        if (BindingList.Entries[i].TextboxValueType == textboxValueType)
                        {
                            // Saved first because binding replaces Text with the converted source
                            // value, which can be empty; the restore step below needs the old
                            // text.
                            string textBeforeBinding = ((TextboxCtrl)item).Text;
                            Binding myBind;
                            myBind = new Binding(BindingList.Entries[i].BindingToPropertyName);

                            // The control's OutputRailNum cast to int minus one indexes
                            // outputRailDataList, so an enum value of 1 maps to the first rail.
                            // The value must stay within the list's bounds. SpecFromUser,
                            // SpecFromUserReadOnly and SpecFromUserForDesign bind to the rail
                            // object itself, and ResultFromCalc binds to its circuitPara. A
                            // DisplayType not handled here leaves Source unset, so WPF resolves
                            // the path against the control's DataContext.
                            if (((TextboxCtrl)item).DisplayType == EnumTypes.enumTextboxDispType.SpecFromUser)
                                myBind.Source = outputRailDataList[(int)((TextboxCtrl)item).OutputRailNum - 1];
                            else if (((TextboxCtrl)item).DisplayType == EnumTypes.enumTextboxDispType.SpecFromUserReadOnly)
                                myBind.Source = outputRailDataList[(int)((TextboxCtrl)item).OutputRailNum - 1];
                            else if (((TextboxCtrl)item).DisplayType == EnumTypes.enumTextboxDispType.ResultFromCalc)
                                myBind.Source = outputRailDataList[(int)((TextboxCtrl)item).OutputRailNum - 1].circuitPara;
                            else if (((TextboxCtrl)item).DisplayType == EnumTypes.enumTextboxDispType.SpecFromDesigner)
                            {
                                myBind.Source = outputRailDataList[(int)((TextboxCtrl)item).OutputRailNum - 1].icPara;
                                
                                // Called after the source is chosen but before SetBinding, and
                                // only here, not in ChangeTextBoxBindingsUpdateTrigger.
                                UpdateIcParameterValues((TextboxCtrl)item);
                            }       
                            else if (((TextboxCtrl)item).DisplayType == EnumTypes.enumTextboxDispType.SpecFromDesignerLimits)
                            {
                                // icAbsMax is a single object shared by all rails, so the
                                // control's OutputRailNum plays no part for limit boxes.
                                myBind.Source = icAbsMax;

                                UpdateICAbsMaxValues((TextboxCtrl)item);
                            }
                            else if (((TextboxCtrl)item).DisplayType == EnumTypes.enumTextboxDispType.SpecFromUserForDesign)
                                myBind.Source = outputRailDataList[(int)((TextboxCtrl)item).OutputRailNum - 1];

                            // Each entry supplies the converter between the source value and the
                            // text. With TwoWay and PropertyChanged, every keystroke is converted
                            // and written to the source.
                            myBind.Converter = BindingList.Entries[i].BindingConverter;
                            myBind.Mode = BindingMode.TwoWay;
                            myBind.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                            ((TextboxCtrl)item).SetBinding(TextBox.TextProperty, myBind);

                            // Only for a fresh design: if the bound value came out empty, the
                            // earlier text is put back. Through the two-way binding this also
                            // writes it to the source. When loading a saved file, an empty bound
                            // value stays empty.
                            if (openedFromUserSavedFile == false)
                            {
                                if (((TextboxCtrl)item).Text == "")
                                    ((TextboxCtrl)item).Text = textBeforeBinding;
                            }
                        }
                    }
                    // Now tie the visibility to the appropriate property
                    BindSetupOptionsTextboxesVisibility((UIElement)item);
                }
            }
        }

        /// <summary>
        /// Rebuilds the same text-box bindings as BindingTextboxCtrl, but with LostFocus, so the
        /// source is written only when a box loses focus. Unlike BindingTextboxCtrl, it removes the
        /// old binding first, skips UpdateIcParameterValues and always restores empty text.
        /// Visibility bindings are also reapplied for every text box.
        /// </summary>
        public void ChangeTextBoxBindingsUpdateTrigger()
        {
            BindingList BindingList = new BindingList();

            foreach (var item in designCanvas.Children)
            {
                if (item.GetType() == typeof(TextboxCtrl))
                {
                    var textboxValueType = ((TextboxCtrl)item).ValueType;
                    for (int i = 0; i < BindingList.Entries.Count(); i++)
                    {
                        if (BindingList.Entries[i].TextboxValueType == textboxValueType)
                        {
                            // Captured before ClearBinding, so it holds the text the old binding
                            // was showing.
                            string textBeforeBinding = ((TextboxCtrl)item).Text;
                            Binding myBind;
                            myBind = new Binding(BindingList.Entries[i].BindingToPropertyName);

                            // After ClearBinding, Text falls back to its local or default value
                            // until the new binding is set.
                            BindingOperations.ClearBinding(((TextboxCtrl)item), TextBox.TextProperty);

                            if (((TextboxCtrl)item).DisplayType == EnumTypes.enumTextboxDispType.SpecFromUser)
                                myBind.Source = outputRailDataList[(int)((TextboxCtrl)item).OutputRailNum - 1];
                            else if (((TextboxCtrl)item).DisplayType == EnumTypes.enumTextboxDispType.SpecFromUserReadOnly)
                                myBind.Source = outputRailDataList[(int)((TextboxCtrl)item).OutputRailNum - 1];
                            else if (((TextboxCtrl)item).DisplayType == EnumTypes.enumTextboxDispType.ResultFromCalc)
                                myBind.Source = outputRailDataList[(int)((TextboxCtrl)item).OutputRailNum - 1].circuitPara;
                            else if (((TextboxCtrl)item).DisplayType == EnumTypes.enumTextboxDispType.SpecFromDesigner)
                            {
                                myBind.Source = outputRailDataList[(int)((TextboxCtrl)item).OutputRailNum - 1].icPara;
                               
                            }
                            else if (((TextboxCtrl)item).DisplayType == EnumTypes.enumTextboxDispType.SpecFromDesignerLimits)
                            {
                                myBind.Source = icAbsMax;

                                // Limit boxes are still refreshed here, while SpecFromDesigner
                                // boxes are not.
                                UpdateICAbsMaxValues((TextboxCtrl)item);
                            }
                            else if (((TextboxCtrl)item).DisplayType == EnumTypes.enumTextboxDispType.SpecFromUserForDesign)
                            {
                                myBind.Source = outputRailDataList[(int)((TextboxCtrl)item).OutputRailNum - 1];
                            }


                            myBind.Converter = BindingList.Entries[i].BindingConverter;
                            myBind.Mode = BindingMode.TwoWay;
                            // With LostFocus, typing no longer updates the source, and dependent
                            // values change only after the box loses focus.
                            myBind.UpdateSourceTrigger = UpdateSourceTrigger.LostFocus;
                            ((TextboxCtrl)item).SetBinding(TextBox.TextProperty, myBind);

                            // Unconditional here, since this method has no saved-file flag.
                            if (((TextboxCtrl)item).Text == "")
                                ((TextboxCtrl)item).Text = textBeforeBinding;
                        }
                    }
                    // Now tie the visibility to the appropriate property
                    BindSetupOptionsTextboxesVisibility((UIElement)item);
                }
            }
        }


        /// <summary>
        /// Binds a text box's Visibility to a visibility property on this window, chosen by its
        /// GroupType. Callers pass only TextboxCtrl items; the casts before the type check throw
        /// InvalidCastException for anything else. Groups not listed get no visibility binding and
        /// keep what they had.
        /// </summary>
        private void BindSetupOptionsTextboxesVisibility(UIElement uiElement)
        {
            bool canDoBothUltraLowSensing = this.CanDoUltraLowDCRSensing & this.CanDoUltraLowRsenseSensing;

            BindingList bindingList = new BindingList();
            var textboxValueType = ((TextboxCtrl)uiElement).ValueType;

            var outputRailNumVar = 0;
            // Turns the rail enum into a zero-based suffix for the per-rail property names, so
            // OutputRail3 becomes 2. An unlisted value maps to 0, the first rail's properties.
            switch (((TextboxCtrl)uiElement).OutputRailNum)
            {
                case EnumTypes.enumOutputRailNum.OutputRail1:
                    outputRailNumVar = 0;
                    break;
                case EnumTypes.enumOutputRailNum.OutputRail2:
                    outputRailNumVar = 1;
                    break;
                case EnumTypes.enumOutputRailNum.OutputRail3:
                    outputRailNumVar = 2;
                    break;
                case EnumTypes.enumOutputRailNum.OutputRail4:
                    outputRailNumVar = 3;
                    break;
                default:
                    outputRailNumVar = 0;
                    break;
            }


            if (uiElement.GetType() == typeof(TextboxCtrl))
            {
                

                //Sensing Option 0
                if (((TextboxCtrl)uiElement).GroupType.ToString() == "RsenseCurrentSensing")
                {
                        // GroupType is compared through ToString, so these strings must match the
                        // enum member names exactly. The path is resolved by name on this window
                        // at run time, so a misspelt property only fails as a binding error.
                        Binding bindingOption = new Binding("OptionSchVisibility");
                        bindingOption.Source = this;
                        bindingOption.Mode = BindingMode.TwoWay;
                        bindingOption.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                        ((TextboxCtrl)uiElement).SetBinding(UIElement.VisibilityProperty, bindingOption);
                }


                else if (((TextboxCtrl)uiElement).GroupType.ToString() == "DCRSubCurrentSensing")
                {
                    // The choice is made once, when binding: DCR-sub text boxes follow
                    // DCRSchVisibility when both ultra-low modes are available, else
                    // OptionSchVisibility. If the CanDo flags change later, this method must run
                    // again to switch.
                    if (canDoBothUltraLowSensing)
                    {
                        //Sensing Option 1
                        Binding bindingDefault = new Binding("DCRSchVisibility");
                        bindingDefault.Source = this;
                        bindingDefault.Mode = BindingMode.TwoWay;
                        bindingDefault.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                        ((TextboxCtrl)uiElement).SetBinding(UIElement.VisibilityProperty, bindingDefault);
                    }
                    else
                    {
                        //Sensing Option 0
                        Binding bindingOption = new Binding("OptionSchVisibility");
                        bindingOption.Source = this;
                        bindingOption.Mode = BindingMode.TwoWay;
                        bindingOption.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                        ((TextboxCtrl)uiElement).SetBinding(UIElement.VisibilityProperty, bindingOption);
                    }
                }

                //Sensing Option 1
                else if (((TextboxCtrl)uiElement).GroupType.ToString() == "DCRCurrentSensing")
                {
                        Binding bindingDefault = new Binding("DCRSchVisibility");
                        bindingDefault.Source = this;
                        bindingDefault.Mode = BindingMode.TwoWay;
                        bindingDefault.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                        ((TextboxCtrl)uiElement).SetBinding(UIElement.VisibilityProperty, bindingDefault);

                }

                else if (((TextboxCtrl)uiElement).GroupType.ToString() == "InterComp")
                {
                    // For example, rail index 2 binds to "InterCompVisibility2". The window needs
                    // one such property per rail index.
                    string propertyToBind = "InterCompVisibility" + outputRailNumVar.ToString();
                    Binding bindingSetup = new Binding(propertyToBind);
                    bindingSetup.Source = this;
                    bindingSetup.Mode = BindingMode.TwoWay;
                    bindingSetup.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    ((TextboxCtrl)uiElement).SetBinding(UIElement.VisibilityProperty, bindingSetup);
                }
                else if (((TextboxCtrl)uiElement).GroupType.ToString() == "ExterComp")
                {
                    // Same per-rail naming as above, for external compensation, such as
                    // "ExterCompVisibility0" for the first rail.
                    string propertyToBind = "ExterCompVisibility" + outputRailNumVar.ToString();
                    Binding bindingSetup = new Binding(propertyToBind);
                    bindingSetup.Source = this;
                    bindingSetup.Mode = BindingMode.TwoWay;
                    bindingSetup.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    ((TextboxCtrl)uiElement).SetBinding(UIElement.VisibilityProperty, bindingSetup);
                }
            }
        }

        /// <summary>
        /// Binds schematic images' Visibility by control Name, with the set of names depending on
        /// whether both ultra-low modes are available. An image whose name is not listed for the
        /// current case gets no binding.
        /// </summary>
        private void BindingImageCtrl()
        {
            bool canDoBothUltraLowSensing = this.CanDoUltraLowDCRSensing & this.CanDoUltraLowRsenseSensing;

            foreach (var item in designCanvas.Children)
            {
                if (item.GetType() == typeof(ImageCtrl))
                {
                    // Without both modes, RsenseSchematic and DCRSubSchematic follow
                    // OptionSchVisibility and DCRSchematic follows DCRSchVisibility.
                    if (canDoBothUltraLowSensing == false)
                    {
                        //Sensing Option 0, 1 
                        if (((ImageCtrl)item).Name == "RsenseSchematic" || ((ImageCtrl)item).Name == "DCRSubSchematic")
                        {
                            Binding bindingOption = new Binding("OptionSchVisibility");
                            bindingOption.Source = this;
                            bindingOption.Mode = BindingMode.TwoWay;
                            bindingOption.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                            ((ImageCtrl)item).SetBinding(UIElement.VisibilityProperty, bindingOption);
                        }
                       
                        else if (((ImageCtrl)item).Name == "DCRSchematic")
                        {
                            Binding bindingDefault = new Binding("DCRSchVisibility");
                            bindingDefault.Source = this;
                            bindingDefault.Mode = BindingMode.TwoWay;
                            bindingDefault.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                            ((ImageCtrl)item).SetBinding(UIElement.VisibilityProperty, bindingDefault);

                            
                        }
                    }
                    else
                    {
                        
                        //Sensing Option 0 
                        if (((ImageCtrl)item).Name == "RsenseSubSchematic")
                        {
                            // With both modes, only RsenseSubSchematic follows
                            // OptionSchVisibility, and RsenseSchematic and DCRSchematic are left
                            // untouched.
                            Binding bindingOption = new Binding("OptionSchVisibility");
                            bindingOption.Source = this;
                            bindingOption.Mode = BindingMode.TwoWay;
                            bindingOption.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                            ((ImageCtrl)item).SetBinding(UIElement.VisibilityProperty, bindingOption);
                        }

                        //Sensing Option 1, 2 
                        else if (((ImageCtrl)item).Name == "DCRSubSchematic")
                        {
                            // DCRSubSchematic follows DCRSchVisibility here, though it followed
                            // OptionSchVisibility in the other case.
                            Binding bindingDefault = new Binding("DCRSchVisibility");
                            bindingDefault.Source = this;
                            bindingDefault.Mode = BindingMode.TwoWay;
                            bindingDefault.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                            ((ImageCtrl)item).SetBinding(UIElement.VisibilityProperty, bindingDefault);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Applies to each LabelCtrl on the canvas the same group-to-property mapping that
        /// BindSetupOptionsTextboxesVisibility gives text boxes, so labels and text boxes in one
        /// group show and hide together.
        /// </summary>
        private void BindingLabelCtrl()
        {
            bool canDoBothUltraLowSensing = this.CanDoUltraLowDCRSensing & this.CanDoUltraLowRsenseSensing;

            foreach (var item in designCanvas.Children)
            {
                if (item.GetType() == typeof(LabelCtrl))
                {
                    // Same zero-based mapping as for text boxes; unknown values fall back to rail
                    // 0.
                    var outputRailNumVar = 0;
                    switch (((LabelCtrl)item).OutputRailNum)
                    {
                        case EnumTypes.enumOutputRailNum.OutputRail1:
                            outputRailNumVar = 0;
                            break;
                        case EnumTypes.enumOutputRailNum.OutputRail2:
                            outputRailNumVar = 1;
                            break;
                        case EnumTypes.enumOutputRailNum.OutputRail3:
                            outputRailNumVar = 2;
                            break;
                        case EnumTypes.enumOutputRailNum.OutputRail4:
                            outputRailNumVar = 3;
                            break;
                        default:
                            outputRailNumVar = 0;
                            break;
                    }

                    //Sensing Option 0
                    if (((LabelCtrl)item).GroupType.ToString() == "RsenseCurrentSensing")
                    {
                            Binding bindingDefault = new Binding("OptionSchVisibility");
                            bindingDefault.Source = this;
                            bindingDefault.Mode = BindingMode.TwoWay;
                            bindingDefault.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                            ((LabelCtrl)item).SetBinding(UIElement.VisibilityProperty, bindingDefault);
                    }


                    else if (((LabelCtrl)item).GroupType.ToString() == "DCRSubCurrentSensing")
                    {
                        // As for text boxes, the DCRSchVisibility-or-OptionSchVisibility choice is
                        // fixed at the moment of binding.
                        if (canDoBothUltraLowSensing)
                        {
                            //Sensing Option 1
                            Binding bindingDefault = new Binding("DCRSchVisibility");
                            bindingDefault.Source = this;
                            bindingDefault.Mode = BindingMode.TwoWay;
                            bindingDefault.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                            ((LabelCtrl)item).SetBinding(UIElement.VisibilityProperty, bindingDefault);
                        }
                        else
                        {
                            //Sensing Option 0
                            Binding bindingOption = new Binding("OptionSchVisibility");
                            bindingOption.Source = this;
                            bindingOption.Mode = BindingMode.TwoWay;
                            bindingOption.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                            ((LabelCtrl)item).SetBinding(UIElement.VisibilityProperty, bindingOption);
                        }
                    }

                    //Sensing Option 1
                    else if (((LabelCtrl)item).GroupType.ToString() == "DCRCurrentSensing")
                    {
                            Binding bindingDefault = new Binding("DCRSchVisibility");
                            bindingDefault.Source = this;
                            bindingDefault.Mode = BindingMode.TwoWay;
                            bindingDefault.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                            ((LabelCtrl)item).SetBinding(UIElement.VisibilityProperty, bindingDefault);

                    }
                    else if (((LabelCtrl)item).GroupType.ToString() == "InterComp")
                    {
                        // For example, a label on OutputRail2 binds to "InterCompVisibility1".
                        string propertyToBind = "InterCompVisibility" + outputRailNumVar.ToString();
                        Binding bindingSetup = new Binding(propertyToBind);
                        bindingSetup.Source = this;
                        bindingSetup.Mode = BindingMode.TwoWay;
                        bindingSetup.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                        ((LabelCtrl)item).SetBinding(UIElement.VisibilityProperty, bindingSetup);
                    }
                    else if (((LabelCtrl)item).GroupType.ToString() == "ExterComp")
                    {
                        string propertyToBind = "ExterCompVisibility" + outputRailNumVar.ToString();
                        Binding bindingSetup = new Binding(propertyToBind);
                        bindingSetup.Source = this;
                        bindingSetup.Mode = BindingMode.TwoWay;
                        bindingSetup.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                        ((LabelCtrl)item).SetBinding(UIElement.VisibilityProperty, bindingSetup);
                    }
                }
            }
        }

        /// <summary>
        /// Binds each ComboBoxCtrl's SelectedItem two-way to the rail property named by every
        /// matching BindingList entry. For the Ilim, Slope, Gm and Rth value types, it also fills
        /// the list from the rail's matching selection-list property. Combo boxes of other types
        /// keep the items they already hold.
        /// </summary>
        private void BindingComboBoxCtrl()
        {
            BindingList BindingList = new BindingList();

            foreach (var item in designCanvas.Children)
            {
                if (item.GetType() == typeof(ComboBoxCtrl))
                {
                    var comboBoxValueType = ((ComboBoxCtrl)item).ValueType;
                    for (int i = 0; i < BindingList.Entries.Count(); i++)
                    {
                        if (BindingList.Entries[i].ComboBoxValueType == comboBoxValueType)
                        {
                            Binding myBind;
                            myBind = new Binding(BindingList.Entries[i].BindingToPropertyName);
                            // Unlike text boxes, every combo box binds to the rail object itself,
                            // indexed by its OutputRailNum minus one.
                            myBind.Source = outputRailDataList[(int)((ComboBoxCtrl)item).OutputRailNum - 1];
                            myBind.Converter = BindingList.Entries[i].BindingConverter;
                            myBind.Mode = BindingMode.TwoWay;
                            myBind.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                            ((ComboBoxCtrl)item).SetBinding(ComboBox.SelectedItemProperty, myBind);

                            // Items is cleared before ItemsSource is set because WPF throws
                            // InvalidOperationException when ItemsSource is assigned while Items
                            // still holds entries.
                            if (comboBoxValueType == EnumTypes.enumComboBoxValueType.Ilim)
                            {
                                Binding myBinding;
                                myBinding = new Binding("VsenseMaxSelectionList");
                                myBinding.Source = outputRailDataList[(int)((ComboBoxCtrl)item).OutputRailNum - 1];
                                myBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                                ((ComboBoxCtrl)item).Items.Clear();
                                ((ComboBoxCtrl)item).SetBinding(ItemsControl.ItemsSourceProperty, myBinding);
                            }
                            else if (comboBoxValueType == EnumTypes.enumComboBoxValueType.Slope)
                            {
                                // Slope choices come from the rail's SlopeSelectionList, so each
                                // rail can offer its own list.
                                Binding myBinding;
                                myBinding = new Binding("SlopeSelectionList");
                                myBinding.Source = outputRailDataList[(int)((ComboBoxCtrl)item).OutputRailNum - 1];
                                myBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                                ((ComboBoxCtrl)item).Items.Clear();
                                ((ComboBoxCtrl)item).SetBinding(ItemsControl.ItemsSourceProperty, myBinding);
                            }
                            else if (comboBoxValueType == EnumTypes.enumComboBoxValueType.Gm)
                            {
                                // Gm choices come from the rail's GmSelectionList.
                                Binding myBinding;
                                myBinding = new Binding("GmSelectionList");
                                myBinding.Source = outputRailDataList[(int)((ComboBoxCtrl)item).OutputRailNum - 1];
                                myBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                                ((ComboBoxCtrl)item).Items.Clear();
                                ((ComboBoxCtrl)item).SetBinding(ItemsControl.ItemsSourceProperty, myBinding);
                            }
                            else if (comboBoxValueType == EnumTypes.enumComboBoxValueType.Rth)
                            {
                                Binding myBinding;
                                myBinding = new Binding("RthSelectionList");
                                myBinding.Source = outputRailDataList[(int)((ComboBoxCtrl)item).OutputRailNum - 1];
                                myBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                                ((ComboBoxCtrl)item).Items.Clear();
                                ((ComboBoxCtrl)item).SetBinding(ItemsControl.ItemsSourceProperty, myBinding);

                                // Only Rth boxes get a default pick: if nothing is selected, the
                                // first entry is chosen, and the two-way SelectedItem binding then
                                // writes it to the rail.
                                if (((ComboBoxCtrl)item).SelectedIndex == -1)
                                    ((ComboBoxCtrl)item).SelectedIndex = 0;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Clears the set-actual-to-target check box on every rail's loopCompCtrl.
        /// </summary>
        private void uncheck_checkboxSetActualToTarget()
        {
            if (outputRailDataList.Count() != 0)
            {
                for (int i = 0; i < outputRailDataList.Count(); i++)
                {
                    // Setting IsChecked to false raises Unchecked on boxes that were checked, so
                    // their handlers run as part of this call.
                    outputRailDataList[i].loopCompCtrl.checkboxSetActualToTarget.IsChecked = false;
                }
            }
        }



    }
}
