#pragma warning disable 1591

namespace PellaRen {
    partial class LDOPropertyWindow {

        private void AdvButtonClick(object sender, System.Windows.RoutedEventArgs e)
        {
            if (LayoutRoot.IsVisible)
            {
                LayoutRoot.Visibility = System.Windows.Visibility.Collapsed;
                this.AdvSettingRoot.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                LayoutRoot.Visibility = System.Windows.Visibility.Visible;
                this.AdvSettingRoot.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        private void CloseHotkey(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            if (e.Parameter.ToString() == "OK")
                OK_Click(sender, e);
            else if (e.Parameter.ToString() == "Cancel")
                Cancel_Click(sender, e);
        }

    }
}

#pragma warning restore 1591
