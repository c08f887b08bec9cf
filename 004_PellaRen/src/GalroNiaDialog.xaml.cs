using System.Windows;
using System.Windows.Controls;

namespace PellaRen
{
    /// <summary>
    /// Interaction logic for GalroNiaDialog.xaml
    /// </summary>
    public partial class GalroNiaDialog : Window
    {
        /// <summary>
        /// The constructor sets no text; txtQuestion and Button1-3 start empty.
        /// </summary>
        public GalroNiaDialog()
        {
            InitializeComponent();
        }
    }
}
