using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace PellaRen
{
    //The class for the pop up to rename a tab
    public partial class TabRenameWindow : Window
    {
        private MainWindow mainWindow;
        public bool OK_btn_click = false;//true if the user clicks then ok button, false otherwise

        public TabRenameWindow()
        {
            InitializeComponent();

            Text_input.MaxLines = 1;
            // Names longer than 30 characters cannot be typed, but a name set from code is not
            // cut.
            Text_input.MaxLength = 30;
           
            // This routes the Enter and Escape key bindings from the XAML to CloseHotkey.
            this.CommandBindings.Add(new System.Windows.Input.CommandBinding(System.Windows.Input.ApplicationCommands.Close, CloseHotkey));
            mainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
            LayoutRoot.Background = mainWindow.CanvasColorButton.Background;
            // Focus goes to the text box rather than OK, so the user can type the new name at once
            // and press Enter.
            Text_input.Focus();
        }
        
        //ESC or ENTER to close the popup- ENTER answers as yes (same as okay window)
        private void CloseHotkey(object sender, ExecutedRoutedEventArgs e)
        {
            // Enter closes as OK, so OK_btn_click becomes true, while Escape leaves it false.
            if (e.Parameter.ToString() == "OK")
            {
                OK_button_Click(sender, e);
            }
            else if (e.Parameter.ToString() == "Cancel")
            {
                Cancel_button_Click(sender, e);
            }
        }

        //ok button clicked
        private void OK_button_Click(object sender, RoutedEventArgs e)
        {
            OK_btn_click = true;
            Window.Close();
        }

        //cancel clicked
        private void Cancel_button_Click(object sender, RoutedEventArgs e)
        {
            Window.Close();
        }
     

    
    }
}
