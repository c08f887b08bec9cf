using System.Windows.Controls;
using System.Windows;
using GalroNia;
namespace GalroNia
{
    /// <summary>
    /// A button that carries display type, rail number and alternate captions as dependency
    /// properties so templates and triggers can bind to them.
    /// </summary>
    class ButtonCtrl : Button
    {
        public EnumTypes.enumButtonDispType DisplayType
        {
            get
            {
                return (EnumTypes.enumButtonDispType)GetValue(displayTypeProperty);
            }
            set
            {
                SetValue(displayTypeProperty, value);
            }
        }
        /// <summary>
        /// Until the display type is set, it reads None.
        /// </summary>
        public static readonly DependencyProperty displayTypeProperty = DependencyProperty.Register(
                                                                     "DisplayType",
                                                                     typeof(EnumTypes.enumButtonDispType),
                                                                     typeof(ButtonCtrl),
                                                                     new PropertyMetadata(EnumTypes.enumButtonDispType.None));
        /// <summary>
        /// The two setup captions and Text are separate properties, each defaulting to "Button", so
        /// a template can switch between them without losing either.
        /// </summary>
        public static readonly DependencyProperty TextOptSetupProperty = DependencyProperty.Register(
                                                                     "TextOptSetup",
                                                                     typeof(string),
                                                                     typeof(ButtonCtrl),
                                                                     new PropertyMetadata("Button"));
        public static readonly DependencyProperty TextDefaultSetupProperty = DependencyProperty.Register(
                                                                     "TextDefaultSetup",
                                                                     typeof(string),
                                                                     typeof(ButtonCtrl),
                                                                     new PropertyMetadata("Button"));
        public static readonly DependencyProperty textProperty = DependencyProperty.Register(
                                                                     "Text",
                                                                     typeof(string),
                                                                     typeof(ButtonCtrl),
                                                                     new PropertyMetadata("Button"));
        /// <summary>
        /// Until set, the button belongs to the first output rail.
        /// </summary>
        public static readonly DependencyProperty outputRailNumProperty = DependencyProperty.Register(
                                                                     "OutputRailNum",
                                                                     typeof(EnumTypes.enumOutputRailNum),
                                                                     typeof(ButtonCtrl),
                                                                     new PropertyMetadata(EnumTypes.enumOutputRailNum.OutputRail1));

        public string TextOptSetup
        {
            get
            {
                return (string)GetValue(TextOptSetupProperty);
            }
            set
            {
                SetValue(TextOptSetupProperty, value);
            }
        }
        public string TextDefaultSetup
        {
            get
            {
                return (string)GetValue(TextDefaultSetupProperty);
            }
            set
            {
                SetValue(TextDefaultSetupProperty, value);
            }
        }
        public string Text
        {
            get
            {
                return (string)GetValue(textProperty);
            }
            set
            {
                SetValue(textProperty, value);
            }
        }
        /// <summary>
        /// Reads and writes go through the dependency property, so bindings and styles see the same
        /// value.
        /// </summary>
        public EnumTypes.enumOutputRailNum OutputRailNum
        {
            get
            {
                return (EnumTypes.enumOutputRailNum)GetValue(outputRailNumProperty);
            }
            set
            {
                SetValue(outputRailNumProperty, value);
            }
        }
    }
}
