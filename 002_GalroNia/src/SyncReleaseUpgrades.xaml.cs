/*
 * Downloads and installs upgrades for the program's library files: it fetches a release list from
 * a web folder chosen by the ReleaseType setting, compares it with the files already installed,
 * and downloads each file that is missing or differs. The constructor runs the whole sync at once,
 * from SyncRelease through DownFile for each file, and reports progress in listBox1 and
 * progressBar1. Two customer database files are handled differently. Their new copy goes to a
 * staging folder, the user's tables are copied into it with mergeOldUserTableToNewTable, and then
 * CleanUpFilesAfterCustTableUpdates archives the old file and puts the staged one in its place.
 */
using System;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Reflection;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Collections.Generic;

using Microsoft.Win32;

namespace GalroNia
{
    /// <summary>
    /// Interaction logic for SyncReleaseUpgrades.xaml
    /// </summary>
    public partial class SyncReleaseUpgrades : Window
    {
        /// <summary>
        /// The signature matches DependencyObject.SetValue(DependencyProperty, object), so
        /// progressBar1.SetValue can be wrapped and queued through Dispatcher.Invoke inside the
        /// download loop.
        /// </summary>
        private delegate void UpdateProgressBarDelegate(
            System.Windows.DependencyProperty dp, Object value);

        /// <summary>
        /// Hidden while this window runs; the OK button hands control back to it.
        /// </summary>
        MainWindow mainWindow;

        /// <summary>
        /// Hides the main window, shows this one, and then runs the whole sync before the
        /// constructor returns. The window is already visible while the sync runs, and the
        /// dispatcher calls in DownFile let it repaint.
        /// </summary>
        public SyncReleaseUpgrades(MainWindow thisMainWindow)
        {
            InitializeComponent();
            mainWindow = thisMainWindow;
            mainWindow.Hide();
            // Stays false until SyncRelease reaches its last line.
            SyncReleaseUpgradesWindowHasFinished = false;
            this.Show();
            
            string ReleaseTypeSettings = GalroNia.Properties.Settings.Default.ReleaseType;
            string webServerURLWithReleaseFolder = "http://downloads.example";
            string WebMainFolder = "GalroNiaV2_Upgrades";
            // FAE is the default, so any ReleaseType value other than the three checked below
            // still uses the FAE folder.
            string CaseWebServerURLWithReleaseFolder = webServerURLWithReleaseFolder + "/" + WebMainFolder + "/" + "FAE";
            if (ReleaseTypeSettings == "FAE")           
                CaseWebServerURLWithReleaseFolder = webServerURLWithReleaseFolder + "/" + WebMainFolder + "/" + "FAE";
            else if (ReleaseTypeSettings == "Factory")
                CaseWebServerURLWithReleaseFolder = webServerURLWithReleaseFolder + "/" + WebMainFolder + "/" + "Factory";
            else if (ReleaseTypeSettings == "Customer")
                CaseWebServerURLWithReleaseFolder = webServerURLWithReleaseFolder + "/" + WebMainFolder + "/" + "Customer";
            settingsForReleaseType();
            SyncRelease(CaseWebServerURLWithReleaseFolder); 
        }

        /// <summary>
        /// Sets the window's main gradient colour from ReleaseType. Any value other than the three
        /// listed leaves the colour set in XAML unchanged.
        /// </summary>
        public void settingsForReleaseType()
        {
            string ReleaseTypeSettings = GalroNia.Properties.Settings.Default.ReleaseType;
            switch (ReleaseTypeSettings)
            {
               case "Factory":
                     Color factoryColor;
                     factoryColor = (Color)ColorConverter.ConvertFromString("#FF197425");
                     GradientStopMainColor.Color = factoryColor;
                     break;
                case "FAE":
                     Color FAEColor;
                     FAEColor = (Color)ColorConverter.ConvertFromString("#FF840016");
                     GradientStopMainColor.Color = FAEColor;
                     break;
                case "Customer":
                     Color CustColor;
                     CustColor = (Color)ColorConverter.ConvertFromString("#FF235A7A");
                     GradientStopMainColor.Color = CustColor;
                     break;
            }            
        }

