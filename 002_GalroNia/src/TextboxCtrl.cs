/*
 * A TextBox that carries four enum-valued dependency properties, an output rail number, a value
 * type, a display type and a group type, so XAML, styles or other code can tag each box with them;
 * the code here only stores these values and attaches no behaviour to them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using static GalroNia.EnumTypes;
using System.Windows.Controls.Primitives;

namespace GalroNia
{
    class TextboxCtrl : TextBox
    {
        /// <summary>
        /// A new box defaults to OutputRail1 until a value is assigned.
        /// </summary>
        public static readonly DependencyProperty outputRailNumProperty =
            DependencyProperty.Register("OutputRailNum",
            typeof(EnumTypes.enumOutputRailNum),
            typeof(TextboxCtrl),
            new PropertyMetadata(EnumTypes.enumOutputRailNum.OutputRail1));

        /// <summary>
        /// The wrapper only calls GetValue and SetValue, so bindings and styles that set the
        /// dependency property directly bypass this setter.
        /// </summary>
        public EnumTypes.enumOutputRailNum OutputRailNum
        {
            get { return (EnumTypes.enumOutputRailNum)GetValue(outputRailNumProperty); }
            set { SetValue(outputRailNumProperty, value); }
        }

        /// <summary>
        /// Value type, display type and group type all default to None, which a box keeps unless a
        /// value is set.
        /// </summary>
        public static readonly DependencyProperty valueTypeProperty =
            DependencyProperty.Register("ValueType",
            typeof(EnumTypes.enumTextboxValueType),
            typeof(TextboxCtrl),
            new PropertyMetadata(EnumTypes.enumTextboxValueType.None));

        public EnumTypes.enumTextboxValueType ValueType
        {
            get { return (EnumTypes.enumTextboxValueType)GetValue(valueTypeProperty); }
            set { SetValue(valueTypeProperty, value); }
        }

        public static readonly DependencyProperty displayTypeProperty =
            DependencyProperty.Register("DisplayType",
            typeof(EnumTypes.enumTextboxDispType),
            typeof(TextboxCtrl),
            new PropertyMetadata(EnumTypes.enumTextboxDispType.None));

        public EnumTypes.enumTextboxDispType DisplayType
        {
            get { return (EnumTypes.enumTextboxDispType)GetValue(displayTypeProperty); }
            set { SetValue(displayTypeProperty, value); }
        }

        public static readonly DependencyProperty groupTypeProperty =
            DependencyProperty.Register("GroupType",
            typeof(EnumTypes.enumTextboxGroupType),
            typeof(TextboxCtrl),
            new PropertyMetadata(EnumTypes.enumTextboxGroupType.None));

        public EnumTypes.enumTextboxGroupType GroupType
        {
            get { return (EnumTypes.enumTextboxGroupType)GetValue(groupTypeProperty); }
            set { SetValue(groupTypeProperty, value); }
        }
    }
}
