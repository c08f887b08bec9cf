/*
 * Brings the local application folder in line with a release list on a web server and reports each
 * step in the window's list box. The constructor shows the window and runs SyncRelease on the UI
 * thread. SyncRelease downloads the release list, builds local and remote file tables through
 * GenUserLib and GetWebLib, and downloads every listed file that is missing locally or differs
 * from it. Listed user databases that already exist are never overwritten. Instead a server copy
 * goes into a TableUpdate folder, and when a table there has more columns, the user's rows are
 * copied into it and it replaces the user's file, with the old file archived. Afterwards the
 * folder is scanned again to verify the result, pending replacement executables are swapped in,
 * and a button that launches the main program is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Data.SqlServerCe;
using System.Data;


namespace BraveNo
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        /// <summary>
        /// Show runs before the sync so that the window and its list box are already on screen. The
        /// whole update then runs synchronously inside this constructor on the UI thread, and only
        /// the progress bar refreshes, through dispatcher calls in DownFile.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            Show();
            string urlPath = "http://library.vendor.example/LibV2_Beta2_Test";
            SyncRelease(urlPath);
        }



        /// <summary>
        /// Runs the update in a fixed order: release list, local and remote tables, version notice,
        /// download or merge for each file, a fresh scan and verification, executable swap,
        /// housekeeping and the final message. Any exception thrown along the way lands in the
        /// single catch at the end, which skips every remaining step.
        /// </summary>
        private void SyncRelease(string urlPath)
        {

            try {

                string localPath = System.Windows.Forms.Application.StartupPath;
                //Check ReleaseInfo.txt is what you need. Because we don't wnat to download the whole list in the directory
                //In order to do that, we check whether the list is the same as what we have in our program
                bool downFlag = DownFile(urlPath + "/ReleaseInfo.txt", localPath + "\\Updates\\ReleaseInfo.txt", true);

                // Without a fresh release list there is nothing to compare against, so the run
                // stops here and reports failure with a null file name, which prints as a bare
                // "Items : " line.
                if (downFlag == false)
                {
                    UpdateSuccessMsg(false, null);
                    return;
                }
                //Get Local List
                GenUserLib localLib = new GenUserLib(localPath);
                // This table is taken before any download, so the decisions for each file below
                // compare against the state before the update; verification later builds a fresh
                // table.
                DataTable dtUserLib = localLib.dtUserLib;

                //Get Updated Flies
                GetWebLib updatedLib = new GetWebLib(localPath + "\\Updates\\ReleaseInfo.txt");
                // The remote table is read from the local copy of the release list that DownFile
                // has just written, not from the server again.
                DataTable dtWebLib = updatedLib.dtWebLib;


                Version localVer = new Version(System.Windows.Forms.Application.ProductVersion);
                Version intranetVer = new Version(updatedLib.WebVersion);

                // A newer server version only adds a notice; the file sync below still runs.
                if (localVer < intranetVer)
                {
                    UpdateNewVersionMsg(updatedLib.WebVersion);
                }

            

                // Get Each File


                for (int iFile = 0; iFile < dtWebLib.Rows.Count; iFile++)
                {
                    DataRow drWebLib = dtWebLib.Rows[iFile];
                    // Column 0 holds the file path relative to the application folder. It is
                    // joined as-is to localPath, and split on backslashes and joined to urlPath.
                    string relativeFilePath = (string)drWebLib[0];

                    //if the file is one of the user library files, we need to determine to download or not
                    //if file doesn't exist, update ; if file exists but the LastWriteTime is different, update
                    if (relativeFilePath.Contains(@"LTCustSolutionsDataBase.sdf") ||
                         relativeFilePath.Contains(@"LTCustDataBase.sdf") ||
                         relativeFilePath.Contains(@"LTCustDataBase.sdf") ||
                         relativeFilePath.Contains(@"PlannerCustSolutionDataBase.sdf"))
                    {
                        // For these user databases only the path has to match a local row. Other
                        // columns are ignored, so an existing user database is never replaced by a
                        // plain download and goes through the merge path instead.
                        if (IfUserCustLibraryFileExist(drWebLib, dtUserLib))
                        {                        
                            // Four tables share this database, so each is checked on its own call.
                            // Each flagged table is then merged, and the archive-and-replace step
                            // runs once at the end, only if at least one table was flagged.
                            // Cleanup must follow every merge, because it moves the merged
                            // TableUpdate copy over the user file and deletes it; a merge after
                            // that would find no TableUpdate file and do nothing.
                            if (relativeFilePath.Contains(@"LTCustDataBase.sdf"))
                            {
                                // The server copy goes into a TableUpdate subfolder beside the
                                // user's database, not over it, so the user's rows stay intact
                                // until a merge has copied them across.
                                string localArchivedUserLibFile = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName +
                                                        @"\UserLibraries\Resources\TableUpdate\" + @"LTCustDataBase.sdf";
                                string updatedCustDatabase = urlPath + '/' + @"UserLibraries" + '/' +
                                                        @"LTCustDataBase.sdf";

                                // The result is not checked here. The checks that follow return
                                // false whenever no TableUpdate file exists, so nothing is merged
                                // then.
                                DownFile(updatedCustDatabase, localArchivedUserLibFile, false);

                                bool FlagToMergeCustMOSFETsTable = CheckIfNeedToMergeUserTable(@"CustMOSFETs", @"LTCustDataBase");
                                bool FlagToMergeCustCapacitorTable = CheckIfNeedToMergeUserTable(@"CustCapacitor", @"LTCustDataBase");
                                bool FlagToMergeCustInductorsTable = CheckIfNeedToMergeUserTable(@"CustInductors", @"LTCustDataBase");
                                bool FlagToMergeCustDiodesTable = CheckIfNeedToMergeUserTable(@"CustDiodes", @"LTCustDataBase");

                                // Each merge copies every row of that table from the user's
                                // database into the downloaded copy. A failed merge deletes the
                                // downloaded copy, so any later merge and the cleanup find nothing
                                // and leave the user's file as it was.
                                if (FlagToMergeCustMOSFETsTable) mergeOldUserTableToNewTable(@"CustMOSFETs", @"LTCustDataBase");
                                if (FlagToMergeCustCapacitorTable) mergeOldUserTableToNewTable(@"CustCapacitor", @"LTCustDataBase");
                                if (FlagToMergeCustInductorsTable) mergeOldUserTableToNewTable(@"CustInductors", @"LTCustDataBase");
                                if (FlagToMergeCustDiodesTable) mergeOldUserTableToNewTable(@"CustDiodes", @"LTCustDataBase");
                                if (FlagToMergeCustMOSFETsTable || FlagToMergeCustCapacitorTable ||
                                    FlagToMergeCustInductorsTable || FlagToMergeCustDiodesTable) CleanUpFilesAfterCustTableUpdates(@"LTCustDataBase");
                            }
                            else if (relativeFilePath.Contains(@"LTCustSolutionsDataBase.sdf"))
                            {
                                // Same download, check, merge and replace sequence as above, with
                                // only the CustSolutions table checked, so replacement depends on
                                // that one table alone.
                                string localArchivedUserLibFile = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName +
                                                        @"\UserLibraries\Resources\TableUpdate\" + @"LTCustSolutionsDataBase.sdf";
                                string updatedCustDatabase = urlPath + '/' + @"UserLibraries" + '/' +
                                                        @"LTCustSolutionsDataBase.sdf";
                                DownFile(updatedCustDatabase, localArchivedUserLibFile, false);

                                bool FlagToMergeCustSolutionsTable = CheckIfNeedToMergeUserTable(@"CustSolutions", @"LTCustSolutionsDataBase");
                                if (FlagToMergeCustSolutionsTable)
                                {
                                    mergeOldUserTableToNewTable(@"CustSolutions", @"LTCustSolutionsDataBase");
                                    CleanUpFilesAfterCustTableUpdates(@"LTCustSolutionsDataBase");
                                }


                            }
                            else if (relativeFilePath.Contains(@"PlannerCustSolutionDataBase.sdf"))
                            {
                                // Same sequence for the planner database. Its file and TableUpdate
                                // copy live under the planner folder's PlannerDataBase directory,
                                // so the planner variants of the check, merge and cleanup methods
                                // are used, which build those paths.
                                string localArchivedUserLibFile = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName +
                                                        @"\PrineVo III\PlannerDataBase\TableUpdate\" + @"PlannerCustSolutionDataBase.sdf";
                                string updatedCustDatabase = urlPath + '/' + @"PrineVo III" + '/' + @"PlannerDataBase" + '/' +
                                                        @"PlannerCustSolutionDataBase.sdf";
                                DownFile(updatedCustDatabase, localArchivedUserLibFile, false);

                                bool FlagToMergeCustSolutionsTable = CheckIfNeedToMergePrineVoUserTable(@"CustSolutions", @"PlannerCustSolutionDataBase");
                                if (FlagToMergeCustSolutionsTable)
                                {
                                    mergeOldPrineVoUserTableToNewTable(@"CustSolutions", @"PlannerCustSolutionDataBase");
                                    CleanUpPrineVoFilesAfterCustTableUpdates(@"PlannerCustSolutionDataBase");
                                }


                            }

                        }
                        else if (IfUserCustLibraryFileExist(drWebLib, dtUserLib) == false)
                        {
                            // A user database with no local copy at all is downloaded like an
                            // ordinary file, since there are no user rows to preserve.
                            string localPathFile = localPath + (string)drWebLib[0];
                            // Listed paths that resolve outside the application folder are
                            // skipped. For example, a path of \..\x.dll normalizes to the parent
                            // folder and fails the test.
                            if (!IsUnderFolder(localPath, localPathFile)) continue;

                            // Builds the download URL from the relative path. For example,
                            // \UserLibraries\A.sdf splits into UserLibraries and A.sdf, since
                            // empty segments from the leading backslash are dropped, giving
                            // urlPath/UserLibraries/A.sdf.
                            string[] fileSplitName = ((string)drWebLib[0]).Split(new string[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);
                            relativeFilePath = urlPath;
                            for (int iFileName = 0; iFileName < fileSplitName.Count(); iFileName++)
                            {
                                relativeFilePath += '/' + fileSplitName[iFileName];
                            }

                            // Passing true lists this download in the list box, unlike the merge
                            // downloads above, which pass false.
                            DownFile(relativeFilePath, localPathFile, true);                         
                        }
                    }
                    else
                    {
                        // Ordinary files are downloaded when no local row matches on all of
                        // columns 0, 1 and 3. A change in either compared attribute triggers a
                        // fresh download that replaces the local file through DownFile's
                        // temporary-file swap.
                        if (IfFileExist(drWebLib, dtUserLib) == false)
                        {
                            string localPathFile = localPath + (string)drWebLib[0];
                            if (!IsUnderFolder(localPath, localPathFile)) continue;

                            string[] fileSplitName = ((string)drWebLib[0]).Split(new string[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);
                            relativeFilePath = urlPath;
                            for (int iFileName = 0; iFileName < fileSplitName.Count(); iFileName++)
                            {
                                relativeFilePath += '/' + fileSplitName[iFileName];
                            }

                            DownFile(relativeFilePath, localPathFile, true);
                        }

                    }
                }

                //Check if the update:
                //  1) if there's any left in updated list that's not in our list
                //  2) if there's any : a) size is different or  b)u-timestamp is different

                GenUserLib newUserLib = new GenUserLib(localPath);
                // Rebuilt after all downloads so the check below sees the files as they now stand
                // on disk.
                DataTable ndtUserLib = newUserLib.dtUserLib;

                // Item1 is overall success; Item2 is the first listed path with no exact local
                // match.
                var Result = IsUpdateSuccess(ndtUserLib, dtWebLib);
                bool updateMsg = Result.Item1;
                // The executable swap and housekeeping run whether or not verification passed.
                // Both write their own lines to the list box before the final message.
                SwapOldExecutablesWithNewForVersion(localPath);
                HouseKeepingForProgramChanges();

                // The final message also reveals the button that launches the main program, so it
                // comes last on both outcomes.
                if (updateMsg)
                {
                    UpdateSuccessMsg(true, null);
                }
                else {
                    string offendingFileName = Result.Item2;
                    UpdateSuccessMsg(false, offendingFileName);
                }




                // The three tables are disposed only on this path; an exception earlier skips
                // these calls.
                dtWebLib.Dispose();
                dtUserLib.Dispose();
                ndtUserLib.Dispose();
            }
            catch (Exception ex)
            {
                // Shows the full exception text, including the stack trace, in a message box; no
                // later step of the update runs.
                MessageBox.Show(ex.ToString());
            }

        }

        
        /// <summary>
        /// Deletes the planner copy under Program Resources\Toolbox recursively, with all its
        /// contents, when that folder exists; otherwise nothing happens.
        /// </summary>
        private void HouseKeepingForProgramChanges()
        {
            // remove leftover resource files.
            string origToolBoxFolder = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName +
                                            @"\Program Resources\Toolbox\PrineVo III";
            string newToolBoxFolder = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName +
                                            @"\PrineVo III";

            if (Directory.Exists(origToolBoxFolder)) Directory.Delete(origToolBoxFolder, true);

        }


        /// <summary>
        /// Copies every row of TableName from the user's planner database into the downloaded
        /// TableUpdate copy, so that copy ends up with the server's schema plus the user's rows.
        /// Does nothing when no TableUpdate file exists. On any error it shows the exception and
        /// deletes the TableUpdate copy, which makes the following cleanup do nothing and keeps the
        /// user's database unchanged.
        /// </summary>
        private void mergeOldPrineVoUserTableToNewTable(string TableName, string UserLibraryName)
        {
            SqlCeConnection conn = null, conn2 = null;
            string UserLibraryService = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName +
                                        @"\PrineVo III\PlannerDataBase\" + UserLibraryName + ".sdf";
            string UserLibraryServicePath = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName +
                                        @"\PrineVo III\PlannerDataBase\TableUpdate\" + UserLibraryName + ".sdf";
            if (File.Exists(UserLibraryServicePath))
            {
                try
                {
                    conn = new SqlCeConnection("Data Source = " + UserLibraryService);
                    conn.Open();
                    SqlCeCommand command1 = conn.CreateCommand();
                    conn2 = new SqlCeConnection("Data Source = " + UserLibraryServicePath);
                    conn2.Open();
                    SqlCeCommand command2 = conn2.CreateCommand();

                    //first open table in present customer SDF
                    command1.CommandText = TableName;
                    // TableDirect opens the whole table by name without a query. The updatable
                    // result set is what allows Insert on temp2.
                    command1.CommandType = CommandType.TableDirect;
                    SqlCeResultSet temp1 = command1.ExecuteResultSet(ResultSetOptions.Updatable);
                    int origFieldCount = temp1.FieldCount;

                    //second, open table in new present customer SDF pulled off server
                    command2.CommandText = TableName;
                    command2.CommandType = CommandType.TableDirect;
                    SqlCeResultSet temp2 = command2.ExecuteResultSet(ResultSetOptions.Updatable);
                    int newFieldCount = temp2.FieldCount;

                    //now, see how many fields (and what names too) the originel user file has for a given table.
                    //starting with the first record in the table.



                    object[] record = new object[temp1.FieldCount];
                    // One updatable record is reused for every insert; SetValues overwrites its
                    // values before each Insert.
                    SqlCeUpdatableRecord currentrow2 = temp2.CreateRecord();
                    // Values are copied by column position, and the array is sized to the user
                    // table's field count. With 5 user columns and 7 server columns, for example,
                    // the first 5 server columns receive the user's values. This depends on the
                    // server table keeping the user's columns first and in the same order.
                    while (temp1.Read())
                    {
                        //read values from present user file
                        int fieldCount = temp1.GetValues(record);

                        //now create same record in new file.
                        currentrow2.SetValues(record);
                        //insert 
                        temp2.Insert(currentrow2);
                    }


                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                    // conn2 is closed before the delete because SQL Server Compact holds the
                    // database file open while its connection is open.
                    if (conn2 != null) conn2.Close();
                    // Removing the half-merged copy leaves
                    // CleanUpPrineVoFilesAfterCustTableUpdates with no file to move, so the user's
                    // database stays as it was.
                    File.Delete(UserLibraryServicePath);
                }
                finally
                {
                    // The catch may already have closed conn2; closing an already closed
                    // connection does nothing.
                    if (conn != null) conn.Close();
                    if (conn2 != null) conn2.Close();
                }

            }

        }

        /// <summary>
        /// Replaces the user's planner database with the merged TableUpdate copy. The current file
        /// is moved into a TableArchive folder under a name that ends in a timestamp, then the
        /// merged copy is copied into its place and deleted. It acts only when the TableUpdate copy
        /// exists, and after a failed merge it no longer does.
        /// </summary>
        private void CleanUpPrineVoFilesAfterCustTableUpdates(string UserLibraryName)
        {
            string UserLibraryService = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName +
                                        @"\PrineVo III\PlannerDataBase\" + UserLibraryName + ".sdf";
            string UserLibraryServicePath = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName +
                                        @"\PrineVo III\PlannerDataBase\TableUpdate\" + UserLibraryName + ".sdf";

            if (File.Exists(UserLibraryServicePath))
            {
                string oldFileArchive = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName +
                                        @"\PrineVo III\PlannerDataBase\TableArchive";
                // CreateDirectory does nothing when the folder already exists, so this step can
                // run on every update.
                Directory.CreateDirectory(oldFileArchive);
                // Archive name is the library name, then ISO_Date's underscore-separated
                // timestamp, then .sdf, e.g. PlannerCustSolutionDataBase plus the timestamp plus
                // .sdf.
                string archivedOldFile = oldFileArchive + @"\" + UserLibraryName + ISO_Date() + ".sdf";
                // Moving first frees the original path. The overwriting copy then places the
                // merged file there, and the TableUpdate copy is deleted so a later run starts
                // with no pending update.
                System.IO.File.Move(UserLibraryService, archivedOldFile);
                System.IO.File.Copy(UserLibraryServicePath, UserLibraryService, true);
                System.IO.File.Delete(UserLibraryServicePath);
            }




        }

        /// <summary>
        /// Same row copy as mergeOldPrineVoUserTableToNewTable, but for databases directly in
        /// UserLibraries, with their TableUpdate copies under UserLibraries\Resources.
        /// </summary>
        private void mergeOldUserTableToNewTable(string TableName, string UserLibraryName)
        {
            SqlCeConnection conn = null, conn2 = null;
            string UserLibraryService = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName +
                                        @"\UserLibraries\" + UserLibraryName + ".sdf";
            string UserLibraryServicePath = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName +
                                        @"\UserLibraries\Resources\TableUpdate\" + UserLibraryName + ".sdf";
            if (File.Exists(UserLibraryServicePath))
            {
                try
                {
                    conn = new SqlCeConnection("Data Source = " + UserLibraryService);
                    conn.Open();
                    SqlCeCommand command1 = conn.CreateCommand();
                    conn2 = new SqlCeConnection("Data Source = " + UserLibraryServicePath);
                    conn2.Open();
                    SqlCeCommand command2 = conn2.CreateCommand();

                    //first open table in present customer SDF
                    command1.CommandText = TableName;
                    command1.CommandType = CommandType.TableDirect;
                    SqlCeResultSet temp1 = command1.ExecuteResultSet(ResultSetOptions.Updatable);
                    int origFieldCount = temp1.FieldCount;

                    //second, open table in new present customer SDF pulled off server
                    command2.CommandText = TableName;
                    command2.CommandType = CommandType.TableDirect;
                    SqlCeResultSet temp2 = command2.ExecuteResultSet(ResultSetOptions.Updatable);
                    int newFieldCount = temp2.FieldCount;

                    //now, see how many fields (and what names too) the originel user file has for a given table.
                    //starting with the first record in the table.
                    
                   
                    
                    object[] record = new object[temp1.FieldCount];
                    SqlCeUpdatableRecord currentrow2 = temp2.CreateRecord();
                    while (temp1.Read())
                    {
                        //read values from present user file
                        int fieldCount = temp1.GetValues(record);

                        //now create same record in new file.
                        currentrow2.SetValues(record);
                        //insert 
                        temp2.Insert(currentrow2);
                    }
     

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                    if (conn2 != null) conn2.Close();
                    // Deleting the TableUpdate copy after a failure turns the later cleanup into a
                    // no-op. It also stops any later merge into the same database, since each
                    // merge first checks that this file exists.
                    File.Delete(UserLibraryServicePath);
                }
                finally
                {
                    if (conn != null) conn.Close();
                    if (conn2 != null) conn2.Close();
                }

            }

        }

        /// <summary>
        /// Archive-and-replace step for UserLibraries databases, with the same move, copy and
        /// delete order as CleanUpPrineVoFilesAfterCustTableUpdates, archiving into
        /// UserLibraries\Resources\TableArchive.
        /// </summary>
        private void CleanUpFilesAfterCustTableUpdates(string UserLibraryName)
        {
            string UserLibraryService = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName +
                                        @"\UserLibraries\" + UserLibraryName + ".sdf";
            string UserLibraryServicePath = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName +
                                        @"\UserLibraries\Resources\TableUpdate\" + UserLibraryName + ".sdf";
             
            if (File.Exists(UserLibraryServicePath))
            {
                string oldFileArchive = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName +
                                        @"\UserLibraries\Resources\TableArchive";
                Directory.CreateDirectory(oldFileArchive);
                string archivedOldFile = oldFileArchive + @"\" + UserLibraryName + ISO_Date() + ".sdf";
                System.IO.File.Move(UserLibraryService, archivedOldFile);
                System.IO.File.Copy(UserLibraryServicePath, UserLibraryService, true);
                System.IO.File.Delete(UserLibraryServicePath);
            }



            
        }

        /// <summary>
        /// Local time as year, month, day, hour in 24-hour form, minute and second, joined by
        /// underscores. The fields are zero-padded and fixed in width, so archive names sort in
        /// time order and contain no characters that file names forbid.
        /// </summary>
        static string ISO_Date()
        {
            return DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss");
        }

        /// <summary>
        /// Both paths are normalized with GetFullPath, which resolves ".." segments, and the folder
        /// gets exactly one trailing backslash before a case-insensitive prefix test. For example,
        /// folder C:\App with path C:\App\..\Other\x.dll gives C:\Other\x.dll, which is not under
        /// C:\App\. The trailing backslash also stops C:\AppData\x from matching C:\App.
        /// </summary>
        private static bool IsUnderFolder(string folder, string path)
        {
            string root = Path.GetFullPath(folder).TrimEnd('\\') + "\\";
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }


        /// <summary>
        /// Returns true only when the TableUpdate copy exists, both databases open, and the server
        /// copy's table has more columns than the user's. Equal or fewer columns, a missing file or
        /// any error gives false; errors are also shown in a message box. Only column counts are
        /// compared, not names or types.
        /// </summary>
        private bool CheckIfNeedToMergePrineVoUserTable(string TableName, string UserLibraryName)
        {
            bool CopyUserTableFlag = false;
            SqlCeConnection conn1 = null, conn2 = null;
            string UserLibraryService = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName +
                                        @"\PrineVo III\PlannerDataBase\" + UserLibraryName + ".sdf";
            string UserLibraryServicePath = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName +
                                        @"\PrineVo III\PlannerDataBase\TableUpdate\" + UserLibraryName + ".sdf";
            if (File.Exists(UserLibraryServicePath))
            {
                try
                {
                    //first open table in present customer SDF
                    conn1 = new SqlCeConnection("Data Source = " + UserLibraryService);
                    conn1.Open();
                    SqlCeCommand SqlCmdUserTbl = conn1.CreateCommand();
                    conn2 = new SqlCeConnection("Data Source = " + UserLibraryServicePath);
                    conn2.Open();
                    SqlCeCommand SqlCmdRootTbl = conn2.CreateCommand();
                    
                    //first open table in present customer SDF
                    SqlCmdUserTbl.CommandText = TableName;
                    SqlCmdUserTbl.CommandType = CommandType.TableDirect;
                    SqlCeResultSet UserTbl = SqlCmdUserTbl.ExecuteResultSet(ResultSetOptions.Updatable);
                    int OrigTblFieldCount = UserTbl.FieldCount;

                    //second, open table in new present customer SDF pulled off server
                    SqlCmdRootTbl.CommandText = TableName;
                    SqlCmdRootTbl.CommandType = CommandType.TableDirect;
                    SqlCeResultSet RootTbl = SqlCmdRootTbl.ExecuteResultSet(ResultSetOptions.Updatable);
                    int RootTblFieldCount = RootTbl.FieldCount;

                    // For example, 7 server columns against 5 user columns sets the flag; 5
                    // against 5 leaves it false.
                    if (RootTblFieldCount > OrigTblFieldCount) CopyUserTableFlag = true;



                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
                finally
                {
                    if (conn1 != null) conn1.Close();
                    if (conn2 != null) conn2.Close();
                }

            }
            return CopyUserTableFlag;
        }

        /// <summary>
        /// Same column-count test as CheckIfNeedToMergePrineVoUserTable, for databases under
        /// UserLibraries. Each call opens both files afresh, so the four LTCustDataBase tables cost
        /// four separate open-and-close rounds.
        /// </summary>
        private bool CheckIfNeedToMergeUserTable(string TableName, string UserLibraryName)
        {
            bool CopyUserTableFlag = false;
            SqlCeConnection conn1 = null, conn2 = null;
            string UserLibraryService = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName +
                                        @"\UserLibraries\" + UserLibraryName + ".sdf";
            string UserLibraryServicePath = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName +
                                        @"\UserLibraries\Resources\TableUpdate\" + UserLibraryName + ".sdf";
            if (File.Exists(UserLibraryServicePath))
            {
                try
                {
                    //first open table in present customer SDF
                    conn1 = new SqlCeConnection("Data Source = " + UserLibraryService);
                    conn1.Open();
                    SqlCeCommand SqlCmdUserTbl = conn1.CreateCommand();
                    conn2 = new SqlCeConnection("Data Source = " + UserLibraryServicePath);
                    conn2.Open();
                    SqlCeCommand SqlCmdRootTbl = conn2.CreateCommand();
                    
                    //first open table in present customer SDF
                    SqlCmdUserTbl.CommandText = TableName;
                    SqlCmdUserTbl.CommandType = CommandType.TableDirect;
                    SqlCeResultSet UserTbl = SqlCmdUserTbl.ExecuteResultSet(ResultSetOptions.Updatable);
                    int OrigTblFieldCount = UserTbl.FieldCount;

                    //second, open table in new present customer SDF pulled off server
                    SqlCmdRootTbl.CommandText = TableName;
                    SqlCmdRootTbl.CommandType = CommandType.TableDirect;
                    SqlCeResultSet RootTbl = SqlCmdRootTbl.ExecuteResultSet(ResultSetOptions.Updatable);
                    int RootTblFieldCount = RootTbl.FieldCount;

                    if (RootTblFieldCount > OrigTblFieldCount) CopyUserTableFlag = true;



                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
                finally
                {
                    if (conn1 != null)conn1.Close();
                    if (conn2 != null)conn2.Close();
                }


            }

            return CopyUserTableFlag;
        }


        /// <summary>
        /// Downloads strUrl into strCompletePath through a .tmp file beside it, so the target is
        /// replaced only after the whole body has been written; the target's folder is created
        /// first if missing. Returns true on success. Any exception adds an Error line to the list
        /// box, even when showUpdateMessages is false, and returns false; a failure before the
        /// final delete leaves the existing target in place.
        /// </summary>
        public bool DownFile(string strUrl,string strCompletePath, bool showUpdateMessages)
        {
            FileInfo fi = new FileInfo(strCompletePath);
            if (fi.Directory.Exists == false)
            {
                fi.Directory.Create();
            }

            try
            {
                FileStream fs = new FileStream(strCompletePath + ".tmp", FileMode.Create);

                // Determine the download size-Attempt to Download
                System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(strUrl);
                System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
                long totalBytes = response.ContentLength;

                Stream st = response.GetResponseStream();
                progressBar1.Minimum = 0;
                // The bar counts in units of 128 bytes: each 512-byte chunk adds smallchange (4),
                // which is one unit per 128 bytes. For a 65,536-byte file, Maximum is 512, and 128
                // full chunks bring the value to 512.
                progressBar1.Maximum = (int)(totalBytes / 128);
                progressBar1.Value = 0;


                //Show Progress
                double dblCurrent = 0;
                // The delegate wraps DependencyObject.SetValue on the bar so the value can be set
                // through Dispatcher.Invoke.
                UpdateProgressBarDelegate updatePbDelegate = new UpdateProgressBarDelegate(progressBar1.SetValue);
                int smallchange = 4;
                progressBar1.SmallChange = smallchange;


                // The file name shown in messages is the last backslash-separated segment of the
                // target, e.g. C:\App\Updates\ReleaseInfo.txt gives ReleaseInfo.txt.
                string[] curFileSplit = strCompletePath.Split(new string[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);
                string curFile = curFileSplit[curFileSplit.Count() - 1];


                if (showUpdateMessages) listBox1.Items.Add("Updating " + curFile + " ...");
               

                //////////////////////////////////////////////////
                //            DOWNLOAD TO HARD DRIVE            //
                //////////////////////////////////////////////////
                int bytesRead;
                byte[] data = new byte[512];
                while ((bytesRead = st.Read(data, 0, data.Length)) > 0)
                {
                    fs.Write(data, 0, bytesRead);
                    dblCurrent += smallchange;
                    // This invokes on the UI thread's own dispatcher at Background priority, so
                    // pending higher-priority work such as rendering runs first. That lets the bar
                    // repaint even though this loop keeps the UI thread busy.
                    Dispatcher.Invoke(updatePbDelegate,
                      System.Windows.Threading.DispatcherPriority.Background,
                      new object[] { ProgressBar.ValueProperty, dblCurrent });
                }

                //Close Stream and File
                fs.Close();
                st.Close();

                // Refresh is needed because FileInfo cached Exists when it was created, before the
                // download. The existing target is deleted first because File.Move does not
                // overwrite.
                fi.Refresh();
                if (fi.Exists)
                {
                    fi.Delete();
                }
                File.Move(strCompletePath + ".tmp", strCompletePath);

                if (showUpdateMessages)
                {
                    // The in-progress line is found by its exact text and replaced with the
                    // success line.
                    listBox1.Items.Remove("Updating " + curFile + " ...");
                    listBox1.Items.Add("Updating " + curFile + " ... Success");
                }
                return true;

            }
            catch (System.Exception)
            {
                string[] curFileSplit = strCompletePath.Split(new string[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);
                string curFile = curFileSplit[curFileSplit.Count() - 1];

                listBox1.Items.Add("Updating " + curFile + " ... Error");
                return false;
            }

            
        }


        /// <summary>
        /// Success adds a blank line and a success line. Failure adds a blank line, a failure line
        /// and the offending path. Either way the button that launches the main program becomes
        /// visible and enabled.
        /// </summary>
        public void UpdateSuccessMsg(bool Success, string offendingFileName)
        {

            if (Success)
            {
                listBox1.Items.Add("");
                listBox1.Items.Add("GalroNia Design Tool library was updated successfully");
            }
            else {
                listBox1.Items.Add("");
                listBox1.Items.Add("GalroNia Design Tool library update failed");
                listBox1.Items.Add("Items : " + offendingFileName);
            }
        


            //Display "return to Designer" button
            button1.Visibility = Visibility.Visible;
            button1.IsEnabled = true;
        }
        /// <summary>
        /// Purely informational lines framed by blank entries; nothing is downloaded here.
        /// </summary>
        public void UpdateNewVersionMsg(string LatestVersion)
        {
            listBox1.Items.Add("");
            listBox1.Items.Add("A new version of GalroNia is available now.");
            listBox1.Items.Add("Please go to www.vendor.example to download the newest version");
            listBox1.Items.Add("Version: " + LatestVersion);
            listBox1.Items.Add("");
        }

        /// <summary>
        /// A web row counts as present only when some local row matches it on column 0 (the
        /// relative path), column 1 (an Int64) and column 3 (a string); column 2 is not compared.
        /// Both tables must hold those types in those columns for the casts to succeed. An empty
        /// local table gives false.
        /// </summary>
        public bool IfFileExist(DataRow drWebLib, DataTable dtUserLib)
        {
            for (int i = 0; i < dtUserLib.Rows.Count; i++)
            {
                DataRow drUserLib = dtUserLib.Rows[i];
                if (((string)drUserLib[0] == (string)drWebLib[0]) &&
                     ((Int64)drUserLib[1] == (Int64)drWebLib[1]) &&
                     ((string)drUserLib[3] == (string)drWebLib[3])) 
                {
                    return true;
                }
            
            }
            return false;
        }

        /// <summary>
        /// Matches on path alone, so a local user database counts as present whatever its other
        /// columns hold; an empty local table gives false.
        /// </summary>
        public bool IfUserCustLibraryFileExist(DataRow drWebLib, DataTable dtUserLib)
        {
            for (int iRow = 0; iRow < dtUserLib.Rows.Count; iRow++)
            {
                DataRow drUserLibLocal = dtUserLib.Rows[iRow];
                if (((string)drUserLibLocal[0] == (string)drWebLib[0]))
                {
                    return true;
                }

            }
            return false;
        }


        /// <summary>
        /// Checks that every web row has an exact local match on columns 0, 1 and 3. Returns false
        /// with the path of the first web row that has none, otherwise true with null. The inner
        /// loop breaks on a match, and a miss is declared only once the last local row has also
        /// failed. With three local rows, for example, an unmatched web row reaches j = 2 and
        /// returns its path.
        /// </summary>
        public Tuple<bool, string> IsUpdateSuccess(DataTable dtnewUserLib, DataTable dtWebLib)
        {
            for (int i = 0; i < dtWebLib.Rows.Count; i++)
            {
                for (int j = 0; j < dtnewUserLib.Rows.Count; j++)
                {
                    if ((string)dtWebLib.Rows[i][0] == (string)dtnewUserLib.Rows[j][0] &&
                         (Int64)dtWebLib.Rows[i][1] == (Int64)dtnewUserLib.Rows[j][1] &&
                         (string)dtWebLib.Rows[i][3] == (string)dtnewUserLib.Rows[j][3])
                    { /* 找到文件名，大小和修改日期完全相同的文件, 跳出j继续下一个文件*/
                        break;
                    }
                    else
                    {
                        if (j == dtnewUserLib.Rows.Count - 1)
                        {
                            string offendingFilename = System.Convert.ToString(dtWebLib.Rows[i][0]);
                            return Tuple.Create<bool, string>(false, offendingFilename);
                        }

                    }
                }

            }
            return Tuple.Create<bool, string>(true, null);
        }

        /// <summary>
        /// When a _New-suffixed copy of the main executable sits in localPath, the current
        /// executable is deleted and the copy renamed into its place. The config file is handled
        /// the same way afterwards. An IOException in the executable swap is listed and ends the
        /// method before the config step, while one in the config swap is only listed. Other
        /// exception types propagate to SyncRelease's catch.
        /// </summary>
        public void SwapOldExecutablesWithNewForVersion(string localPath)
        {
            string messenger;
            string folderName = localPath;
            listBox1.Items.Add("");
            listBox1.Items.Add("Updating Program : ");

            if (System.IO.File.Exists(folderName + @"\" + @"GalroNia_New.exe"))
            {
                try
                {
                    System.IO.File.Delete(folderName + @"\" + @"GalroNia.exe");
                    // The delete just before this is needed because File.Move fails when the
                    // destination already exists.
                    System.IO.File.Move(folderName + @"\" + @"GalroNia_New.exe", folderName + @"\" + @"GalroNia.exe");
                    System.IO.File.Delete(folderName + @"\" + @"GalroNia_New.exe");
                    listBox1.Items.Add("GalroNia Executable Updated");
                }
                catch (System.IO.IOException err)
                {
                    messenger = err.ToString();
                    listBox1.Items.Add(messenger);
                    return;
                }
            }
            else
            {
                // With no _New file present, the access check decides the wording: reachable means
                // an error line, unreachable means a notice that the file was not updated for lack
                // of access.
                bool noAccess = !CheckAccessToIntranetSite();

                if (!noAccess) listBox1.Items.Add("Error : GalroNia Updated Executable File Not Found.");
                else listBox1.Items.Add("Notice : GalroNia Executable Not Updated Due To Denied Vendor Intranet Access");
            }

            if (System.IO.File.Exists(folderName + @"\" + @"GalroNia_New.exe.config"))
            {
                try
                {
                    System.IO.File.Delete(folderName + @"\" + @"GalroNia.exe.config");
                    System.IO.File.Move(folderName + @"\" + @"GalroNia_New.exe.config", folderName + @"\" + @"GalroNia.exe.config");
                    System.IO.File.Delete(folderName + @"\" + @"GalroNia_New.exe.config");
                    listBox1.Items.Add("GalroNia Config. Updated");
                }
                catch (System.IO.IOException err)
                {
                    messenger = err.ToString();
                    listBox1.Items.Add(messenger);

                }
            }
            else
            {
                bool noAccess = !CheckAccessToIntranetSite();

                if (!noAccess) listBox1.Items.Add("Error : GalroNia Updated Config. File Not Found."); 
                else listBox1.Items.Add("Notice : GalroNia Config. File Not Updated Due To Denied Vendor Intranet Access");
            }
        }


        /// <summary>
        /// Check access to intranet
        /// </summary>
        private bool CheckAccessToIntranetSite()
        {
            string ltcIntranetSite = @"https://intranet.vendor.example/";
            string ltcIntranetSiteRestricted = @"https://accounts.vendor.example/tools/user_check.php?g=fae";
            string ltcIntranetSiteAllowed = @"https://accounts.vendor.example/tools/user_check.php?g=apps";


            string statusMsg = ltcIntranetSite;
            
            try
            {
                // Sends a HEAD request with redirects disabled, so only a direct 200 OK counts as
                // access. A 3xx redirect returns false, and error statuses or network failures
                // throw from GetResponse and are caught as false.
                System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(ltcIntranetSite);
                req.Method = @"HEAD";
                req.AllowAutoRedirect = false;
                System.Net.HttpWebResponse resp = (System.Net.HttpWebResponse)req.GetResponse();
                if (resp.StatusCode == System.Net.HttpStatusCode.OK) return true;
                else return false;
            }
            catch
            {
                return false;
            }

        }


        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            // Launches the main executable by its bare file name and only then closes this window,
            // so the new process is already started when the updater goes away.
            Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = "GalroNia.exe";
            p.Start();
            Close();
        }

        //Delegation
        private delegate void UpdateProgressBarDelegate(
          System.Windows.DependencyProperty dp, Object value);


    }


}
