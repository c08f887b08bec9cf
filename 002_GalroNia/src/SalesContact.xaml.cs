using System.Windows;

namespace GalroNia
{
    /// <summary>
    /// Shows how to reach sales, from the main window's sales contact button.
    /// </summary>
    public partial class SalesContact : Window
    {
        public SalesContact()
        {
            InitializeComponent();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
