using System.Windows;
using System.Windows.Controls;

namespace PellaRen
{
    public partial class TextEditWindow : Window
    {
        /// <summary>
        /// Callers read this after the window closes to tell OK from Cancel or any other close.
        /// </summary>
        public bool OK_btn_click = false; // Flag for if the user clicked OK, defaults to false

        private MainWindow mainWindow;

        // Constructor for the class
        public TextEditWindow()
        {
            InitializeComponent();

            this.CommandBindings.Add(new System.Windows.Input.CommandBinding(System.Windows.Input.ApplicationCommands.Close, CloseHotkey));

            // This takes the application's main window.
            // The cast gives null if the main window is not a MainWindow, and the next line then
            // throws.
            mainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
            this.LayoutRoot.Background = mainWindow.CanvasColorButton.Background;
        }

        // Handler function that will execute the hotkey behavior
        private void CloseHotkey(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // Only the parameter values "OK" and "Cancel" act; the Ctrl+W binding sends "OK".
            if (e.Parameter.ToString() == "OK")
                OKClick(sender, e);
            else if (e.Parameter.ToString() == "Cancel")
                CancelClick(sender, e);
        }

        // Event handler that is used for both the OK button and the ctrl+w
        // OKbutton hotkey
        private void OKClick(object sender, RoutedEventArgs e)
        {
            OK_btn_click = true; // Set flag to true so we know user clicked ok
            // Window is the x:Name of this window, set in the XAML.
            Window.Close(); // Close the window
        }

        // Event handler for the Cancel button click
        private void CancelClick(object sender, RoutedEventArgs e)
        {
            Window.Close(); // Close the window
        }
    }
}
