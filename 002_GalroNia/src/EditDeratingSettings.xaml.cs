/*
 * Shows a dialog with three checkboxes that switch capacitor, RdsOn and DCR derating on or off,
 * and exposes each choice as a boolean dependency property. The constructor seeds both the
 * checkboxes and the properties from the caller's values. The submit handler copies the checkbox
 * states into the properties before closing. The cancel handler closes without copying, so the
 * properties keep their starting values.
 */
using System.Windows;
using System.Windows.Controls;

namespace GalroNia
{
    /// <summary>
    /// Interaction logic for EditDeratingSettings.xaml
    /// </summary>

    public partial class EditDeratingSettings : Window
    {
        #region dependency properties
        /// <summary>
        /// Each property is registered under the name of its wrapper property with a default of
        /// false, which the constructor replaces with the caller's values.
        /// </summary>
        public static readonly DependencyProperty buttonOkPressedProperty =
    DependencyProperty.Register("buttonOkPressed", typeof(bool), typeof(EditDeratingSettings), new PropertyMetadata(false));

        public static readonly DependencyProperty dcDeratingEnabledProperty =
DependencyProperty.Register("dcDeratingEnabled", typeof(bool), typeof(EditDeratingSettings), new PropertyMetadata(false));

        public static readonly DependencyProperty rdsOnDeratingEnabledProperty =
DependencyProperty.Register("rdsOnDeratingEnabled", typeof(bool), typeof(EditDeratingSettings), new PropertyMetadata(false));

        public static readonly DependencyProperty dcrDeratingEnabledProperty =
DependencyProperty.Register("dcrDeratingEnabled", typeof(bool), typeof(EditDeratingSettings), new PropertyMetadata(false));
        #endregion

        #region properties

        public bool buttonOkPressed
        {
            get { return (bool)GetValue(buttonOkPressedProperty); }
            set { SetValue(buttonOkPressedProperty, value); }
        }

        public bool dcDeratingEnabled
        {
            get { return (bool)GetValue(dcDeratingEnabledProperty); }
            set { SetValue(dcDeratingEnabledProperty, value); }
        }

        public bool rdsOnDeratingEnabled
        {
            get { return (bool)GetValue(rdsOnDeratingEnabledProperty); }
            set { SetValue(rdsOnDeratingEnabledProperty, value); }
        }

        public bool dcrDeratingEnabled
        {
            get { return (bool)GetValue(dcrDeratingEnabledProperty); }
            set { SetValue(dcrDeratingEnabledProperty, value); }
        }
        #endregion
        public   EditDeratingSettings(bool CapacitorDeratingEnabled, bool RdsOnDeratingEnabled, bool DcrDeratingEnabled)
        {
            InitializeComponent();
            dcDeratingCheckBox.IsChecked = CapacitorDeratingEnabled;
            // The property is set alongside the checkbox so that a caller reading it after a
            // cancel gets this argument rather than the registered default.
            dcDeratingEnabled = CapacitorDeratingEnabled;
            rdsOnDeratingCheckBox.IsChecked = RdsOnDeratingEnabled;
            rdsOnDeratingEnabled = RdsOnDeratingEnabled;
            dcrDeratingCheckBox.IsChecked = DcrDeratingEnabled;
            dcrDeratingEnabled = DcrDeratingEnabled;

            buttonOkPressed = true;


        }
        private void Submitbutton_Click(object sender, RoutedEventArgs e)
        {

            string ib = System.Globalization.CultureInfo.CurrentCulture.Name;

            // IsChecked is a nullable bool, so each checkbox must hold true or false here, because
            // calling .Value on an indeterminate (null) state throws.
            dcDeratingEnabled = dcDeratingCheckBox.IsChecked.Value;
            rdsOnDeratingEnabled = rdsOnDeratingCheckBox.IsChecked.Value;
            dcrDeratingEnabled = dcrDeratingCheckBox.IsChecked.Value;
            Close();
        }


        /// <summary>
        /// Closes without reading the checkboxes, so any changes made in the dialog are dropped.
        /// </summary>
        private void Cancelbutton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

    }
}
