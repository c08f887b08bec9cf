using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace PellaRen
{
    //The class for the propwerty  window of the power supply, the parent of both the battery and input source.
    public partial class PowerPropertyWindow : Window
    {   
        /// <summary>
        /// The caller reads this after the window has closed; Cancel, Escape and the title-bar
        /// close all leave it false.
        /// </summary>
        public bool OK_btn_click = false;//true if user clicks okay and submits changes, false otherwise
        private MainWindow mainWindow;
        public PowerPropertyWindow()
        {
            InitializeComponent();

            OK_button.Focus();//default focus to okay button
            Text_input.MaxLines = 1;
            Vomax_input.MaxLines = 1;
            Vomin_input.MaxLines = 1;
            Votyp_input.MaxLines = 1;
            Iomax_input.MaxLines = 1;
            
            // MaxLength limits only what the user types; text set from code can be longer.
            Text_input.MaxLength = 20;
            Vomax_input.MaxLength = 8;
            Vomin_input.MaxLength = 8;
            Votyp_input.MaxLength = 8;
            Iomax_input.MaxLength = 8;

            // The Enter and Escape key bindings in the XAML send Close with OK or Cancel, and
            // without this binding those keys do nothing.
            this.CommandBindings.Add(new System.Windows.Input.CommandBinding(System.Windows.Input.ApplicationCommands.Close, CloseHotkey));
            mainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
            // The background comes from the main window's CanvasColorButton, so this window has to
            // be built while that main window exists.
            LayoutRoot.Background = mainWindow.CanvasColorButton.Background;
           
        }

        //ESC or ENTER to close the popup- ENTER answers as yes (same as okay window)
        private void CloseHotkey(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter.ToString() == "OK")
            {
                OK_Click(sender, e);
            }
            else if (e.Parameter.ToString() == "Cancel")
            {
                Cancel_Click(sender, e);
            }
        }
    
        //if user clicks cancel
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Window.Close();
        }

        //if this is clicked, then this indicates that the new propwerty are to be submitted
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // This is set before Close so the flag is already true when the caller goes on.
            OK_btn_click = true;
            Window.Close();
        }
   
    }
}