        /// <summary>
        /// Downloads the release list first, because every later decision is made by comparing it
        /// with the installed files. If that download fails, the method stops at once, reports
        /// failure and leaves SyncReleaseUpgradesWindowHasFinished false.
        /// </summary>
        private void SyncRelease(string urlPath)
        {
            string strCompletePath = System.Windows.Forms.Application.StartupPath;
            string currentFileName = urlPath;


            if (!DownFile(currentFileName + '/' + "ReleaseInfo.txt", strCompletePath + "\\Updates\\" + "ReleaseInfo.txt"))
            {
                UpdateSuccessMsg(false);
                return;
            }


            // dtUserLib describes the installed files and dtWebLib the released ones. Both are
            // read by the column positions used below: 0 is the relative path, 1 is a long, and 3
            // is a string.
            GenUserLibUpgrades dtUserLibObject = new GenUserLibUpgrades(strCompletePath);
            DataTable dtUserLib = dtUserLibObject.dtUserLib;

            GetWebLibUpgrades dtWebLibObject = new GetWebLibUpgrades(strCompletePath + "\\Updates\\ReleaseInfo.txt");
            DataTable dtWebLib = dtWebLibObject.dtWebLib;

            for (int i = 0; i < dtWebLib.Rows.Count; i++)
            {
                DataRow dr = dtWebLib.Rows[i];


                // Column 0 is appended straight to the startup path, so it is expected to begin
                // with a backslash, for example "\UserLibraries\X.sdf".
                string UserFileStrCompletePath = strCompletePath + (string)dr[0];
                // Skips any entry whose resolved path leaves the startup folder, such as one
                // containing "..\", so the list cannot make the loop write files elsewhere.
                if (!IsPathInsideFolder(strCompletePath, UserFileStrCompletePath))
                    continue;

                string fileNameWithSdf = (string)dr[0];
                string[] folderFileNames = fileNameWithSdf.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);


                // A customer database the user already has is never simply overwritten, because it
                // holds the user's own rows. These branches check only whether the path is
                // present, not the other columns, so an existing copy is downloaded and merged
                // again on every sync.
                if (dr[0].ToString().Contains("LTCustSolutionsDataBase.sdf"))
                {
                    if (IfUserCustLibraryFileExist(dr, dtUserLib))
                    {
                        // Staging location that mergeOldUserTableToNewTable and
                        // CleanUpFilesAfterCustTableUpdates expect for this library name.
                        string strLTCustSolutionsDataBaseComleteFileName = new System.IO.FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName
                                                   + "\\UserLibraries\\Resources\\TableUpdate\\LTCustSolutionsDataBase.sdf";
                        currentFileName = urlPath + '/' + "UserLibraries" + '/' +"LTCustSolutionsDataBase.sdf";
                        DownFile(currentFileName, strLTCustSolutionsDataBaseComleteFileName);
                        mergeOldUserTableToNewTable("CustSolutions", "LTCustSolutionsDataBase");
                        CleanUpFilesAfterCustTableUpdates("LTCustSolutionsDataBase");
                    }
                    else if (!IfUserCustLibraryFileExist(dr, dtUserLib))
                    {
                        UserFileStrCompletePath = strCompletePath + (string)dr[0];
                       fileNameWithSdf = (string)dr[0];
                       folderFileNames = fileNameWithSdf.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                        currentFileName = urlPath;
                        // Turns the backslash path into a URL. For example, "\UserLibraries\X.sdf"
                        // splits into "UserLibraries" and "X.sdf", which gives urlPath +
                        // "/UserLibraries/X.sdf".
                        for (int j = 0; j < folderFileNames.Count(); j++)
                        {
                            currentFileName = currentFileName + '/' + folderFileNames[j];
                        }                        
                        DownFile(currentFileName, UserFileStrCompletePath);
                }
            }
            else if (dr[0].ToString().Contains("LTCustDataBase.sdf"))
            {
                if (IfUserCustLibraryFileExist(dr, dtUserLib))
                {
                    string strLTCustSolutionsDataBaseComleteFileName = new System.IO.FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName
                                               + "\\UserLibraries\\Resources\\TableUpdate\\LTCustDataBase.sdf";
                    currentFileName = urlPath + '/' + "UserLibraries" + '/' + "LTCustDataBase.sdf";
                    DownFile(currentFileName, strLTCustSolutionsDataBaseComleteFileName);
                    // The four merges share one staged file. If any merge fails, it deletes that
                    // file, so the later merges and the clean-up find nothing and the user's
                    // current library is left in place.
                    mergeOldUserTableToNewTable("CustMOSFETs", "LTCustDataBase");
                    mergeOldUserTableToNewTable("CustCapacitor", "LTCustDataBase");
                    mergeOldUserTableToNewTable("CustInductors", "LTCustDataBase");
                    mergeOldUserTableToNewTable("CustDiodes", "LTCustDataBase");
                    CleanUpFilesAfterCustTableUpdates("LTCustDataBase");
                }
                else if (!IfUserCustLibraryFileExist(dr, dtUserLib))
                {
                    UserFileStrCompletePath = strCompletePath + (string)dr[0];
                   fileNameWithSdf = (string)dr[0];
                    folderFileNames = fileNameWithSdf.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                    currentFileName = urlPath;
                    for (int j = 0; j < folderFileNames.Count(); j++)
                    {
                        currentFileName = currentFileName + '/' + folderFileNames[j];
                    }
                    DownFile(currentFileName, UserFileStrCompletePath);
                }
            }


           else if (!IfFileExist(dr, dtUserLib))
                {
                    UserFileStrCompletePath = strCompletePath + (string)dr[0];

                fileNameWithSdf = (string)dr[0];
                folderFileNames = fileNameWithSdf.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                    currentFileName = urlPath;
                    for (int j = 0; j < folderFileNames.Count(); j++)
                    {
                        currentFileName = currentFileName + '/' + folderFileNames[j];
                    }
                    DownFile(currentFileName, UserFileStrCompletePath);

                }
            }



