using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace PellaRen
{
  /// <summary>
  /// ClassFor changing comment style.
  /// </summary>
    public partial class ChangeCommentStyle : Window
    {
      /// <summary>
      /// Necessary variable used to check if OK button is clicked.
      /// </summary>
      public bool OK_btn_click=false;
      /// <summary>
      /// Constructor for changing style.
      /// </summary>
      public ChangeCommentStyle()
        {
            InitializeComponent();
            Microsoft.Expression.Controls.LineArrow temp = new Microsoft.Expression.Controls.LineArrow();
        }
      /// <summary>
      /// Method for perfomring when okbutton is clicked
      /// </summary>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
          // Set before closing so the caller can tell OK from Cancel or the window being closed
          // after the dialog returns.
          OK_btn_click = true;
          this.Close();
        }
 /// <summary>
 /// Method for perfomring when cancel button is clicked.
 /// </summary>
        private void CANCELButton_Click(object sender, RoutedEventArgs e)
        {
          // Closing without setting OK_btn_click leaves it false, which the caller treats as a
          // cancel.
          this.Close();
        }

 
        private void SelectSize_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
    }
}
