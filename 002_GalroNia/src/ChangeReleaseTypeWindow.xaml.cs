using System.Windows;

namespace GalroNia
{
    /// <summary>
    /// Changes the release type (user group). Going back to Customer syncs the customer release;
    /// FAE or Factory is set only when the intranet login grants that access, and the release is
    /// then synced through the main window's login check.
    /// </summary>
    public partial class ChangeReleaseTypeWindow : Window
    {
        private MainWindow mainWindow;

        public ChangeReleaseTypeWindow(MainWindow mainWindow, ToolSearchWindow toolSearchWindow)
        {
            InitializeComponent();
            this.mainWindow = mainWindow;
            // If the saved type matches none of the three names, no button starts checked.
            string releaseType = Properties.Settings.Default.ReleaseType;
            CustomerRadioButton.IsChecked = releaseType == "Customer";
            FAERadioButton.IsChecked = releaseType == "FAE";
            FactoryRadioButton.IsChecked = releaseType == "Factory";
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            if (CustomerRadioButton.IsChecked == true)
            {
                Properties.Settings.Default.ReleaseType = "Customer";
                Properties.Settings.Default.Save();
                // The Customer path asks for no login, and the window closes before the sync call.
                this.Close();
                mainWindow.trySyncReleaseForDowngrades();
                return;
            }

            string wantedReleaseType = FactoryRadioButton.IsChecked == true ? "Factory" : FAERadioButton.IsChecked == true ? "FAE" : null;
            // If no button is checked, the click does nothing and the window stays open.
            if (wantedReleaseType == null) return;

            var result = mainWindow.CheckConnectionToWayfarerFindIdentity(UserNameTextBox.Text, UserPasswordBox.Password);
            // Item1 must be true for either group. Item2 then grants FAE and Item3 grants Factory.
            bool hasAccess = result.Item1 && (wantedReleaseType == "FAE" ? result.Item2 : result.Item3);
            if (!hasAccess)
            {
                MessageBox.Show("You Currently Do Not Have the Required Access To " + wantedReleaseType + " User Group Files / Programs. Please Make Sure You Have an Internet Connection, an Intranet Account and Login Info. is Correct", "Not Accessible", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Login details are stored only after access is confirmed, and before the release type
            // changes.
            ToolSearchWindow.updateUpgradedSavedLoginInfo(UserNameTextBox.Text, UserPasswordBox.Password);
            ToolSearchWindow.updateLastRecordedUpgradedLoginInfoSaveDate();
            Properties.Settings.Default.ReleaseType = wantedReleaseType;
            Properties.Settings.Default.Save();
            this.Close();
            mainWindow.trySyncRelease();
        }
    }
}
