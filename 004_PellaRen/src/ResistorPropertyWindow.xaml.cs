using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace PellaRen
{
    /// <summary>
    /// Interaction logic for ResistorPropertyWindow.xaml
    /// </summary>
    public partial class ResistorPropertyWindow : Window
    {
        public ResistorPropertyWindow()
        {
            InitializeComponent();
            // The Close command is routed to CloseHotkey. Its parameter selects confirm or cancel.
            this.CommandBindings.Add(new CommandBinding(ApplicationCommands.Close, CloseHotkey));
            mainWindow = Application.Current.MainWindow as MainWindow;
            // The dialog takes the main window's canvas colour. This requires
            // Application.Current.MainWindow to be a MainWindow.
            LayoutRoot.Background = mainWindow.CanvasColorButton.Background;
            OK_button.Focus();
        }

        /// <summary>
        /// A flag indicating whether the property changes are approved
        /// </summary>
        public bool OK_btn_click = false;


        // declare mainWindow
        MainWindow mainWindow;

        private void CloseHotkey(object sender, ExecutedRoutedEventArgs e)
        {
            // Any parameter other than "OK" or "Cancel" leaves the dialog open.
            if (e.Parameter.ToString() == "OK")
            {
                OK_Click(sender, e);
            }
            else if (e.Parameter.ToString() == "Cancel")
            {
                Cancel_Click(sender, e);
            }
        }

        /// <summary>
        /// Event handler for the BUTTON OK has been clicked
        /// </summary>
        /// <param name="sender">The source of the triggered event.</param>
        /// <param name="e">Arguments for the event handler.</param>
        void OK_Click(object sender, RoutedEventArgs e)
        {
            // The flag must be set before Close, because the caller may read it as soon as the
            // window closes.
            OK_btn_click = true;
            this.Close();
        }

        /// <summary>
        /// Event handler for the BUTTON Cancel has been clicked
        /// </summary>
        /// <param name="sender">The source of the triggered event.</param>
        /// <param name="e">Arguments for the event handler.</param>
        void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Event handler Radio button on the Resistor Control
        /// </summary>
        /// <param name="sender">The source of the triggered event.</param>
        /// <param name="e">Arguments for the event handler.</param>
        void CheckResistorSel(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Event handler Radio button on the FET Control
        /// </summary>
        /// <param name="sender">The source of the triggered event.</param>
        /// <param name="e">Arguments for the event handler.</param>
        void CheckFETSel(object sender, RoutedEventArgs e)
        {
        }

        void CheckDCRSel(object sender, RoutedEventArgs e)
        {
        }

        void CheckRonSel(object sender, RoutedEventArgs e)
        {
        }
    }
}
