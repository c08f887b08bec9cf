/*
 * Holds one entry's settings as a plain property bag: textbox and combo box value kinds, a
 * property name to bind to and a WPF value converter; nothing is validated.
 */
namespace GalroNia
{
    class Entry
    {
        private EnumTypes.enumTextboxValueType _tbValueType;
        private string _bindingTo;
        private System.Windows.Data.IValueConverter _bindingConverter;
        private EnumTypes.enumComboBoxValueType _cbValueType;

        public EnumTypes.enumTextboxValueType TextboxValueType
        {
            get { return _tbValueType; }
            set { _tbValueType = value; }
        }
        /// <summary>
        /// Stored as given; the name is not checked against any real property here.
        /// </summary>
        public string BindingToPropertyName
        {
            get { return _bindingTo; }
            set { _bindingTo = value; }
        }
        /// <summary>
        /// Null until set, as no default is assigned.
        /// </summary>
        public System.Windows.Data.IValueConverter BindingConverter
        {
            get { return this._bindingConverter; }
            set { _bindingConverter = value; }
        }
        public EnumTypes.enumComboBoxValueType ComboBoxValueType
        {
            get { return _cbValueType; }
            set { _cbValueType = value; }
        }
    }
}