            // The installed files are scanned again after the downloads, so the result reflects
            // what is actually on disk now and not the download return values.
            GenUserLibUpgrades dtNewUserLibObject = new GenUserLibUpgrades(strCompletePath);
            DataTable dtnewUserLib = dtNewUserLibObject.dtUserLib;
            if (IsUpdateSuccess(dtnewUserLib, dtWebLib))
            {
                UpdateSuccessMsg(true);
            }
            else
            {
                UpdateSuccessMsg(false);
            }

            dtWebLib.Dispose();
            dtUserLib.Dispose();
            dtnewUserLib.Dispose();

             SyncReleaseUpgradesWindowHasFinished = true;
        }

        /// <summary>
        /// Copies every row of TableName from the installed library into the staged new copy,
        /// inserting them after whatever rows the new copy already holds. It does nothing when no
        /// staged copy exists.
        /// </summary>
        private void mergeOldUserTableToNewTable(string TableName, string UserLibraryName)
        {
            SqlCeConnection oldDatabase = null;
            SqlCeConnection newDataBase = null;
            string UserLibraryFullPathName = new System.IO.FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName
           + "\\UserLibraries\\" + UserLibraryName + ".sdf";
            string UserLibraryUpdateFullPathName = new System.IO.FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName
           + "\\UserLibraries\\Resources\\TableUpdate\\" + UserLibraryName + ".sdf";

            if (File.Exists(UserLibraryUpdateFullPathName))
            {
                try
                {
                    oldDatabase = new SqlCeConnection("Data Source = " + UserLibraryFullPathName);
                    oldDatabase.Open();
                    SqlCeCommand oldDbCommand = oldDatabase.CreateCommand();

                    newDataBase = new SqlCeConnection("Data Source = " + UserLibraryUpdateFullPathName);
                    newDataBase.Open();
                    SqlCeCommand newDbCommand = newDataBase.CreateCommand();

                    oldDbCommand.CommandText = TableName;
                    // TableDirect opens the table by name, so TableName is used as a table name
                    // and not as SQL text.
                    oldDbCommand.CommandType = System.Data.CommandType.TableDirect;
                    SqlCeResultSet results = oldDbCommand.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable);
                    int oldFields = results.FieldCount;

                    newDbCommand.CommandText = TableName;
                    newDbCommand.CommandType = System.Data.CommandType.TableDirect;
                    SqlCeResultSet Newresults = newDbCommand.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable);
                    int NewFields = Newresults.FieldCount;
                    object[] oldValues = new object[results.FieldCount];
                    // One record object is reused: it is refilled with each old row's values and
                    // then inserted.
                    SqlCeUpdatableRecord newRecord = Newresults.CreateRecord();
                 
                    while (results.Read())
                    {
                        int thisRealOldNumber = results.GetValues(oldValues);
                        newRecord.SetValues(oldValues);
                        Newresults.Insert(newRecord);
                    }

                }
                catch (Exception e)
                {
                    MessageBox.Show(e.ToString());
                    if (newDataBase != null)
                        newDataBase.Close();
                    // Deleting the staged copy on any error makes
                    // CleanUpFilesAfterCustTableUpdates skip the swap, so a partly merged file
                    // never replaces the user's library.
                    File.Delete(UserLibraryUpdateFullPathName);
                }
                finally
                {
                    if (oldDatabase != null)
                        oldDatabase.Close();
                    if (newDataBase != null)
                        newDataBase.Close();
                }

            }
        }

        /// <summary>
        /// Runs only if a staged copy survived the merges. It moves the current library into
        /// TableArchive under a timestamped name, copies the staged file into its place, and
        /// deletes the staged file. Nothing here catches errors from the move or the copy.
        /// </summary>
        private void CleanUpFilesAfterCustTableUpdates(string UserLibraryName)
        {
            string UserLibraryFullPathName = new System.IO.FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName
                + "\\UserLibraries\\" + UserLibraryName + ".sdf";
            string UserLibraryUpdateFullPathName = new System.IO.FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName
                + "\\UserLibraries\\Resources\\TableUpdate\\" + UserLibraryName + ".sdf";

            string ArchiveFileCompletePath;
            string ArchiveFolderPath;
          

            if (File.Exists(UserLibraryUpdateFullPathName))
            {
                ArchiveFolderPath = new System.IO.FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName
                    + "\\UserLibraries\\Resources\\TableArchive";
                Directory.CreateDirectory(ArchiveFolderPath);
                // Name example: "LTCustDataBase" followed by the ISO_Date stamp and ".sdf".
                ArchiveFileCompletePath = ArchiveFolderPath + "\\" + UserLibraryName + ISO_Date() + ".sdf";
                File.Move(UserLibraryFullPathName, ArchiveFileCompletePath);

                File.Copy(UserLibraryUpdateFullPathName, UserLibraryFullPathName, true);
                File.Delete(UserLibraryUpdateFullPathName);
            }




        }

        /// <summary>
        /// Local time down to the second, with underscores in place of separators, so the stamp is
        /// valid in a file name and sorts in time order.
        /// </summary>
        private static string ISO_Date()
        {
            string date = DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss");
            return date;
        }

        private static bool IsPathInsideFolder(string baseFolder, string candidatePath)
        {
            try
            {
                // The trailing separator stops a sibling folder from matching. With base "C:\App",
                // the path "C:\AppX\f" does not start with "C:\App\".
                string basePath = Path.GetFullPath(baseFolder).TrimEnd('\\', '/') + "\\";
                // GetFullPath resolves ".." first, so "C:\App\..\Windows\f" becomes "C:\Windows\f"
                // and fails the prefix test.
                string fullPath = Path.GetFullPath(candidatePath);
                return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // An invalid path of any kind counts as outside the folder.
                return false;
            }
        }

        /// <summary>
        /// Returns true only when a staged copy exists and its TableName has more columns than the
        /// installed one. If the file is missing or an error occurs, it returns false after showing
        /// the error.
        /// </summary>
        private bool CheckIfNeedToMergeUserTable(string TableName, string UserLibraryName)
        {
            bool NeedToMerge = false;
            SqlCeConnection oldDatabase = null;
            SqlCeConnection newDataBase = null;
            string UserLibraryFullPathName = new System.IO.FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName
           + "\\UserLibraries\\" + UserLibraryName + ".sdf";
            string UserLibraryUpdateFullPathName = new System.IO.FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName
           + "\\UserLibraries\\Resources\\TableUpdate\\" + UserLibraryName + ".sdf";
            if (File.Exists(UserLibraryUpdateFullPathName))
            {

                try
                {
                    oldDatabase = new SqlCeConnection("Data Source = " + UserLibraryFullPathName);
                    oldDatabase.Open();
                    SqlCeCommand oldDbCommand = oldDatabase.CreateCommand();

                    newDataBase = new SqlCeConnection("Data Source = " + UserLibraryUpdateFullPathName);
                    newDataBase.Open();
                    SqlCeCommand newDbCommand = newDataBase.CreateCommand();

                    oldDbCommand.CommandText = TableName;
                    oldDbCommand.CommandType = System.Data.CommandType.TableDirect;
                    SqlCeResultSet results = oldDbCommand.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable);
                    int oldFields = results.FieldCount;

                    newDbCommand.CommandText = TableName;
                    newDbCommand.CommandType = System.Data.CommandType.TableDirect;
                    SqlCeResultSet Newresults = newDbCommand.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable);
                    int NewFields = Newresults.FieldCount;
                    if (NewFields > oldFields)
                        NeedToMerge = true;                    
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.ToString());
                }
                finally
                {
                    if (oldDatabase != null)
                        oldDatabase.Close();
                    if (newDataBase != null)
                        newDataBase.Close();
                }

            }
            return NeedToMerge;
        }

        /// <summary>
        /// Writes the download to strCompletePath + ".tmp" and replaces the target only after the
        /// stream ends, so a failed download leaves any existing file intact. It returns false and
        /// adds an Error line to the list on any exception.
        /// </summary>
        public bool DownFile(string strUrl, string strCompletePath)
        {
            FileInfo TheFile = new FileInfo(strCompletePath);
            if (!TheFile.Directory.Exists)
            {
                TheFile.Directory.Create();
            }
            FileStream targetStream = null;
            HttpWebRequest httpWebRequest;
            long fileSize;
            Stream sourceStream;
            try
            {
                targetStream = new FileStream(strCompletePath + ".tmp", FileMode.Create);
                httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(strUrl);

                // If the server sends no length, ContentLength is -1, and integer division below
                // then gives a Maximum of 0.
                fileSize = httpWebRequest.GetResponse().ContentLength;
                sourceStream = httpWebRequest.GetResponse().GetResponseStream();

                progressBar1.Minimum = 0;

                // One progress unit stands for 128 bytes. Each 512-byte read adds 4
                // (rangeSmallChange), so for example a 1,048,576-byte file gives Maximum 8192,
                // reached after 2048 full reads. A short read still adds 4.
                progressBar1.Maximum = (int)(fileSize / 128);

                progressBar1.Value = 0;
                double percent = 0;
                UpdateProgressBarDelegate updPbDelegate =
                new UpdateProgressBarDelegate(progressBar1.SetValue);
                int rangeSmallChange = 4;
                progressBar1.SmallChange = rangeSmallChange; //this is how much the progress bar increments on each update.

                int arrayLength = strCompletePath.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries).Count();
                // The status line shows only the last path segment, the file name.
                string strDownFile = "Updating " + strCompletePath.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries)[arrayLength - 1] + " ...";

                listBox1.Items.Add(strDownFile);

                byte[] buffer = new byte[512];
                int read = sourceStream.Read(buffer, 0, 512);

                while (read > 0)
                {
                    targetStream.Write(buffer, 0, read);

                    percent = percent + rangeSmallChange;
                    // The invoke runs at Background priority on the UI thread while this loop also
                    // runs there. This lets queued render work run, so the bar can repaint during
                    // a download that otherwise blocks.
                    this.Dispatcher.Invoke(
                        updPbDelegate,
                        System.Windows.Threading.DispatcherPriority.Background,
                        new object[] { ProgressBar.ValueProperty, percent });

                    read = sourceStream.Read(buffer, 0, 512);
                }

                targetStream.Close();
                sourceStream.Close();
                TheFile.Refresh();
                // The old file is deleted first because File.Move fails if the destination already
                // exists.
                if (TheFile.Exists)
                {
                    TheFile.Delete();
                }
                File.Move(strCompletePath + ".tmp", strCompletePath);
                // Replaces the pending status line with the same text followed by "Success".
                listBox1.Items.Remove("Updating " + strCompletePath.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries)[arrayLength - 1] + " ...");
                listBox1.Items.Add("Updating " + strCompletePath.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries)[arrayLength - 1] + " ... " + "Success");

                return true;
            }
            catch (Exception)
            {
                int arrayLength = strCompletePath.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries).Count();
                listBox1.Items.Add("Updating " + strCompletePath.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries)[arrayLength - 1] + " ... " + "Error");
                return false;
            }
        }



        /// <summary>
        /// Adds a blank separator line and the result text, then shows and enables the OK button,
        /// which is the only way on from this window.
        /// </summary>
        public void UpdateSuccessMsg(bool Success)
        {
            if (Success)
            {
                listBox1.Items.Add("");
                listBox1.Items.Add("GalroNia FAE Version Library Files Updated Successfully");
            }
            else
            {
                listBox1.Items.Add("");
                listBox1.Items.Add("GalroNia FAE Version Library Files Update Failed");
            }
            button1.Visibility = Visibility.Visible;
            button1.IsEnabled = true;
        }

        /// <summary>
        /// Exact-match test: path, column 1 and column 3 must all equal the release row. Column 2
        /// is not compared.
        /// </summary>
        public bool IfFileExist(DataRow drWebLib, DataTable dtUserLib)
        {
            for (int j = 0; j < dtUserLib.Rows.Count; j++)
            {
                DataRow drUserLib = dtUserLib.Rows[j];
                if ((string)drUserLib[0] == (string)drWebLib[0] && (long)drUserLib[1] == (long)drWebLib[1] && (string)drUserLib[3] == (string)drWebLib[3])
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Path-only test, used for the customer databases whose content the user may have changed.
        /// </summary>
        public bool IfUserCustLibraryFileExist(DataRow drWebLib, DataTable dtUserLib)
        {
            for (int j = 0; j < dtUserLib.Rows.Count; j++)
            {
                DataRow drUserLib = dtUserLib.Rows[j];
                if ((string)drUserLib[0] == (string)drWebLib[0])
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false as soon as a release row matches no installed row on path, column 1 and
        /// column 3. The false result comes from reaching the last installed row without a match.
        /// If dtnewUserLib has no rows, the inner loop never runs and the method returns true.
        /// </summary>
        public bool IsUpdateSuccess(DataTable dtnewUserLib, DataTable dtWebLib)
        {

            for (int i = 0; i < dtWebLib.Rows.Count; i++)
            {
                for (int j = 0; j < dtnewUserLib.Rows.Count; j++)
                {
                    if ((string)dtWebLib.Rows[i][0] == (string)dtnewUserLib.Rows[j][0]
                        && (long)dtWebLib.Rows[i][1] == (long)dtnewUserLib.Rows[j][1]
                        && (string)dtWebLib.Rows[i][3] == (string)dtnewUserLib.Rows[j][3])
                    {
                        break;
                    }
                    else
                    {
                        if (j == dtnewUserLib.Rows.Count - 1)
                            return false;
                    }
                }
            }
            return true;
        }


        //---------------------------------------
        // OK for close window
        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            // Closes this window first, then passes control back to the main window's own update
            // step.
            Close();
            mainWindow.UpdateGalroNiaAndFilesFromMainServer();
        }

        //-------------------------------------
        /// <summary>
        /// Set to true once the release sync has finished.
        /// </summary>
        public bool SyncReleaseUpgradesWindowHasFinished
        {
            // Backed by a dependency property whose default is false. SyncRelease sets it to true
            // after reporting the outcome.
            get { return (bool)GetValue(SyncReleaseUpgradesWindowHasFinishedProperty); }
            set { SetValue(SyncReleaseUpgradesWindowHasFinishedProperty, value); }
        }
        public static readonly DependencyProperty SyncReleaseUpgradesWindowHasFinishedProperty =
            DependencyProperty.Register("SyncReleaseUpgradesWindowHasFinished",
            typeof(bool), typeof(MainWindow), new PropertyMetadata(false));

    }
}
