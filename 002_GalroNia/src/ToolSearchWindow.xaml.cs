/*
 * A WPF window lists the toolbox records that the current ReleaseType setting may see, and opens
 * the record whose button the user clicks. ShowAllTools builds a new PrideDor, filters its
 * Toolboxes through FindTools, and hands the result to the toolListsViewSource resource.
 * ChangeReleaseType calls ShowAllTools again after its dialog closes, so the list follows the new
 * setting. OpenTool_Click looks up the clicked record by its File value, reads its type flags, and
 * then checks four launch branches in turn; these copy or start files under the application's base
 * directory. The same file also holds a culture-aware number parser, writers for saved login
 * settings, a left-edge resize thumb that snaps to a grid, and a control that exposes solution
 * fields as dependency properties.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Data;
using System.Data;
using System.Windows.Media.Effects;
using System.ComponentModel;
using System.Data.Objects;

using System.IO;              
using Microsoft.Win32;

using System.Diagnostics;
using MathNet.Numerics.LinearAlgebra.Double;
using MathNet.Numerics.LinearAlgebra.Double.Solvers;

using MathNet.Numerics.Distributions;


namespace GalroNia
{
    /// <summary>
    /// Interaction logic for ToolSearchWindow.xaml
    /// </summary>
    public partial class ToolSearchWindow : Window
    {
        /// <summary>
        /// Only the MainWindow constructor sets this. The parameterless constructor leaves it null,
        /// and MenuItemUserGroup_Click passes it on as it stands.
        /// </summary>
        private MainWindow mainWindow;

        public ToolSearchWindow(MainWindow thisMainWindow)
        {
            InitializeComponent();
            mainWindow = thisMainWindow;
           
            // The list loads once here and is rebuilt only by ChangeReleaseType.
            ShowAllTools();
        }
        /// <summary>
        /// Used without a MainWindow. The Settings and Help menu items are disabled and hidden, and
        /// mainWindow stays null.
        /// </summary>
        public ToolSearchWindow()
        {
            InitializeComponent();

            SettingsMenuItem.IsEnabled = false;
            SettingsMenuItem.Visibility = System.Windows.Visibility.Hidden;

            HelpMenuItem.IsEnabled = false;
            HelpMenuItem.Visibility = System.Windows.Visibility.Hidden;

            ShowAllTools();
          
        }

        public void setingsForReleaseType()
        {
            string releaseType = Properties.Settings.Default.ReleaseType;
            switch (releaseType)
            {
                case "Factory":
                    break;
                case "FAE":
                    break;
                case "Customer":
                    break;          
                default:
                    break;
            }
            
        }


        /// <summary>
        /// A record is kept only when the access flag for the current ReleaseType is true. A null
        /// flag fails the == true test, and a ReleaseType other than the three names matches no
        /// record, which gives an empty list. The result is a deferred query that runs only when it
        /// is enumerated.
        /// </summary>
        public IQueryable<Toolbox> FindTools(PrideDor prideDor)
        {
            string releaseType = GalroNia.Properties.Settings.Default.ReleaseType;
            bool isCustomer = releaseType == "Customer";
            bool isFAE = releaseType == "FAE";
            bool isFactory = releaseType == "Factory";

            return AllToolboxTools(prideDor).Where(Tool => (isCustomer && Tool.CustomerAccess == true) || (isFAE && Tool.FAEAccess == true) || (isFactory && Tool.FactoryAccess == true));
        }
        public IQueryable<Toolbox> AllToolboxTools(PrideDor prideDor)
        {
            return prideDor.Toolboxes;
        }

        /// <summary>
        /// Matches on the File column, which OpenTool_Click fills from the button Tag. The query is
        /// deferred, and more than one record may match.
        /// </summary>
        private IQueryable<Toolbox> GetToolsList(PrideDor prideDor, string ToolName)
        {

            return from Tool in prideDor.Toolboxes
                   where Tool.File == ToolName                    
                   select Tool;
        }
        private void ShowAllTools()
        {

            try
            {
                PrideDor prideDor = new PrideDor();
                System.Windows.Data.CollectionViewSource toolListsViewSource = ((System.Windows.Data.CollectionViewSource)(FindResource("toolListsViewSource")));                
                // ToList runs the deferred query here, before prideDor is disposed two lines
                // below, so the view source holds finished objects.
                toolListsViewSource.Source = FindTools(prideDor).ToList();
                // With no sort descriptions, the list stays in the order the query returned.
                toolListsViewSource.SortDescriptions.Clear();
                prideDor.Dispose();
            }
            catch (Exception exp)
            {
                // Any failure, such as FindResource not finding the resource key, is shown as the
                // full exception text and the window stays open.
                MessageBox.Show(exp.ToString());
            }
        }
        /// <summary>
        /// The branches below are separate if blocks, not else-if, so one record can run more than
        /// one of them. A record with no flags set opens nothing.
        /// </summary>
        private void OpenTool_Click(Object sender, RoutedEventArgs e)
        {
            var item = e.OriginalSource as System.Windows.Controls.Button;
            // The Tag holds the File key of the record. First throws when no record has that key.
            string itemTag = (string)item.Tag;

            PrideDor prideDor = new PrideDor();

            var query = GetToolsList(prideDor, itemTag).First();

            string FileName = query.FileName;
            string File = query.File;
            // The cast to bool? followed by Convert.ToBoolean turns a null column value into
            // false, so an unset flag counts as off.
            bool isExcel = Convert.ToBoolean((bool?)query.IsExcel);
            bool isLTSpice = Convert.ToBoolean((bool?)query.IsLTSpice);

            bool isExcelFAE = Convert.ToBoolean((bool?)query.IsExcelFAE);
            bool isLTSpiceFAE = Convert.ToBoolean((bool?)query.IsLTSpiceFAE);
            bool isLTpowerPlannerFAE = Convert.ToBoolean((bool?)query.isEvteRexPlannerFAE);
            bool isLTpowerPlanner = Convert.ToBoolean((bool?)query.isEvteRexPlanner);

            bool isPDF = Convert.ToBoolean((bool?)query.isPDF);
            bool isPDFFAE = Convert.ToBoolean((bool?)query.isPDFFAE);

            // Every value needed later has been copied into locals above, so the context is
            // disposed before any file work starts.
            prideDor.Dispose();

            // The Excel branch runs only when an Excel flag is set and none of the isLTSpice or
            // planner flags are. PDF flags are not checked here, so a record flagged for both
            // Excel and PDF also reaches the PDF branch below.
            if ((isExcel || isExcelFAE) && (!isLTSpice && !isLTSpiceFAE) && (!isLTpowerPlanner && !isLTpowerPlannerFAE))
            {//Excel Tool procedure

                //Start Excel and get Application object.
                Microsoft.Office.Interop.Excel.Application xlapp = new Microsoft.Office.Interop.Excel.Application();


                if (xlapp == null)
                {
                    MessageBox.Show("Oops...Microsoft Excel is Required. Excel Could Not Be Started!");
                    return;
                }
               
                // Example: File "A" and FileName "b.xls" give the path <base>Program
                // Resources\Toolbox\A\b.xls.
                string stringToCheck = AppDomain.CurrentDomain.BaseDirectory + "Program Resources\\Toolbox\\" + File + "\\" + FileName;


                // Every Excel tool is copied to this same temp name, which replaces the previous
                // copy, so the bundled workbook itself is never opened.
                string tempStringToCheck = AppDomain.CurrentDomain.BaseDirectory + @"User\Temp\TempXLS.xls";
                System.IO.FileInfo tempFile = new System.IO.FileInfo(tempStringToCheck);
                tempFile.Directory.Create(); // If the directory already exists, this method does nothing.

                bool isCopied = false;
                try
                {
                    System.IO.File.Copy(stringToCheck, tempStringToCheck, true);
                    isCopied = true;
                }
                catch (Exception excepError)
                {
                    MessageBox.Show("Oops... " + excepError.ToString());
                }

                try
                {

                    // The temp copy is opened through the shell's file association, so Excel is
                    // launched by whatever handles .xls. A failed copy leaves an earlier tool's
                    // workbook there, so nothing is opened then.
                    if (isCopied)
                        System.Diagnostics.Process.Start(tempStringToCheck);

               
                }
                catch (Exception excepError)
                {
                    MessageBox.Show("Oops...Excel Tool not found!");
                }
            }

            bool nonExcelTools;
            // nonExcelTools is false only for a record with an isLTSpice or isLTSpiceFAE flag and
            // no Excel, planner or PDF flag. Every other record skips the save flow.
            if ((isLTSpice || isLTSpiceFAE) && (!isExcel && !isExcelFAE) && (!isLTpowerPlanner && !isLTpowerPlannerFAE))
            {
                nonExcelTools = isPDF || isPDFFAE;
            }
            else
            {
                nonExcelTools = true;
            }

            if (!nonExcelTools)
            {//LTSpice Flow  begins
                // This is a Windows Forms message box, so its answer is compared with
                // System.Windows.Forms.DialogResult.
                System.Windows.Forms.DialogResult expSolutionCustomMessageBoxResult = System.Windows.Forms.MessageBox.Show("Is LTSpice Installed?", "LTSpice Required", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                if (expSolutionCustomMessageBoxResult == System.Windows.Forms.DialogResult.Yes)
                {//Code to Save file

                    // The window closes on both answers, before the save dialog appears, so the
                    // list is gone whether or not a file is saved.
                    this.Close();
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Filter = "LTSpice Files|*.asc";
                    saveFileDialog.Title = "Save Tool";
                    saveFileDialog.OverwritePrompt = true;
                    saveFileDialog.AddExtension = true;
                    // The dialog starts in the user's Documents folder and adds .asc when the
                    // typed name has no extension. OverwritePrompt asks before an existing file is
                    // replaced, which is why the Copy below may overwrite.
                    saveFileDialog.InitialDirectory = (Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));

                    Nullable<bool> result = saveFileDialog.ShowDialog();

                    // Process save file dialog box results 
                    if (result == true)
                    {
                        // The bundled schematic is copied to the path chosen in the dialog, and
                        // that copy is opened.
                        string stringToOpen = saveFileDialog.FileName;
                        try
                        {

                            // If the copy throws, Start is skipped and the message reports the
                            // tool as not found.
                            System.IO.File.Copy(AppDomain.CurrentDomain.BaseDirectory + "Program Resources\\Toolbox\\" + File + "\\" + FileName, stringToOpen, true);
                            System.Diagnostics.Process.Start(stringToOpen);


                        }
                        catch (Exception excepError)
                        {
                            MessageBox.Show("Oops...LTSpice Tool not found!");
                        }

                    }

                }
                else
                {
                    this.Close();
                }

            }

            bool LTPPTools;
            // LTPPTools is false only for a record with a planner flag and no Excel, isLTSpice or
            // PDF flag.
            if ((isLTpowerPlanner || isLTpowerPlannerFAE) && (!isExcel && !isExcelFAE) && (!isLTSpice && !isLTSpiceFAE))
            {
                LTPPTools = isPDF || isPDFFAE;
            }
            else
            {
                LTPPTools = true;
            }

            if (!LTPPTools)//LTpowerPlanner II Procedure begins
            {
                this.Close();
          
                // Only this exact FileName is launched from the PrineVo II folder under Toolbox.
                // Every other planner FileName goes through the PrineVo III path below.
                if (FileName == "PowerPlanner2.0.exe" )
                {
                    string stringToOpen = AppDomain.CurrentDomain.BaseDirectory + "Program Resources\\Toolbox\\" + "PrineVo II\\" + FileName;
                    try
                    {

                        System.Diagnostics.Process.Start(stringToOpen);

                 
                    }
                    catch (Exception excepError)
                    {
                        MessageBox.Show("Oops...LTpowerPlanner II Tool not found!");
                    }
                }
                else  
                {

                    // This path sits directly under the base directory, not under Program
                    // Resources\Toolbox.
                    string stringToOpen = AppDomain.CurrentDomain.BaseDirectory + "PrineVo III" + "\\" + FileName;
                    System.IO.FileInfo tempFile = new System.IO.FileInfo(stringToOpen);


                    string stringToDelete = AppDomain.CurrentDomain.BaseDirectory + "Program Resources\\Toolbox\\" + "PrineVo III - Beta\\" + FileName;
                    System.IO.FileInfo tempFile2 = new System.IO.FileInfo(stringToDelete);

                   // When the same FileName exists both at the PrineVo III path and inside the
                   // beta folder under Toolbox, the whole beta folder is deleted recursively
                   // before launch. If either file is missing, nothing is removed.
                   if (tempFile.Exists && tempFile2.Exists)
                   {
                        System.IO.Directory.Delete(AppDomain.CurrentDomain.BaseDirectory + "Program Resources\\Toolbox\\" + "PrineVo III - Beta" , true);
                   }

                    try
                    {

                        System.Diagnostics.Process.Start(stringToOpen);


                    }
                    catch (Exception excepError)
                    {
                        MessageBox.Show("Oops...LTpowerPlanner III Tool not found!");
                    }
                }
            }

            bool pdfTools;
            // pdfTools is false when a PDF flag is set and no isLTSpice or planner flag is. A
            // record that has an isLTSpice or planner flag plus a PDF flag fails both this test
            // and its own flow's test, so nothing opens for it.
            if ((isPDF || isPDFFAE) && (!isLTSpice && !isLTSpiceFAE) && (!isLTpowerPlanner && !isLTpowerPlannerFAE))
            {
                pdfTools = false;
            }
            else
            {
                pdfTools = true;
            }

            if (!pdfTools)
            {//pdf file Open begins
                this.Close();
                // Unlike the Excel branch, this opens the bundled file in place through its shell
                // association.
                string stringToOpen = AppDomain.CurrentDomain.BaseDirectory + "Program Resources\\Toolbox\\" + File + "\\" + FileName;
                try
                {

                    System.Diagnostics.Process.Start(stringToOpen);


                }
                catch (Exception excepError)
                {
                    MessageBox.Show("Oops...PDF could not be opened!");
                }

            }

        }

        /// <summary>
        /// Returns the pair (parsed, value). The text is first parsed with NumberStyles.Any in the
        /// named culture, and GetCultureInfo throws for an unknown culture name. The fallbacks
        /// below run only when that first parse fails. With en-US, text that is neither empty nor
        /// contains OPEN gets no further fallback. A total failure returns (false, 0), because a
        /// failed TryParse sets the value to 0.
        /// </summary>
        public Tuple<bool, double> CheckIfNumAndReturnManyConsiderCulture(object Expression, String cultureInfo)
        {

            bool boolIsNumerical;
            double doubleNumerical;
            boolIsNumerical = double.TryParse(Convert.ToString(Expression), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.GetCultureInfo(cultureInfo), out doubleNumerical);//basic code that tries to check if it is a number?

            if (boolIsNumerical == false)
            {

                // Empty text counts as the number 0. So does a null Expression, because
                // Convert.ToString turns null into an empty string.
                if (Convert.ToString(Expression) == "")//Check if it is empty string
                {//empty string

                    doubleNumerical = 0;
                    boolIsNumerical = true;
                }
                else if (Convert.ToString(Expression).IndexOf("OPEN", StringComparison.OrdinalIgnoreCase) >= 0)
                {//some times its not just open from the sims but there is other stuff like "Open Circuit for Vin" while simulating so we compare it is string is contained
                    // Any text containing OPEN, in any letter case, becomes 10 × 10^6 =
                    // 10,000,000.
                    double convMega = (Math.Pow(10, 6));
                    doubleNumerical = (10 * convMega);
                    boolIsNumerical = true;
                }
                else if (cultureInfo != "en-US")
                {//in this case we check if it is a number and convert it
                    // For any culture other than en-US, commas and apostrophes both become
                    // periods, and the text is parsed with the invariant culture. Example: "2'5"
                    // under de-DE fails the first parse, becomes "2.5" here, and returns (true,
                    // 2.5).
                    string myAstring = "'"; //Apostrophe
                    string myCstring = ",";
                    string myDstring = ".";

                    string removeDelimiter1 = Convert.ToString(Expression).Replace(myCstring, myDstring);
                    string removeDelimiter2 = removeDelimiter1.Replace(myAstring, myDstring);


                    double testDouble;
                    // A parsed zero is rejected. For example, "0'0" under de-DE becomes "0.0",
                    // parses to 0 and is refused, so the result stays (false, 0).
                    if (double.TryParse(removeDelimiter2, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out testDouble) && testDouble != 0)
                    {
                        doubleNumerical = testDouble;
                        boolIsNumerical = true;
                    }

                }

            }

            Tuple<bool, double> returnTuple = new Tuple<bool, double>(boolIsNumerical, doubleNumerical);

            return returnTuple;

        }




        /// <summary>
        /// Opens the compiled help file in the Help folder beside the executable, through its shell
        /// association.
        /// </summary>
        private void MenuItemHelpFile_Click(object sender, RoutedEventArgs e)
        {
            string stringToOpen = AppDomain.CurrentDomain.BaseDirectory + "Help\\" + "GalroNia.chm";
            System.Diagnostics.Process.Start(stringToOpen);
        }

        private void MenuAbout_Click(object sender, RoutedEventArgs e)
        {
            // The text shows install, release and sync details read from user settings. The same
            // fixed suffix follows GalroNiaVer in both the message text and the caption.
            MessageBox.Show("Install Ver: GalroNia v" + Properties.Settings.Default.GalroNiaVer + ".4.9" + " , Update " + Properties.Settings.Default.GalroNiaUpdateVer + " " + Properties.Settings.Default.GalroNiaUpdateVerDate + "\n\nInstall Date : " + Properties.Settings.Default.InstallationDate + " \nRelease : " + Properties.Settings.Default.ReleaseType + " \nLast Synced : " + Properties.Settings.Default.LastRecordedSyncDate + " \nUsername : " + Properties.Settings.Default.UpgradedReleaseUserName + " \nLogin Info Last Saved : " + Properties.Settings.Default.LastRecordedLoginInfoSaveDate + " \n\nFor GalroNia Support Contact : support@powertools.example ", "About GalroNia v" + Properties.Settings.Default.GalroNiaVer + ".4.9", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        private void MenuItemUserGroup_Click(object sender, RoutedEventArgs e)
        {
            ChangeReleaseType(mainWindow);

        }

        /// <summary>
        /// ShowAllTools runs only after the modal dialog returns, so the list is rebuilt from
        /// whatever ReleaseType holds at that point. This window is left minimized afterwards.
        /// </summary>
        public void ChangeReleaseType(MainWindow thisMainWindow)
        {
            ChangeReleaseTypeWindow popupWindow = new ChangeReleaseTypeWindow(thisMainWindow,this);
           
            this.WindowState = WindowState.Minimized;//Problem with topmost after the login popup window is shown for 1st time and then closed is fixed here by this line
            popupWindow.Topmost = true;
            popupWindow.ShowDialog();
            popupWindow.Topmost = false;
            ShowAllTools();
        }
        /// <summary>
        /// Uses the same minimize-and-topmost sequence as ChangeReleaseType, but the tool list is
        /// not reloaded afterwards.
        /// </summary>
        private void MenuItemUpdateUpgradeLoginInfo_Click(object sender, RoutedEventArgs e)
        {
            UpdateLoginForUpgradedReleaseTypeWindow popupWindow = new UpdateLoginForUpgradedReleaseTypeWindow();

            this.WindowState = WindowState.Minimized;//Problem with topmost after the login popup window is shown for 1st time and then closed is fixed here by this line
            popupWindow.Topmost = true;
            popupWindow.ShowDialog();
            popupWindow.Topmost = false;
        }

        /// <summary>
        /// Both values are written to user settings, and Save persists them at once so they survive
        /// a restart.
        /// </summary>
        public static void updateUpgradedSavedLoginInfo(string username, string password)
        {
            Properties.Settings.Default.UpgradedReleaseUserName = username;
            Properties.Settings.Default.UpgradedReleasePassword = password;
            Properties.Settings.Default.Save();

        }


        /// <summary>
        /// DateTime.Today stores the date with a midnight time. MenuAbout_Click shows this value as
        /// Login Info Last Saved.
        /// </summary>
        public static void updateLastRecordedUpgradedLoginInfoSaveDate()
        {
            DateTime dateTime = DateTime.Today;
            Properties.Settings.Default.LastRecordedLoginInfoSaveDate = dateTime;
            Properties.Settings.Default.Save();

        }
    }
    /// <summary>
    /// A Thumb that resizes a control on a Canvas from its left edge. It snaps that edge to
    /// multiples of GRIDSIZE and keeps the right edge fixed.
    /// </summary>
    public class LeftThumb : System.Windows.Controls.Primitives.Thumb
    {
        int GRIDSIZE = 4;
        public LeftThumb()
        {
            this.DragDelta += LeftThumb_DragDelta;
        }

        void LeftThumb_DragDelta(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
        {
            // The control being resized is the thumb's visual grandparent. If that is null or not
            // a Control, only the cursor changes.
            var designerItem1 = System.Windows.Media.VisualTreeHelper.GetParent(System.Windows.Media.VisualTreeHelper.GetParent(this));
            if (designerItem1 != null)
            {
                var item = designerItem1 as System.Windows.Controls.Control;
                if (item != null)
                {
                    double deltaHorizontal = item.ActualWidth;

                    // If the drag would make the item narrower than MinWidth, Width is pinned to
                    // MinWidth and the left edge does not move.
                    if (deltaHorizontal - e.HorizontalChange < item.MinWidth) { item.Width = item.MinWidth; }
                    else
                    {
                        double deltaHorizontalCanvas = System.Windows.Controls.Canvas.GetLeft(item);

                        // Example with GRIDSIZE 4: left 10, width 100 and a drag of +5 give
                        // (int)(15 / 4) = 3, so the left edge becomes 12. The width becomes 110 −
                        // 12 = 98, which keeps the right edge at 110. The int cast truncates
                        // toward zero, so a negative position such as −5 snaps to −4, not −8.
                        System.Windows.Controls.Canvas.SetLeft(item, (int)((deltaHorizontalCanvas + e.HorizontalChange) / GRIDSIZE) * GRIDSIZE);
                        item.Width = ((deltaHorizontalCanvas + deltaHorizontal) - ((int)((deltaHorizontalCanvas + e.HorizontalChange) / GRIDSIZE)) * GRIDSIZE);
                    }
                }
            }
            // The resize cursor is set on each drag step, not on hover.
            this.Cursor = System.Windows.Input.Cursors.SizeWE;

        }
    }
    /// <summary>
    /// Holds one solution's fields as dependency properties so they can take part in binding and
    /// styling. The string properties default to null, and the three Vin values default to 0.
    /// </summary>
    public class Solutionspara : System.Windows.Controls.Control
    {

        public static readonly DependencyProperty PartNameProperty = DependencyProperty.Register("PartName", typeof(string), typeof(Solutionspara), new PropertyMetadata(null));
        public static readonly DependencyProperty SolutionNameProperty = DependencyProperty.Register("SolutionName", typeof(string), typeof(Solutionspara), new PropertyMetadata(null));

        public static readonly DependencyProperty VinMinProperty = DependencyProperty.Register("VinMin", typeof(double), typeof(Solutionspara), new PropertyMetadata());
        public static readonly DependencyProperty VinNomProperty = DependencyProperty.Register("VinNom", typeof(double), typeof(Solutionspara), new PropertyMetadata());
        public static readonly DependencyProperty VinMaxProperty = DependencyProperty.Register("VinMax", typeof(double), typeof(Solutionspara), new PropertyMetadata());
        /// <summary>
        /// Vouts and Iouts are each held as one string, not as numeric values.
        /// </summary>
        public static readonly DependencyProperty VoutsProperty = DependencyProperty.Register("Vouts", typeof(string), typeof(Solutionspara), new PropertyMetadata(null));
        public static readonly DependencyProperty IoutsProperty = DependencyProperty.Register("Iouts", typeof(string), typeof(Solutionspara), new PropertyMetadata(null));
        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(Solutionspara), new PropertyMetadata(null));

        public static readonly DependencyProperty FileNameProperty = DependencyProperty.Register("FileName", typeof(string), typeof(Solutionspara), new PropertyMetadata(null));
        public string PartName
        {
            get { return (string)GetValue(PartNameProperty); }
            set { SetValue(PartNameProperty, value); }
        }
        public string SolutionName
        {
            get { return (string)GetValue(SolutionNameProperty); }
            set { SetValue(SolutionNameProperty, value); }
        }

        public double VinMin
        {
            get { return (double)GetValue(VinMinProperty); }
            set { SetValue(VinMinProperty, value); }
        }
        public double VinNom
        {
            get { return (double)GetValue(VinNomProperty); }
            set { SetValue(VinNomProperty, value); }
        }
        public double VinMax
        {
            get { return (double)GetValue(VinMaxProperty); }
            set { SetValue(VinMaxProperty, value); }
        }

        public string Vouts
        {
            get { return (string)GetValue(VoutsProperty); }
            set { SetValue(VoutsProperty, value); }
        }
        public string Iouts
        {
            get { return (string)GetValue(IoutsProperty); }
            set { SetValue(IoutsProperty, value); }
        }
        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }


        public string FileName
        {
            get { return (string)GetValue(FileNameProperty); }
            set { SetValue(FileNameProperty, value); }
        }


    }
}
