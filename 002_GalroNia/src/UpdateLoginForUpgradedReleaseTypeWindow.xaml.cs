using System.Windows;

namespace GalroNia
{
    /// <summary>
    /// Takes the intranet login that the upgraded (FAE/Factory) release types are synced with and
    /// keeps it in the settings; the login itself is checked by the release sync.
    /// </summary>
    public partial class UpdateLoginForUpgradedReleaseTypeWindow : Window
    {
        public UpdateLoginForUpgradedReleaseTypeWindow()
        {
            InitializeComponent();
            UserNameTextBox.Text = Properties.Settings.Default.UpgradedReleaseUserName;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            ToolSearchWindow.updateUpgradedSavedLoginInfo(UserNameTextBox.Text, UserPasswordBox.Password);
            ToolSearchWindow.updateLastRecordedUpgradedLoginInfoSaveDate();
            this.Close();
        }
    }
}
