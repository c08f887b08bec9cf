/*
 * A WPF window whose constructor only loads its markup-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace PellaRen {
    public partial class CustomFontDialog : Window {
        public CustomFontDialog() {
            // Named controls from the markup are usable only after this call.
            InitializeComponent();
        }
    }
}
