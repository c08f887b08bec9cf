/*
 * Dialog holding the Text, Inom and Ipk inputs, which records whether it was closed through OK. It
 * takes its background from the main window's canvas color button, and its radio buttons highlight
 * whichever of Inom or Ipk is selected.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace PellaRen
{
    /// <summary>
    /// Dialog to set properties of Load
    /// </summary>
    public partial class LoadPropertyWindow : Window
    {
        /// <summary>
        /// Stays false unless OK_Click runs, so after the window closes it tells an OK close apart
        /// from Cancel or any other close.
        /// </summary>
        public bool OK_btn_click = false;

        private MainWindow mainWindow;

        public LoadPropertyWindow()
        {
            this.InitializeComponent();

            OK_button.Focus();

            Text_input.MaxLines = 1;
            Inom_input.MaxLines = 1;
            Ipk_input.MaxLines = 1;

            // Text accepts up to 20 characters, and Inom and Ipk up to 8, each on one line.
            Text_input.MaxLength = 20;
            Inom_input.MaxLength = 8;
            Ipk_input.MaxLength = 8;

            //keyboard accelerator
            CommandBinding cmdBinding = new CommandBinding(ApplicationCommands.Close, CloseHotkey);
            // The Close command is routed to CloseHotkey, whose parameter picks the OK or Cancel
            // path.
            this.CommandBindings.Add(cmdBinding);

            // Assumes the main window is a MainWindow; ChangeColor keeps this button's background
            // equal to the canvas color.
            mainWindow = Application.Current.MainWindow as MainWindow;
            LayoutRoot.Background = mainWindow.CanvasColorButton.Background;
        }

        private void CloseHotkey(object sender, ExecutedRoutedEventArgs e)
        {
            // The parameter must be non-null; any value other than "OK" or "Cancel" leaves the
            // window open.
            if (e.Parameter.ToString() == "OK")
            {
                OK_Click(sender, e);
            }
            else if (e.Parameter.ToString() == "Cancel")
            {
                Cancel_Click(sender, e);
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Window.Close();
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            OK_btn_click = true;
            Window.Close();
        }

        private void Check_RB(object sender, EventArgs e)
        {
            // Check_RB can run while InitializeComponent is still creating the named controls, so
            // it does nothing until all six exist.
            if (NomSelect != null &&
                PkSelect != null &&
                Inom_input_Label != null &&
                Ipk_input_Label != null &&
                Inom_input != null &&
                Ipk_input != null)
            {
                // Both fields are reset first so only the checked option stays highlighted. If
                // neither button is checked, both stay plain.
                this.Ipk_input.Background = Brushes.White;
                this.Ipk_input_Label.FontWeight = FontWeights.Regular;
                this.Inom_input.Background = Brushes.White;
                this.Inom_input_Label.FontWeight = FontWeights.Regular;

                if (PkSelect.IsChecked == true)
                {
                    Ipk_input.Background = Brushes.PaleTurquoise;
                    Ipk_input_Label.FontWeight = FontWeights.Bold;
                }
                else if (NomSelect.IsChecked == true)
                {
                    Inom_input.Background = Brushes.PaleTurquoise;
                    Inom_input_Label.FontWeight = FontWeights.Bold;
                }
            }
        }

    }
}
