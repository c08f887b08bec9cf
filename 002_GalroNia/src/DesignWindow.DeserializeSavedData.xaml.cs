/*
 * Rebuilds parts of the design window from saved XML. The two list loaders read a file through
 * LoadSerializedDataFromFile and turn each matching element into an object with
 * DeserializeXmlToClass. The per-control methods build a fresh canvas control from one XElement,
 * reading position, size, brushes and fonts, and parsing enum fields by name. The GetXElement
 * helpers and TryGetElementValue report whether a child element exists, so callers can tell a
 * missing value from a default one. clearDesignWindow empties the window's panels and nulls its
 * shared fields, so converterSpec must be set again before a textbox is deserialized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Threading;
using System.Windows.Media;

namespace GalroNia
{
    /// <summary>
    /// Interaction logic for DesignWindow.xaml
    /// </summary>
    public partial class DesignWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        #region Mtds
        // XML FILE RETRIEVE

        private List<IcPara> mtdGetSavedIcPara(String fileName)
        {
            // Any IcPara elements found are added to IcParas in document order; IcParaItem is
            // passed into DeserializeXmlToClass on each pass.
            IcPara IcParaItem = new IcPara();
            List<IcPara> IcParas = new List<IcPara>();

            // If the loader returns null, the loop is skipped and an empty list is returned, not
            // null.
            XElement mainXElement = LoadSerializedDataFromFile(fileName);
            if (mainXElement != null)
            {
                // Elements("IcParas").Elements("IcPara") collects IcPara children under every
                // top-level IcParas container, so two containers holding 2 and 3 items give a list
                // of 5.
                foreach (var item in mainXElement.Elements("IcParas").Elements("IcPara"))
                {
                    IcParaItem = (IcPara)DeserializeXmlToClass(item, IcParaItem);
                    IcParas.Add(IcParaItem);
                }
            }
            // The canvas is redrawn even when nothing was loaded.
            designCanvas.InvalidateVisual();
            return IcParas;
        }

        /// <summary>
        /// Follows the same steps as mtdGetSavedIcPara, but reads IcAbsMax children of IcAbsMaxs
        /// containers; a null root also gives an empty list here.
        /// </summary>
        private List<IcAbsMax> mtdGetSavedIcAbsMax(String fileName)
        {
            IcAbsMax IcAbsMaxItem = new IcAbsMax();
            List<IcAbsMax> IcAbsMaxs = new List<IcAbsMax>();

            XElement mainXElement = LoadSerializedDataFromFile(fileName);
            if (mainXElement != null)
            {
                foreach (var item in mainXElement.Elements("IcAbsMaxs").Elements("IcAbsMax"))
                {
                    IcAbsMaxItem = (IcAbsMax)DeserializeXmlToClass(item, IcAbsMaxItem);
                    IcAbsMaxs.Add(IcAbsMaxItem);
                }
            }
            designCanvas.InvalidateVisual();
            return IcAbsMaxs;
        }

        

        /// <summary>
        /// Resets the window before a new design is shown: the rail data list, both spec grids,
        /// both tab controls and the canvas are emptied, and four shared fields are nulled.
        /// </summary>
        private void clearDesignWindow()
        {
            outputRailDataList.Clear();

            this.specDataGrid.Children.Clear();
            this.specDataGrid2.Children.Clear();
            this.LossEstimateTabControl.Items.Clear();
            this.LoopCompTabControl.Items.Clear();

            // After these assignments, any code that reads converterSpec, such as
            // DeserializeTextboxCtrl, throws NullReferenceException until converterSpec is
            // assigned again.
            this.icAbsMax = null;
            this.converterSpec = null;
            this.newOutputRailData = null;
            this.systemDisplayCommon = null;

            this.designCanvas.Children.Clear();
        }

        #endregion


        #region XML

        /// <summary>
        /// Returns (found, value). A missing element gives (false, 0), so a stored 0 and an absent
        /// element can be told apart by Item1.
        /// </summary>
        private Tuple<Boolean, double> GetXElementDouble(XElement xelement, string propertyName)
        {


            double doubleValue = 0;
            bool flag = false;

            // Only the first matching child is read when there are several. Its text is parsed
            // with the invariant culture, so "2.5" always means two and a half. Text that is not a
            // number makes Double.Parse throw FormatException.
            var xxelement = xelement.Elements(propertyName);
            if (xxelement.Count() != 0)
            {
                flag = true;
                doubleValue = Double.Parse(xelement.Element(propertyName).Value, System.Globalization.CultureInfo.InvariantCulture);
            }

            return new Tuple<Boolean, Double>(flag, doubleValue);
        }

        /// <summary>
        /// A missing element gives (false, null); an empty element gives (true, "").
        /// </summary>
        private Tuple<Boolean, string> GetXElementString(XElement xelement, string propertyName)
        {


            string stringValue = null;
            bool flag = false;

            var xxelement = xelement.Elements(propertyName);
            if (xxelement.Count() != 0)
            {
                flag = true;
                stringValue = xelement.Element(propertyName).Value;
            }

            return new Tuple<Boolean, string>(flag, stringValue);
        }

        /// <summary>
        /// A missing element gives (false, false).
        /// </summary>
        private Tuple<Boolean, bool> GetXElementBoolean(XElement xelement, string propertyName)
        {


            bool booleanValue = false;
            bool flag = false;

            var xxelement = xelement.Elements(propertyName);
            if (xxelement.Count() != 0)
            {
                flag = true;
                // Convert.ToBoolean accepts "True" or "False" in any letter case; any other text
                // throws FormatException.
                booleanValue = Convert.ToBoolean(xelement.Element(propertyName).Value);
            }

            return new Tuple<Boolean, bool>(flag, booleanValue);
        }

        /// <summary>
        /// Every child read here is required. A missing one makes Element return null, and reading
        /// .Value then throws NullReferenceException. Numbers use the invariant culture; colours go
        /// through getColorFromHexString.
        /// </summary>
        private TextboxCtrl DeserializeTextboxCtrl(XElement textboxCtrlXML)
        {
            TextboxCtrl deserializedTextbox = new TextboxCtrl();

            // 1. Deserialize Textbox Object itself
            Canvas.SetTop(deserializedTextbox, Double.Parse(textboxCtrlXML.Element("Top").Value, System.Globalization.CultureInfo.InvariantCulture));
            Canvas.SetLeft(deserializedTextbox, Double.Parse(textboxCtrlXML.Element("Left").Value, System.Globalization.CultureInfo.InvariantCulture));
            deserializedTextbox.Width = Double.Parse(textboxCtrlXML.Element("Width").Value, System.Globalization.CultureInfo.InvariantCulture);
            deserializedTextbox.Height = Double.Parse(textboxCtrlXML.Element("Height").Value, System.Globalization.CultureInfo.InvariantCulture);
            deserializedTextbox.Background = new SolidColorBrush(getColorFromHexString(textboxCtrlXML.Element("Background").Value));
            deserializedTextbox.FontFamily = new FontFamily(textboxCtrlXML.Element("FontFamily").Value);
            deserializedTextbox.FontSize = Double.Parse(textboxCtrlXML.Element("FontSize").Value, System.Globalization.CultureInfo.InvariantCulture);
            deserializedTextbox.Foreground = new SolidColorBrush(getColorFromHexString(textboxCtrlXML.Element("Foreground").Value));
            // The culture used to interpret the saved text comes from the last loaded file,
            // falling back to "en-US" when none is recorded. converterSpec must not be null at
            // this point.
            System.String lastLoadedFilesCultureInfo = this.converterSpec.LastLoadedFilesCultureInfo;
            System.String defaultCultureInfo = "en-US";
            System.String savedText = textboxCtrlXML.Element("Text").Value;

            // The helper is called twice with the same arguments: Item1 says whether the text is
            // numeric, and Item2 holds the parsed number.
            Boolean tempIsNumOutput = CheckIfNumAndReturnManyConsiderCulture(textboxCtrlXML.Element("Text").Value, lastLoadedFilesCultureInfo == null ? defaultCultureInfo : lastLoadedFilesCultureInfo).Item1;
            double tempTextNum = CheckIfNumAndReturnManyConsiderCulture(textboxCtrlXML.Element("Text").Value, lastLoadedFilesCultureInfo == null ? defaultCultureInfo : lastLoadedFilesCultureInfo).Item2;
            // Non-numeric text is kept as saved. Numeric text is replaced by the parsed double
            // formatted with ToString(), which uses the current thread culture rather than the
            // file's culture.
            if (tempIsNumOutput == false)
                deserializedTextbox.Text = savedText;
            else
                deserializedTextbox.Text = tempTextNum.ToString();

            // Enum.Parse matches names case-sensitively and also accepts numeric strings; text
            // that matches no member throws ArgumentException.
            deserializedTextbox.OutputRailNum = (EnumTypes.enumOutputRailNum)Enum.Parse(typeof(EnumTypes.enumOutputRailNum), textboxCtrlXML.Element("OutputRailNum").Value);
            deserializedTextbox.ValueType = (EnumTypes.enumTextboxValueType)Enum.Parse(typeof(EnumTypes.enumTextboxValueType), textboxCtrlXML.Element("ValueType").Value);
            deserializedTextbox.DisplayType = (EnumTypes.enumTextboxDispType)Enum.Parse(typeof(EnumTypes.enumTextboxDispType), textboxCtrlXML.Element("DisplayType").Value);
            deserializedTextbox.GroupType = (EnumTypes.enumTextboxGroupType)Enum.Parse(typeof(EnumTypes.enumTextboxGroupType), textboxCtrlXML.Element("GroupType").Value);


            return deserializedTextbox;
        }

        /// <summary>
        /// Mirrors DeserializeTextboxCtrl, with the same required elements and exceptions, but uses
        /// the label enum types. The saved text goes straight into Content with no culture
        /// handling, so converterSpec is not needed here.
        /// </summary>
        private LabelCtrl DeserializeLabelCtrl(XElement labelCtrlXML)
        {
            LabelCtrl deserializedLabel = new LabelCtrl();

            // 1. Deserialize Label Object itself
            Canvas.SetTop(deserializedLabel, Double.Parse(labelCtrlXML.Element("Top").Value, System.Globalization.CultureInfo.InvariantCulture));
            Canvas.SetLeft(deserializedLabel, Double.Parse(labelCtrlXML.Element("Left").Value, System.Globalization.CultureInfo.InvariantCulture));
            deserializedLabel.Width = Double.Parse(labelCtrlXML.Element("Width").Value, System.Globalization.CultureInfo.InvariantCulture);
            deserializedLabel.Height = Double.Parse(labelCtrlXML.Element("Height").Value, System.Globalization.CultureInfo.InvariantCulture);
            deserializedLabel.Background = new SolidColorBrush(getColorFromHexString(labelCtrlXML.Element("Background").Value));
            deserializedLabel.FontFamily = new FontFamily(labelCtrlXML.Element("FontFamily").Value);
            deserializedLabel.FontSize = Double.Parse(labelCtrlXML.Element("FontSize").Value, System.Globalization.CultureInfo.InvariantCulture);
            deserializedLabel.Foreground = new SolidColorBrush(getColorFromHexString(labelCtrlXML.Element("Foreground").Value));

            deserializedLabel.Content = labelCtrlXML.Element("Text").Value;

            deserializedLabel.OutputRailNum = (EnumTypes.enumOutputRailNum)Enum.Parse(typeof(EnumTypes.enumOutputRailNum), labelCtrlXML.Element("OutputRailNum").Value);
            deserializedLabel.ValueType = (EnumTypes.enumLabelValueType)Enum.Parse(typeof(EnumTypes.enumLabelValueType), labelCtrlXML.Element("ValueType").Value);
            deserializedLabel.DisplayType = (EnumTypes.enumLabelDispType)Enum.Parse(typeof(EnumTypes.enumLabelDispType), labelCtrlXML.Element("DisplayType").Value);
            deserializedLabel.GroupType = (EnumTypes.enumLabelGroupType)Enum.Parse(typeof(EnumTypes.enumLabelGroupType), labelCtrlXML.Element("GroupType").Value);


            return deserializedLabel;
        }

        /// <summary>
        /// Button elements store their caption under TextOptSetup rather than Text. Background may
        /// be empty, and OutputRailNum is needed only for some display types.
        /// </summary>
        private ButtonCtrl DeserializeButtonCtrl(XElement buttonCtrlXML)
        {
            ButtonCtrl deserializedButton = new ButtonCtrl();

            // 1. Deserialize Button Object itself
            Canvas.SetTop(deserializedButton, Double.Parse(buttonCtrlXML.Element("Top").Value, System.Globalization.CultureInfo.InvariantCulture));
            Canvas.SetLeft(deserializedButton, Double.Parse(buttonCtrlXML.Element("Left").Value, System.Globalization.CultureInfo.InvariantCulture));
            deserializedButton.Width = Double.Parse(buttonCtrlXML.Element("Width").Value, System.Globalization.CultureInfo.InvariantCulture);
            deserializedButton.Height = Double.Parse(buttonCtrlXML.Element("Height").Value, System.Globalization.CultureInfo.InvariantCulture);
            deserializedButton.FontFamily = new FontFamily(buttonCtrlXML.Element("FontFamily").Value);
            deserializedButton.FontSize = Double.Parse(buttonCtrlXML.Element("FontSize").Value, System.Globalization.CultureInfo.InvariantCulture);
            deserializedButton.Foreground = new SolidColorBrush(getColorFromHexString(buttonCtrlXML.Element("Foreground").Value));
            // An empty Background string leaves the control's default background in place; any
            // other value is treated as a hex colour.
            if (buttonCtrlXML.Element("Background").Value != "")
                deserializedButton.Background = new SolidColorBrush(getColorFromHexString(buttonCtrlXML.Element("Background").Value));
            deserializedButton.Text = buttonCtrlXML.Element("TextOptSetup").Value;

            // The display type is compared as raw element text before it is parsed as an enum, so
            // these strings must match the saved text exactly. For InterCompHideShow,
            // OutputRailNum is optional and only applied when present.
            if (buttonCtrlXML.Element("DisplayType").Value.ToString() == "InterCompHideShow")
            {
                var t = buttonCtrlXML.Elements("OutputRailNum");
                if (t.Count() != 0)
                    deserializedButton.OutputRailNum = (EnumTypes.enumOutputRailNum)Enum.Parse(typeof(EnumTypes.enumOutputRailNum), buttonCtrlXML.Element("OutputRailNum").Value);
            }

            // For these library-opening display types, OutputRailNum is required. If it is
            // missing, Element returns null and .Value throws.
            if (buttonCtrlXML.Element("DisplayType").Value.ToString() == "OpenInductorLibrary" ||
            buttonCtrlXML.Element("DisplayType").Value.ToString() == "OpenCeramicOutputCapacitorLibrary" ||
            buttonCtrlXML.Element("DisplayType").Value.ToString() == "OpenBulkOutputCapacitorLibrary" ||
            buttonCtrlXML.Element("DisplayType").Value.ToString() == "OpenCtrlMosfetLibrary" ||
            buttonCtrlXML.Element("DisplayType").Value.ToString() == "OpenCtrlMosfetLibraryStage2" ||
            buttonCtrlXML.Element("DisplayType").Value.ToString() == "OpenSyncMosfetLibrary" ||
            buttonCtrlXML.Element("DisplayType").Value.ToString() == "OpenSyncMosfetLibraryStage2" ||
            buttonCtrlXML.Element("DisplayType").Value.ToString() == "OpenSenseResistorLibrary")
            {
                deserializedButton.OutputRailNum = (EnumTypes.enumOutputRailNum)Enum.Parse(typeof(EnumTypes.enumOutputRailNum), buttonCtrlXML.Element("OutputRailNum").Value);
            }

            // TextOptSetup supplies Text, TextOptSetup and Content alike, while TextDefaultSetup
            // is read from a separate TextOption1Setup element.
            deserializedButton.TextOptSetup = buttonCtrlXML.Element("TextOptSetup").Value;
            deserializedButton.TextDefaultSetup = buttonCtrlXML.Element("TextOption1Setup").Value;
            deserializedButton.Content = buttonCtrlXML.Element("TextOptSetup").Value;

            // DisplayType is assigned last, after OutputRailNum, Text and Content are set. An
            // unknown name throws ArgumentException here, even if an earlier string check passed.
            deserializedButton.DisplayType = (EnumTypes.enumButtonDispType)Enum.Parse(typeof(EnumTypes.enumButtonDispType), buttonCtrlXML.Element("DisplayType").Value);

            return deserializedButton;
        }

        /// <summary>
        /// Unlike the other controls, no Background or Foreground is read. Layout, font, text and
        /// the four enums are required; Item and Index are optional.
        /// </summary>
        private ComboBoxCtrl DeserializeComboBoxCtrl(XElement comboBoxCtrlXML)
        {
            ComboBoxCtrl deserializedComboBox = new ComboBoxCtrl();

            // 1. Deserialize ComboBox Object itself
            Canvas.SetTop(deserializedComboBox, Double.Parse(comboBoxCtrlXML.Element("Top").Value, System.Globalization.CultureInfo.InvariantCulture));
            Canvas.SetLeft(deserializedComboBox, Double.Parse(comboBoxCtrlXML.Element("Left").Value, System.Globalization.CultureInfo.InvariantCulture));
            deserializedComboBox.Width = Double.Parse(comboBoxCtrlXML.Element("Width").Value, System.Globalization.CultureInfo.InvariantCulture);
            deserializedComboBox.Height = Double.Parse(comboBoxCtrlXML.Element("Height").Value, System.Globalization.CultureInfo.InvariantCulture);
            deserializedComboBox.FontFamily = new FontFamily(comboBoxCtrlXML.Element("FontFamily").Value);
            deserializedComboBox.FontSize = Double.Parse(comboBoxCtrlXML.Element("FontSize").Value, System.Globalization.CultureInfo.InvariantCulture);

            deserializedComboBox.Text = comboBoxCtrlXML.Element("Text").Value;

            deserializedComboBox.OutputRailNum = (EnumTypes.enumOutputRailNum)Enum.Parse(typeof(EnumTypes.enumOutputRailNum), comboBoxCtrlXML.Element("OutputRailNum").Value);
            deserializedComboBox.ValueType = (EnumTypes.enumComboBoxValueType)Enum.Parse(typeof(EnumTypes.enumComboBoxValueType), comboBoxCtrlXML.Element("ValueType").Value);
            deserializedComboBox.DisplayType = (EnumTypes.enumComboBoxDispType)Enum.Parse(typeof(EnumTypes.enumComboBoxDispType), comboBoxCtrlXML.Element("DisplayType").Value);
            deserializedComboBox.GroupType = (EnumTypes.enumComboBoxGroupType)Enum.Parse(typeof(EnumTypes.enumComboBoxGroupType), comboBoxCtrlXML.Element("GroupType").Value);
            // TryGetElementValue returns null for a missing element, so Item and Index keep their
            // defaults. An element that is present but empty yields "" and is still applied.
            if (TryGetElementValue(comboBoxCtrlXML, "Item") != null)
                deserializedComboBox.Item = TryGetElementValue(comboBoxCtrlXML, "Item");

            // Index is parsed with Int32.Parse under the current culture. Non-integer text such as
            // "1.0" or "" throws FormatException.
            if (TryGetElementValue(comboBoxCtrlXML, "Index") != null)
                deserializedComboBox.Index = Int32.Parse(TryGetElementValue(comboBoxCtrlXML, "Index"));

            return deserializedComboBox;
        }

        /// <summary>
        /// Every property here is optional and applied only when its element exists, so a notation
        /// label saved with fewer fields still loads, and missing fields keep the control's
        /// defaults.
        /// </summary>
        private NotationLabelCtrl DeserializeNotationLabelCtrl(XElement notationLabelCtrlXML, string partName, double GalroNiaUpdateVer)
        {
            NotationLabelCtrl deserializedNotationLabel = new NotationLabelCtrl();

            // 1. Deserialize NotationLabel Object itself

            var eTop = notationLabelCtrlXML.Elements("Top");
            // Top and Left are parsed as Int16. They must be whole numbers from -32768 to 32767:
            // "12" works, while "12.5" throws FormatException and "40000" throws
            // OverflowException.
            if (eTop.Count() != 0)
                deserializedNotationLabel.Top = Int16.Parse(notationLabelCtrlXML.Element("Top").Value, System.Globalization.CultureInfo.InvariantCulture);
            var eLeft = notationLabelCtrlXML.Elements("Left");
            if (eLeft.Count() != 0)
                deserializedNotationLabel.Left = Int16.Parse(notationLabelCtrlXML.Element("Left").Value, System.Globalization.CultureInfo.InvariantCulture);
            var eWidth = notationLabelCtrlXML.Elements("Width");
            if (eWidth.Count() != 0)
                deserializedNotationLabel.Width = Double.Parse(notationLabelCtrlXML.Element("Width").Value, System.Globalization.CultureInfo.InvariantCulture);
            var eHeight = notationLabelCtrlXML.Elements("Height");
            if (eHeight.Count() != 0)
                deserializedNotationLabel.Height = Double.Parse(notationLabelCtrlXML.Element("Height").Value, System.Globalization.CultureInfo.InvariantCulture);
            var eText = notationLabelCtrlXML.Elements("Text");
            if (eText.Count() != 0)
                deserializedNotationLabel.Text = notationLabelCtrlXML.Element("Text").Value;
            var eBackground = notationLabelCtrlXML.Elements("Background");
            if (eBackground.Count() != 0)
                deserializedNotationLabel.Background = new SolidColorBrush(getColorFromHexString(notationLabelCtrlXML.Element("Background").Value));
            var eFontFamily = notationLabelCtrlXML.Elements("FontFamily");
            if (eFontFamily.Count() != 0)
                deserializedNotationLabel.FontFamily = new FontFamily(notationLabelCtrlXML.Element("FontFamily").Value);
            var eFontSize = notationLabelCtrlXML.Elements("FontSize");
            if (eFontSize.Count() != 0)
                deserializedNotationLabel.FontSize = Double.Parse(notationLabelCtrlXML.Element("FontSize").Value, System.Globalization.CultureInfo.InvariantCulture);
            var eForeground = notationLabelCtrlXML.Elements("Foreground");
            if (eForeground.Count() != 0)
                deserializedNotationLabel.Foreground = new SolidColorBrush(getColorFromHexString(notationLabelCtrlXML.Element("Foreground").Value));
            var eFontStyle = notationLabelCtrlXML.Elements("FontStyle");
            // FontStyleConverter turns names such as "Italic" or "Normal" into a FontStyle and
            // throws on unrecognised text.
            if (eFontStyle.Count() != 0)
                deserializedNotationLabel.FontStyle = (FontStyle)new FontStyleConverter().ConvertFromString(notationLabelCtrlXML.Element("FontStyle").Value);
            var eFontWeight = notationLabelCtrlXML.Elements("FontWeight");
            // Unlike FontStyle, an unknown weight name does not throw; getFontWeightFromString
            // maps it to Normal.
            if (eFontWeight.Count() != 0)
                deserializedNotationLabel.FontWeight = this.getFontWeightFromString(notationLabelCtrlXML.Element("FontWeight").Value);



            return deserializedNotationLabel;
        }

        /// <summary>
        /// Returns the Value of the first child with the given name, or defaultValue (null unless
        /// supplied) when there is none. An empty element returns "", not the default.
        /// </summary>
        private static string TryGetElementValue(XElement parentEl, string elementName, string defaultValue = null)
        {
            XElement foundEl = parentEl.Element(elementName);
            if (foundEl != null)
            {
                return foundEl.Value;
            }
            else
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Maps a weight name to the matching FontWeights member. The match is case-sensitive.
        /// </summary>
        private FontWeight getFontWeightFromString(string fontWeight)
        {
            FontWeight fontWeightReturn = new FontWeight();

            /*
             Black, Bold, DemiBold, ExtraBlack, ExtraBold, ExtraLight, Heavy, Light, Medium,
             * Normal, Regular, SemiBold, Thin, UltraBlack, UltraBold, UltraLight
             */
            switch (fontWeight)
            {
                // Several names map to weights with the same numeric value, for example Heavy and
                // Black, or Normal and Regular, so they render identically.
                case "Black":
                    fontWeightReturn = FontWeights.Black;
                    break;
                case "Bold":
                    fontWeightReturn = FontWeights.Bold;
                    break;
                case "DemiBold":
                    fontWeightReturn = FontWeights.DemiBold;
                    break;
                case "ExtraBlack":
                    fontWeightReturn = FontWeights.ExtraBlack;
                    break;
                case "ExtraBold":
                    fontWeightReturn = FontWeights.ExtraBold;
                    break;
                case "ExtraLight":
                    fontWeightReturn = FontWeights.ExtraLight;
                    break;
                case "Heavy":
                    fontWeightReturn = FontWeights.Heavy;
                    break;
                case "Light":
                    fontWeightReturn = FontWeights.Light;
                    break;
                case "Medium":
                    fontWeightReturn = FontWeights.Medium;
                    break;
                case "Normal":
                    fontWeightReturn = FontWeights.Normal;
                    break;
                case "Regular":
                    fontWeightReturn = FontWeights.Regular;
                    break;
                case "SemiBold":
                    fontWeightReturn = FontWeights.SemiBold;
                    break;
                case "Thin":
                    fontWeightReturn = FontWeights.Thin;
                    break;
                case "UltraBlack":
                    fontWeightReturn = FontWeights.UltraBlack;
                    break;
                case "UltraBold":
                    fontWeightReturn = FontWeights.UltraBold;
                    break;
                case "UltraLight":
                    fontWeightReturn = FontWeights.UltraLight;
                    break;
                // Any unmatched name falls back to Normal: a null string, "", or "bold" in lower
                // case (which misses the case-sensitive match).
                default:
                    fontWeightReturn = FontWeights.Normal;
                    break;
            }

            return fontWeightReturn;
        }

        #endregion
    }
}
