/*
 * Builds the design canvas from a saved schematic XML file. Textbox, label, button and combo-box
 * elements are read in that order; each is deserialized into its control, styled and wired to the
 * window's handlers by its display and value type, then added to designCanvas. Later children of a
 * Canvas draw over earlier ones unless a ZIndex is set, so combo boxes sit above buttons, labels
 * and textboxes. A null result from LoadSerializedDataFromFile adds nothing. The buttons added
 * here are what InitializeCompButtonText later searches, and divider combo boxes read
 * outputRailDataList, so the rail data must already exist when this runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Shapes;

namespace GalroNia
{
    public partial class DesignWindow : Window
    {
        //---------------------------------------------------------------------
        // To load schematic from XML
        //---------------------------------------------------------------------
        private void mtdReadConfig(string fileName, string partName)
        {
            // fileName names the XML file whose sections drive everything here, and partName is
            // used only to fill IlimSelection combo boxes. The brushes below are created once per
            // call and shared by every control loaded in it.
            BrushConverter brushConverter = new BrushConverter();

            // customize button colors as needed
            SolidColorBrush AQUA = brushConverter.ConvertFromString("#FFA0F4FF") as SolidColorBrush;
            SolidColorBrush YELLOW = brushConverter.ConvertFromString("#FFFFFFA3") as SolidColorBrush;
            SolidColorBrush LIGHTGREEN = new SolidColorBrush(System.Windows.Media.Colors.LightGreen);
            SolidColorBrush TRANSPARENT = new SolidColorBrush(System.Windows.Media.Colors.Transparent);
            SolidColorBrush LIGHTPINK = new SolidColorBrush(System.Windows.Media.Colors.LightPink);


            // Each section below is read with Elements on the root, so a missing section yields an
            // empty sequence and is skipped rather than failing.
            XElement projectXml = LoadSerializedDataFromFile(fileName); // saved schematics are XML files
            if (projectXml != null)
            {
                // Textboxes
                IEnumerable<XElement> textboxElements = projectXml.Elements("TextboxControls").Elements("TextboxControl");
                foreach (XElement textboxElement in textboxElements)
                {
                    TextboxCtrl textboxCtrl = DeserializeTextboxCtrl(textboxElement);
                    // Each textbox takes its background, read-only state and handlers from its
                    // display type. Calculated results are yellow and read-only with no handlers;
                    // user specs are aqua and editable, except TonMin and ToffMin, which are light
                    // green.
                    if (textboxCtrl.DisplayType == EnumTypes.enumTextboxDispType.ResultFromCalc)
                    {
                        textboxCtrl.SetResourceReference(BackgroundProperty, "ResultDisplayBackgroundBrush");
                        textboxCtrl.Background = YELLOW;
                        textboxCtrl.IsReadOnly = true;
                    }
                    else if (textboxCtrl.DisplayType == EnumTypes.enumTextboxDispType.SpecFromUser)
                    {
                        textboxCtrl.SetResourceReference(BackgroundProperty, "UserInputBackgroundBrush");
                        textboxCtrl.Background = AQUA;
                        if (textboxCtrl.ValueType == EnumTypes.enumTextboxValueType.TonMin ||
                            textboxCtrl.ValueType == EnumTypes.enumTextboxValueType.ToffMin)
                        {
                            // Exceptions to blue background: special exceptionally set textboxes for user input
                            textboxCtrl.Background = LIGHTGREEN;
                        }
                        textboxCtrl.IsReadOnly = false;
                        // The key, text, focus and selection handlers are attached in every branch
                        // except ResultFromCalc and the fallback, so textboxes of those two kinds
                        // raise none of them.
                        textboxCtrl.KeyDown += new KeyEventHandler(this.textboxCtrl_KeyDown);
                        textboxCtrl.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.textboxCtrl_TextChanged);
                        textboxCtrl.LostFocus += new System.Windows.RoutedEventHandler(this.textboxCtrl_LostFocus);
                        textboxCtrl.SelectionChanged += new System.Windows.RoutedEventHandler(this.textboxCtrl_SelectionChanged);
                    }
                    else if (textboxCtrl.DisplayType == EnumTypes.enumTextboxDispType.SpecFromDesigner)
                    {
                        // Designer specs reverse the user-spec scheme: light green by default, and
                        // aqua for VrefForDesign and VdrForDesign.
                        textboxCtrl.Background = LIGHTGREEN;
                        if (textboxCtrl.ValueType == EnumTypes.enumTextboxValueType.VrefForDesign ||
                            textboxCtrl.ValueType == EnumTypes.enumTextboxValueType.VdrForDesign)
                        {
                            // Exceptions to green background: special exceptionally set textboxes for user input (blue)
                            textboxCtrl.Background = AQUA;
                        }
                        textboxCtrl.IsReadOnly = false;
                        textboxCtrl.KeyDown += new KeyEventHandler(this.textboxCtrl_KeyDown);
                        textboxCtrl.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.textboxCtrl_TextChanged);
                        textboxCtrl.LostFocus += new System.Windows.RoutedEventHandler(this.textboxCtrl_LostFocus);
                        textboxCtrl.SelectionChanged += new System.Windows.RoutedEventHandler(this.textboxCtrl_SelectionChanged);
                    }
                    else if (textboxCtrl.DisplayType == EnumTypes.enumTextboxDispType.SpecFromDesignerLimits)
                    {
                        // Designer limit entries are always light green and editable, with no
                        // value-type exceptions.
                        textboxCtrl.Background = LIGHTGREEN;
                        textboxCtrl.IsReadOnly = false;
                        textboxCtrl.KeyDown += new KeyEventHandler(this.textboxCtrl_KeyDown);
                        textboxCtrl.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.textboxCtrl_TextChanged);
                        textboxCtrl.LostFocus += new System.Windows.RoutedEventHandler(this.textboxCtrl_LostFocus);
                        textboxCtrl.SelectionChanged += new System.Windows.RoutedEventHandler(this.textboxCtrl_SelectionChanged);
                    }
                    else if (textboxCtrl.DisplayType == EnumTypes.enumTextboxDispType.SpecFromUserReadOnly)
                    {
                        // This type looks like a calculated result, yellow and read-only, but
                        // unlike ResultFromCalc it still gets the full handler set, so text set
                        // from code still reaches textboxCtrl_TextChanged.
                        textboxCtrl.SetResourceReference(BackgroundProperty, "UserInputBackgroundBrush");
                        textboxCtrl.Background = YELLOW;
                        textboxCtrl.IsReadOnly = true;
                        textboxCtrl.KeyDown += new KeyEventHandler(this.textboxCtrl_KeyDown);
                        textboxCtrl.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.textboxCtrl_TextChanged);
                        textboxCtrl.LostFocus += new System.Windows.RoutedEventHandler(this.textboxCtrl_LostFocus);
                        textboxCtrl.SelectionChanged += new System.Windows.RoutedEventHandler(this.textboxCtrl_SelectionChanged);
                    }
                    else if (textboxCtrl.DisplayType == EnumTypes.enumTextboxDispType.SpecFromUserForDesign)
                    {
                        // User inputs meant for design are light green and editable, with the full
                        // handler set.
                        textboxCtrl.SetResourceReference(BackgroundProperty, "UserInputBackgroundBrush");
                        textboxCtrl.Background = LIGHTGREEN;
                        textboxCtrl.IsReadOnly = false;
                        textboxCtrl.KeyDown += new KeyEventHandler(this.textboxCtrl_KeyDown);
                        textboxCtrl.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.textboxCtrl_TextChanged);
                        textboxCtrl.LostFocus += new System.Windows.RoutedEventHandler(this.textboxCtrl_LostFocus);
                        textboxCtrl.SelectionChanged += new System.Windows.RoutedEventHandler(this.textboxCtrl_SelectionChanged);
                    }
                    else
                    {
                        // Any other display type only gets the aqua background; IsReadOnly keeps
                        // whatever deserialization set, and no handlers are attached.
                        textboxCtrl.Background = AQUA;
                    }
                    // Every textbox, whatever its type, gets right-aligned, vertically centred
                    // text with no padding before it joins the canvas.
                    textboxCtrl.VerticalContentAlignment = VerticalAlignment.Center;
                    textboxCtrl.HorizontalContentAlignment = HorizontalAlignment.Right;
                    textboxCtrl.Padding = new System.Windows.Thickness(0);
                    this.designCanvas.Children.Add(textboxCtrl);
                }

                // Labels
                IEnumerable<XElement> labelElements = projectXml.Elements("LabelControls").Elements("LabelControl");
                foreach (XElement labelElement in labelElements)
                {
                    // Labels carry no handlers; they are left-aligned, have no padding and have a
                    // transparent background.
                    LabelCtrl labelCtrl = DeserializeLabelCtrl(labelElement);
                    labelCtrl.VerticalContentAlignment = VerticalAlignment.Center;
                    labelCtrl.HorizontalContentAlignment = HorizontalAlignment.Left;
                    labelCtrl.Padding = new System.Windows.Thickness(0);
                    labelCtrl.Background = TRANSPARENT;
                    this.designCanvas.Children.Add(labelCtrl);
                }

                // Buttons
                IEnumerable<XElement> buttonElements = projectXml.Elements("ButtonControls").Elements("ButtonControl");
                // Buttons are wired in two independent passes, first for hide/show types and then
                // for library types; each display type matches at most one branch in each pass.
                foreach (XElement buttonElement in buttonElements)
                {
                    ButtonCtrl buttonCtrl = DeserializeButtonCtrl(buttonElement);
                    // RsenseSchHideShow and DCRSubSchHideShow share
                    // UpdateOptionSchemeVisibility_Click, and InterCompHideShow gets
                    // UpdateCompSetup_Click. A button has one display type, so at most one of
                    // these handlers is attached.
                    if (buttonCtrl.DisplayType == EnumTypes.enumButtonDispType.RsenseSchHideShow)
                    {
                        buttonCtrl.Click += new System.Windows.RoutedEventHandler(this.UpdateOptionSchemeVisibility_Click);
                    }
                    if (buttonCtrl.DisplayType == EnumTypes.enumButtonDispType.DCRSubSchHideShow)
                    {
                        buttonCtrl.Click += new System.Windows.RoutedEventHandler(this.UpdateOptionSchemeVisibility_Click);

                    }
                    else if (buttonCtrl.DisplayType == EnumTypes.enumButtonDispType.InterCompHideShow)
                    {
                        buttonCtrl.Click += new System.Windows.RoutedEventHandler(this.UpdateCompSetup_Click);
                    }


                    // All eleven library types get the same outline treatment and hover handlers,
                    // then exactly one Click handler chosen by type below.
                    if (buttonCtrl.DisplayType == EnumTypes.enumButtonDispType.OpenInductorLibrary ||
                            buttonCtrl.DisplayType == EnumTypes.enumButtonDispType.OpenBulkOutputCapacitorLibrary ||
                            buttonCtrl.DisplayType == EnumTypes.enumButtonDispType.OpenCeramicOutputCapacitorLibrary ||
                            buttonCtrl.DisplayType == EnumTypes.enumButtonDispType.OpenCtrlMosfetLibrary ||
                            buttonCtrl.DisplayType == EnumTypes.enumButtonDispType.OpenCtrlMosfetLibraryStage2 ||
                            buttonCtrl.DisplayType == EnumTypes.enumButtonDispType.OpenSyncMosfetLibrary ||
                            buttonCtrl.DisplayType == EnumTypes.enumButtonDispType.OpenSyncMosfetLibraryStage2 ||
                            buttonCtrl.DisplayType == EnumTypes.enumButtonDispType.OpenInputCapacitorLibrary ||
                            buttonCtrl.DisplayType == EnumTypes.enumButtonDispType.OpenInputCeramicCapacitorLibrary ||
                            buttonCtrl.DisplayType == EnumTypes.enumButtonDispType.OpenDiodeLibrary ||
                            buttonCtrl.DisplayType == EnumTypes.enumButtonDispType.OpenSenseResistorLibrary)
                    {
                        // Those buttons are just have dotted enclosure with text hiddne
                        // relevent button description shown on cursor mouse over 
                        Rectangle rectBigDashed = new Rectangle();
                        // WPF dash lengths are multiples of StrokeThickness, so the single entry 3
                        // gives dashes and gaps of 3 × 2 = 6 units each.
                        rectBigDashed.StrokeThickness = 2;
                        rectBigDashed.Stroke = System.Windows.Media.Brushes.Blue;
                        rectBigDashed.StrokeDashArray = new DoubleCollection() { 3 };
                        // The rectangle is sized from the button's Width and Height as they stand
                        // after deserialization.
                        rectBigDashed.Width = buttonCtrl.Width;
                        rectBigDashed.Height = buttonCtrl.Height;

                        // Create a VisualBrush from the rectangle
                        VisualBrush rectangleVisualBrush = new VisualBrush();
                        // The rectangle is never placed in the visual tree; it is only painted
                        // through the VisualBrush, which by default stretches it over the area the
                        // border brush fills.
                        rectangleVisualBrush.Visual = rectBigDashed;

                        buttonCtrl.BorderBrush = rectangleVisualBrush;
                        // A transparent background and foreground hide the fill and text without
                        // removing Content, so the button keeps its hit area and the dashed border
                        // is all that shows.
                        buttonCtrl.Background = System.Windows.Media.Brushes.Transparent;
                        buttonCtrl.Foreground = System.Windows.Media.Brushes.Transparent;

                        buttonCtrl.MouseEnter += new System.Windows.Input.MouseEventHandler(this.ButtonOpenLibrary_MouseEnter);
                        buttonCtrl.MouseLeave += new System.Windows.Input.MouseEventHandler(this.ButtonOpenLibrary_MouseLeave);

                        if (buttonCtrl.DisplayType == EnumTypes.enumButtonDispType.OpenInductorLibrary)
                        {
                            buttonCtrl.Click += new System.Windows.RoutedEventHandler(this.ButtonOpenInductorLibrary_Click);
                        }
                        else if (buttonCtrl.DisplayType == EnumTypes.enumButtonDispType.OpenBulkOutputCapacitorLibrary)
                        {
                            buttonCtrl.Click += new System.Windows.RoutedEventHandler(this.ButtonOpenBulkOutputCapacitorLibrary_Click);
                        }
                        else if (buttonCtrl.DisplayType == EnumTypes.enumButtonDispType.OpenCeramicOutputCapacitorLibrary)
                        {
                            buttonCtrl.Click += new System.Windows.RoutedEventHandler(this.ButtonOpenCeramicOutputCapacitorLibrary_Click);
                        }
                        else if (buttonCtrl.DisplayType == EnumTypes.enumButtonDispType.OpenCtrlMosfetLibrary)
                        {
                            // The MOSFET library types without a stage suffix map to the Stage1
                            // click handlers, both here and for the sync MOSFET below.
                            buttonCtrl.Click += new System.Windows.RoutedEventHandler(this.ButtonOpenCtrlMosfetLibraryStage1_Click);
                        }
                        else if (buttonCtrl.DisplayType == EnumTypes.enumButtonDispType.OpenCtrlMosfetLibraryStage2)
                        {
                            buttonCtrl.Click += new System.Windows.RoutedEventHandler(this.ButtonOpenCtrlMosfetLibraryStage2_Click);
                        }
                        else if (buttonCtrl.DisplayType == EnumTypes.enumButtonDispType.OpenSyncMosfetLibrary)
                        {
                            buttonCtrl.Click += new System.Windows.RoutedEventHandler(this.ButtonOpenSyncMosfetLibraryStage1_Click);
                        }
                        else if (buttonCtrl.DisplayType == EnumTypes.enumButtonDispType.OpenSyncMosfetLibraryStage2)
                        {
                            buttonCtrl.Click += new System.Windows.RoutedEventHandler(this.ButtonOpenSyncMosfetLibraryStage2_Click);
                        }
                        else if (buttonCtrl.DisplayType == EnumTypes.enumButtonDispType.OpenInputCapacitorLibrary)
                        {
                            buttonCtrl.Click += new System.Windows.RoutedEventHandler(this.ButtonOpenInputCapacitorLibrary_Click);
                        }
                        else if (buttonCtrl.DisplayType == EnumTypes.enumButtonDispType.OpenInputCeramicCapacitorLibrary)
                        {
                            buttonCtrl.Click += new System.Windows.RoutedEventHandler(this.ButtonOpenInputCeramicCapacitorLibrary_Click);
                        }
                        else if (buttonCtrl.DisplayType == EnumTypes.enumButtonDispType.OpenDiodeLibrary)
                        {
                            buttonCtrl.Click += new System.Windows.RoutedEventHandler(this.ButtonOpenDiodeLibrary_Click);
                        }
                        else if (buttonCtrl.DisplayType == EnumTypes.enumButtonDispType.OpenSenseResistorLibrary)
                        {
                            buttonCtrl.Click += new System.Windows.RoutedEventHandler(this.ButtonOpenSenseResistorLibrary_Click);
                        }
                        
                        // Library buttons cannot take keyboard focus, so tabbing through the
                        // canvas skips them and clicking one leaves focus where it was.
                        buttonCtrl.Focusable = false;

                    }
                    this.designCanvas.Children.Add(buttonCtrl); // add always designCanvas 
                }

                // ComboBoxes
                IEnumerable<XElement> comboBoxElements = projectXml.Elements("ComboBoxControls").Elements("ComboBoxControl");
                foreach (XElement comboBoxElement in comboBoxElements)
                {
                    // A combo box gets a MouseEnter handler when it is a user spec, then at most
                    // one SelectionChanged handler picked by its value type.
                    ComboBoxCtrl comboBoxCtrl = DeserializeComboBoxCtrl(comboBoxElement);
                    if (comboBoxCtrl.DisplayType == EnumTypes.enumComboBoxDispType.ResultFromCalc)
                    {
                    }
                    else if (comboBoxCtrl.DisplayType == EnumTypes.enumComboBoxDispType.SpecFromUser)
                    {
                        comboBoxCtrl.MouseEnter += new System.Windows.Input.MouseEventHandler(this.comboBoxCtrl_MouseEnter);
                    }
                    if (comboBoxCtrl.ValueType == EnumTypes.enumComboBoxValueType.Ilim)
                    {
                        comboBoxCtrl.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.IlimComboBox_SelectionChanged);
                    }
                    else if (comboBoxCtrl.ValueType == EnumTypes.enumComboBoxValueType.Slope)
                    {
                        comboBoxCtrl.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.SlopePinComboBox_SelectionChanged);
                    }
                    else if (comboBoxCtrl.ValueType == EnumTypes.enumComboBoxValueType.Gm)
                    {
                        comboBoxCtrl.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.GmComboBox_SelectionChanged);
                    }
                    else if (comboBoxCtrl.ValueType == EnumTypes.enumComboBoxValueType.Rth)
                    {
                        comboBoxCtrl.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.RthComboBox_SelectionChanged);
                    }
                    else if (comboBoxCtrl.ValueType == EnumTypes.enumComboBoxValueType.DividerSelection)
                    {
                        // OutputRailNum minus one indexes outputRailDataList, so that list must
                        // already hold an entry for this rail or the lookup throws.
                        int railNumber = (int)comboBoxCtrl.OutputRailNum - 1; // convert enum to int, and make it index
                        // The rail's divider choices come as display strings and are added to the
                        // combo box in list order.
                        List<string> list = this.outputRailDataList[railNumber].GetDividerSelectionsAsDescriptionListForDisplay();
                        for (int j = 0; j < list.Count; j++)
                        {
                            comboBoxCtrl.Items.Add(list[j].ToString());
                        }

                        comboBoxCtrl.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.DividerSelectionRange_SelectionChanged);
                    }
                    else if (comboBoxCtrl.ValueType == EnumTypes.enumComboBoxValueType.IlimSelection)
                    {
                        // Current-limit range choices depend on the part passed as partName rather
                        // than on a rail, so every IlimSelection combo box in one call gets the
                        // same list.
                        List<string> list = GetIlimRangeSelectionsAsList(partName);
                        for (int j = 0; j < list.Count; j++)
                        {
                            comboBoxCtrl.Items.Add(list[j].ToString());
                        }

                        comboBoxCtrl.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.IlimSelectionRangeComboBox_SelectionChanged);
                    }

                    this.designCanvas.Children.Add(comboBoxCtrl);
                }
                
            }
            // Invalidation runs even when the file could not be loaded, so designCanvas is
            // re-rendered either way.
            this.designCanvas.InvalidateVisual();
        }
    }
}
