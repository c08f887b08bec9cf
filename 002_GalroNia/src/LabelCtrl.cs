/*
 * Extends the WPF Label with five dependency properties, so XAML can set or bind a rail number,
 * value type, display type, group type and text on each label through plain CLR wrappers.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace GalroNia
{
    class LabelCtrl: Label
    {
        /// <summary>
        /// Registered under the name OutputRailNum, which XAML and bindings use rather than the
        /// field name; a label that sets nothing reads OutputRail1.
        /// </summary>
        public static readonly DependencyProperty outputRailNumProperty = DependencyProperty.Register(
            "OutputRailNum", typeof(EnumTypes.enumOutputRailNum), typeof(LabelCtrl),
            new PropertyMetadata(EnumTypes.enumOutputRailNum.OutputRail1));

        /// <summary>
        /// Defaults to None when nothing is set, as do the display and group types below.
        /// </summary>
        public static readonly DependencyProperty valueTypeProperty = DependencyProperty.Register(
            "ValueType", typeof(EnumTypes.enumLabelValueType), typeof(LabelCtrl),
            new PropertyMetadata(EnumTypes.enumLabelValueType.None));
        
        public static readonly DependencyProperty displayTypeProperty = DependencyProperty.Register(
            "DisplayType", typeof(EnumTypes.enumLabelDispType), typeof(LabelCtrl),
            new PropertyMetadata(EnumTypes.enumLabelDispType.None));

        public static readonly DependencyProperty groupTypeProperty = DependencyProperty.Register(
            "GroupType", typeof(EnumTypes.enumLabelGroupType), typeof(LabelCtrl),
            new PropertyMetadata(EnumTypes.enumLabelGroupType.None));

        /// <summary>
        /// Text is a separate property registered on this class, apart from the inherited Content,
        /// and defaults to the string Label.
        /// </summary>
        public static readonly DependencyProperty textProperty = DependencyProperty.Register(
            "Text", typeof(string), typeof(LabelCtrl), new PropertyMetadata("Label"));

       
        public EnumTypes.enumOutputRailNum OutputRailNum
        {
            // The cast holds because registration fixes this property's type to the enum, so
            // GetValue returns that type or its default.
            get { return (EnumTypes.enumOutputRailNum)GetValue(outputRailNumProperty); }
            set { SetValue(outputRailNumProperty, value); }
        }

        public EnumTypes.enumLabelValueType ValueType
        {
            get { return (EnumTypes.enumLabelValueType)GetValue(valueTypeProperty); }
            set { SetValue(valueTypeProperty, value); }
        }

        public EnumTypes.enumLabelDispType DisplayType
        {
            get { return (EnumTypes.enumLabelDispType)GetValue(displayTypeProperty); }
            set { SetValue(displayTypeProperty, value); }
        }

        public EnumTypes.enumLabelGroupType GroupType
        {
            get { return (EnumTypes.enumLabelGroupType)GetValue(groupTypeProperty); }
            set { SetValue(groupTypeProperty, value); }
        }

        //Because label is not a suitable class that accepts a string as a source for xaml display binding
        //Add the text in this class
        public string Text
        {
            get { return (string)GetValue(textProperty); }
            set { SetValue(textProperty, value); }
        }

    }
}
