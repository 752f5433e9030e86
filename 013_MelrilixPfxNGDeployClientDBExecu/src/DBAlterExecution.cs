/*
 * Runs database alter scripts on the primary database server. It fetches packaged alter setups,
 * extracts each one with the 7-Zip executable into a fresh "temp" folder, and launches the
 * extracted sqlupdate.exe with a comma-joined server, user, password and database argument. The
 * single-product overload waits on a download window's status through _dbTimer. The list overload
 * streams every patch folder of each product through _fileStreamingClient and polls it with
 * _dbpatchTimer. In both, extraction and update run on a background delegate while the dispatcher
 * timer keeps polling, and the outcome reaches callers later through the shared static
 * DBExecutionCompleted, DbAltersExected and _failedDBList.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Threading;

using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.Common.ClientService;
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming;
using Melrilix.Pfx.NgDeploy.Client.CommonServices;

namespace Melrilix.Pfx.NGDeploy.Client.DBExecution
{
    /// <summary>
    /// Performs Alters Scripts execution in extracted folder from alters setup file.
    /// </summary>
    public class DBAlterExecution
    {
        private SystemProductInfo _selectedAlterProduct;

        /// <summary>
        /// path of selected product alter bundle setup
        /// </summary>
        private static string _selecteddbalterSetupPath;

        /// <summary>
        /// connection string 
        /// </summary>
        private static string _connectionString;

        /// <summary>
        /// Flag indicate if the alters are exected or not
        /// </summary>
        public static bool DbAltersExected;

        /// <summary>
        /// Configured value indicating whether the alters are already executed.
        /// "true" skips the execution.
        /// </summary>
        private static string _altersExecuted = ConfigurationManager.AppSettings["AltersExecuted"].ToString();

        /// <summary>
        /// Timer to check the alter setup downloading status
        /// </summary>
        private static DispatcherTimer _dbTimer;

        /// <summary>
        /// timer to streams the patches for db Product and start to execute
        /// </summary>
        private static DispatcherTimer _dbpatchTimer;

        /// <summary>
        /// private instance
        /// </summary>
        private static DBAlterExecution _dBAlterExecution = new DBAlterExecution();

        /// <summary>
        /// Flag indicate that the db alter is started or not.
        /// Used to indicate the timer ot stop and restart.
        /// true== Db is started.
        /// flase== Db is not stared
        /// </summary>
        private static bool _isDBExecutionIsStarted = false;

        /// <summary>
        /// Flag indicating that the db alter execution is completed
        /// </summary>
        public static bool DBExecutionCompleted = false;

        /// <summary>
        /// seven zip client setup file name
        /// </summary>
        public const string CLIENTSETUPEXE = "7z-32.exe";

        /// <summary>
        /// sql update executable name
        /// </summary>
        public const string SQLUPDATEEXE = "sqlupdate.exe";

        /// <summary>
        /// Streams patch folders for the list overload; DBPatchTimer_Tick polls its IsBusy and
        /// Status to decide when the next patch can be queued.
        /// </summary>
        private FileStreamingClient _fileStreamingClient;
        /// <summary>
        /// Root folder for streamed patches under the machine-wide common application data folder;
        /// GetLocalpath joins each patch's relative folder onto it.
        /// </summary>
        private static string _installCacheLocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), String.Concat("ELDETEC\\", IUManagerFields.InstallCacheFolder, "\\InstallCache"));
        /// <summary>
        /// Products of the list overload, sorted by ShortName; they are processed strictly in this
        /// order, one product at a time, indexed by currentproductcount.
        /// </summary>
        private static List<ProductUpdateOperationBatchInfo> _productAlterList;
        /// <summary>
        /// Index of the product being streamed or installed; it advances only after
        /// StartExecuteAlterscripts finishes every patch of that product.
        /// </summary>
        private static int currentproductcount;
        /// <summary>
        /// Index into the current product's UpdateOperations of the patch last queued for download;
        /// reset to 0 when moving to the next product.
        /// </summary>
        private static int currentpatchcount;
        /// <summary>
        /// True while StartExecuteAlterscripts runs on a background thread; the patch timer then
        /// only re-arms itself, so the shared indexes do not move under the running install.
        /// </summary>
        private static bool _installprocess = false;
        /// <summary>
        /// Set when any sqlupdate.exe run returns nonzero or extraction keeps failing; once all
        /// products are done it decides whether DbAltersExected ends false or true.
        /// </summary>
        private static bool dbfailed = false;
        /// <summary>
        /// Collects a name for each product whose alters failed; FTSDocDB failures store the
        /// product Title instead of the short name. Neither ExecuteAlters overload clears it, so
        /// entries accumulate across runs.
        /// </summary>
        public static List<string> _failedDBList;

        /// <summary>
        /// Hands out the shared instance; the static field is already set at type initialization,
        /// so the null check only matters if the field is cleared.
        /// </summary>
        public static DBAlterExecution DBAlterExecutionInstance
        {
            get
            {
                if (_dBAlterExecution == null)
                {
                    _dBAlterExecution = new DBAlterExecution();
                }
                return _dBAlterExecution;
            }
        }

        /// <summary>
        /// consutructor
        /// </summary>
        private DBAlterExecution()
        {
            // Builds the streaming client with a service proxy and the page size from
            // FileStreamingUtility. _failedDBList is static, so only the first instance creates
            // it.
            if (_fileStreamingClient == null)
            {
                _fileStreamingClient = new FileStreamingClient(new ServiceProxy(), FileStreamingUtility.GetPageSize());
            }

            if(_failedDBList == null)
            {
                _failedDBList = new List<string>();
            }            
        }

        /// <summary>
        /// This will be invoked for NGXP non worksutation product updates
        /// Executes sqlupdate.exe from 7z-32.exe folder extraction folder after
        /// the alters client setup file downloaded to local log path
        /// </summary>
        /// <param name="systemproductInfo"></param>
        /// <param name="database"></param>
        public bool ExecuteAlters(SystemProductInfo systemproductInfo, string database)
        {
            // Clears the flags from any previous run so the timer and polling callers do not read
            // a stale completion.
            DBExecutionCompleted = false;
            _isDBExecutionIsStarted = false;
            // The app setting is read once at type initialization; "true" reports success without
            // downloading or running anything.
            if(_altersExecuted == "true")
            {
                DbAltersExected = true;
                DBExecutionCompleted = true;
                return true;
            }
            DbAltersExected = false;

            // Work starts only with a database name, a product, loaded preferences and a primary
            // server; in every other case no timer starts and the method returns false.
            if (!string.IsNullOrEmpty(database) && systemproductInfo != null)
            {
                // Loads preferences from their files before OPServerPreferenceManger is read, so
                // the host, instance and credentials come from the files.
                Common.IsolatedStorageHelper.SetPreferencesFromFiles();
                OPPreferencesData opPreferencesData = OPServerPreferenceManger.GetPreferencesData();
                if (opPreferencesData != null)
                {
                    if (opPreferencesData.ISPrimaryServer)
                    {
                        // Builds the server name from host and instance, e.g. host "SRV1" and
                        // instance "SQL1" give "SRV1\SQL1"; an instance without a host gives
                        // "\SQL1".
                        var serverName = string.Empty;
                        if (!string.IsNullOrEmpty(opPreferencesData.DBHostName))
                        {
                            serverName = opPreferencesData.DBHostName;
                        }
                        if (!string.IsNullOrEmpty(opPreferencesData.DBInstanceName))
                        {
                            serverName = serverName + "\\" + opPreferencesData.DBInstanceName;
                        }
                        // Maps three product short names to the database names sqlupdate.exe
                        // needs; any other name is passed through unchanged.
                        if (database == "NGQDB")
                        {
                            database = "NGQ_DB";
                        }
                        else if (database == "NGQArchiveDB")
                        {
                            database = "NGQ_Archive_DB";
                        }
                        else if (database == "FTSDocDB")
                        {
                            database = "FTSDocumentDB";
                        }

                        // The whole argument for sqlupdate.exe is one comma-separated string, e.g.
                        // "SRV1\SQL1,user,password,NGQ_DB".
                        _connectionString = serverName + "," + opPreferencesData.DBUserName + "," + opPreferencesData.DBPassWord + "," + database;
                        if (!string.IsNullOrEmpty(_connectionString))
                        {
                            _selecteddbalterSetupPath = string.Empty;
                            _selectedAlterProduct = systemproductInfo;
                            // StartDownload reports the local setup file path through the out
                            // parameter; DBTimer_Tick later reads the download status to know when
                            // that file is usable.
                            DownloadWindow.StartDownload(systemproductInfo, true,out _selecteddbalterSetupPath);
                            // The timer and its Tick handler are created once, so later calls only
                            // restart it and the handler is never attached twice; it polls every
                            // 500 ms.
                            if (_dbTimer == null)
                            {
                                _dbTimer = new DispatcherTimer();
                                _dbTimer.Interval = TimeSpan.FromMilliseconds(500);
                                _dbTimer.Tick += new EventHandler(DBTimer_Tick);
                            }
                            _dbTimer.Start();                            
                        }
                        else
                        {
                            LogHelper.LogHelperInstance.WriteErrorLog("DBAlterExecution.cs - ExecuteAlters()", "connection string null:");
                        }
                    }
                }
            }
            else
            {
                LogHelper.LogHelperInstance.WriteErrorLog("DBAlterExecution.cs - ExecuteAlters()", "database name is null:");
            }
            // At this point DbAltersExected is still false because extraction and update happen
            // later on the timer; callers wait for DBExecutionCompleted.
            return DbAltersExected;
        }

        /// <summary>
        /// This will be invoked for NGXP Workstaion Product Updates
        /// </summary>
        /// <param name="productAlterList"></param>
        /// <returns></returns>
        public bool ExecuteAlters(List<ProductUpdateOperationBatchInfo> productAlterList)
        {
            // Starts a fresh workstation run; dbfailed is reset, while _failedDBList keeps earlier
            // entries.
            DBExecutionCompleted = false;
            dbfailed = false;
            if (_altersExecuted == "true")
            {
                DbAltersExected = true;
                DBExecutionCompleted = true;
                return true;
            }
            DbAltersExected = false;

            // Sorts a copy by ShortName, e.g. products "NGQDB" and "FTSDocDB" are processed
            // FTSDocDB first.
            _productAlterList = productAlterList.OrderBy(a=>a.ShortName).ToList();
            if (_dbpatchTimer == null)
            {
                _dbpatchTimer = new DispatcherTimer();
                _dbpatchTimer.Interval = TimeSpan.FromMilliseconds(500);
                _dbpatchTimer.Tick += new EventHandler(DBPatchTimer_Tick);
            }
            // Indexes are reset only for a non-empty list; with an empty list
            // StartFileStreamDownload finds no product at index 0 and marks the alters as
            // executed.
            if (_productAlterList != null && _productAlterList.Count > 0)
            {
                currentpatchcount = 0;
                currentproductcount = 0;
            }
            // Lets the first timer tick poll the streaming client instead of idling.
            _installprocess = false;
            // Queues patch 0 of product 0 before the timer starts, so the first tick sees the
            // client busy or already ready with that folder.
            StartFileStreamDownload();
            _dbpatchTimer.Start();
            return DbAltersExected;
        }

        /// <summary>
        /// Starts ececution of seven zip client setup operation
        /// 7z-32.exe exe starts running from command prompt.
        /// Extracts the all the files downloaded to 
        /// the alters client setup file downloaded to local log path
        /// </summary>
        private void StartAltersExecution()
        {
            // Clears and recreates a "temp" folder beside the setup file, runs 7-Zip "x" on it
            // with that folder as output, then runs the extracted sqlupdate.exe. For
            // C:\cache\a.exe the arguments are x "C:\cache\a.exe" -o"C:\cache\temp"; 7-Zip expects
            // no space after -o.
            try
            {
                LogHelper.LogHelperInstance.WriteErrorLog("DBAlterExecution.cs - StartAltersExecution(): SetupPath path ", _selecteddbalterSetupPath);
                FileInfo fileinfo = new FileInfo(_selecteddbalterSetupPath);
                string directoryPath = fileinfo.DirectoryName;
                directoryPath = Path.Combine(directoryPath, "temp");
                // Earlier extracted files are removed first, so the sqlupdate.exe that runs comes
                // only from this extraction.
                if (Directory.Exists(directoryPath))
                {
                    Utils.ForceDeleteDirectoryFiles(directoryPath);
                }
                Directory.CreateDirectory(directoryPath);

                string arg1 = string.Format("\"{0}\"", _selecteddbalterSetupPath);
                string arg2 = string.Format("\"{0}\"", directoryPath);
                string arguments = "x " + arg1 + " -o" + arg2;
                int seveenzexitcode = LaunchProcessHelper.LaunchProcessUsingShell(CLIENTSETUPEXE, arguments);



                // Only a zero 7-Zip exit code leads to running the update. Every branch, including
                // the catch, sets DBExecutionCompleted so DBTimer_Tick stops polling.
                if (seveenzexitcode == 0)
                {
                    int sqlexitcode = LaunchProcessHelper.LaunchProcessUsingShell(Path.Combine(directoryPath, SQLUPDATEEXE), _connectionString);
                    LogHelper.LogHelperInstance.WriteTraceLog("DBAlterExecution.cs - StartAltersExecution()", "Exit code:" + sqlexitcode.ToString());

                    DBExecutionCompleted = true;
                    if (sqlexitcode == 0)
                    {
                        DbAltersExected = true;
                    }
                    else
                    {
                        DbAltersExected = false;
                    }
                }
                else
                {
                    DBExecutionCompleted = true;
                    LogHelper.LogHelperInstance.WriteTraceLog("DBAlterExecution.cs - StartAltersExecution-Seven zProceess()", "Exit code:" + seveenzexitcode.ToString());
                    DbAltersExected = false;
                }



            }
            catch (Exception exp)
            {
                // On an exception DbAltersExected keeps the false value set by ExecuteAlters, so
                // callers see a completed but failed run.
                DBExecutionCompleted = true;
                LogHelper.LogHelperInstance.WriteErrorLog("DBAlterExecution.cs - StartAltersExecution()", exp.ToString());
            }
        }

        /// <summary>
        /// Delegate method
        /// used to invoke StartAltersExecution() asynchronolsly
        /// </summary>
        public delegate void AlterExecutionDelegate();


        /// <summary>
        /// Timer to check the alters download setup status
        /// Invoke Seven zip setup execution if the file is downloaded successfuly
        /// and then starts the sql update exec which perfroms the final execution
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DBTimer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped at the start of each tick and restarted only in the branches
            // that must keep polling, so a tick that decides the run is over leaves it stopped.
            _dbTimer.Stop();
            // After the background work starts, ticks only wait for StartAltersExecution to set
            // DBExecutionCompleted.
            if (_isDBExecutionIsStarted)
            {
                if (DBExecutionCompleted)
                {
                    _dbTimer.Stop();
                }
                else
                {
                    _dbTimer.Start();
                }
            }
            else
            {
                if (DownloadWindow.CurrentDownloadStatus == DownloadResultEnum.DOWNLOADSUCCESS)
                {
                    // A successful download with no path keeps the timer polling without starting
                    // execution; the flag is set before BeginInvoke so the next tick does not
                    // start a second run.
                    if (!string.IsNullOrEmpty(_selecteddbalterSetupPath))
                    {
                        LogHelper.LogHelperInstance.WriteTraceLog("DBAlterExecution.cs - AlterDownload Folder path", _selecteddbalterSetupPath);
                        _isDBExecutionIsStarted = true;
                        AlterExecutionDelegate executionDelegate = new AlterExecutionDelegate(StartAltersExecution);
                        executionDelegate.BeginInvoke(null, null);
                    }
                    _dbTimer.Start();
                }
                else if (DownloadWindow.CurrentDownloadStatus == DownloadResultEnum.DOWNLOADFAILED)
                {
                    // A failed download ends the run with DbAltersExected still false.
                    DBExecutionCompleted = true;
                    _dbTimer.Stop();
                }
                else
                {
                    _dbTimer.Start();
                }
            }
        }

        /// <summary>
        /// Timer to check the patch streaming status.
        /// Streams the next patch of the current product, or starts the alter
        /// script execution when all patches of the product are downloaded.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DBPatchTimer_Tick(object sender, EventArgs e)
        {
            // Each tick stops the timer and re-arms it only where polling must continue, so slow
            // work in a tick cannot overlap the next one.
            _dbpatchTimer.Stop();
            // While a product's scripts are being installed in the background, the tick only
            // re-arms the timer and touches no index.
            if(_installprocess)
            {
                _dbpatchTimer.Start();
                return;
            }
            // Acts only when the last queued folder has finished streaming. Trace for a product
            // with 3 patches: patch 0 is queued by ExecuteAlters, then ticks raise
            // currentpatchcount to 1 and 2 and queue them, and the next tick reaches 3 and starts
            // the install.
            if (!_fileStreamingClient.IsBusy && _fileStreamingClient.Status == FileStreamingClientStatusEnum.Ready)
            {
                if (_productAlterList.Count > currentproductcount)
                {
                    if (_productAlterList[currentproductcount] != null)
                    {
                        currentpatchcount = currentpatchcount + 1;
                        if (_productAlterList[currentproductcount].UpdateOperations.Count > currentpatchcount)
                        {
                            StartFileStreamDownload();
                            _dbpatchTimer.Start();
                            return;
                        }
                        else
                        {
                            // Raises _installprocess before the background install starts, so
                            // later ticks idle until StartExecuteAlterscripts clears it; the tick
                            // pauses five seconds on its own thread first.
                            _installprocess = true;
                            Thread.Sleep(5000);
                            AlterExecutionDelegate executionDelegate = new AlterExecutionDelegate(StartExecuteAlterscripts);
                            executionDelegate.BeginInvoke(null, null);
                            _dbpatchTimer.Start();
                            return;
                        }
                    }
                }
                else
                {
                    // Every product has been processed, so the final result depends only on
                    // whether any product failed.
                    if(dbfailed)
                    {
                        DBExecutionCompleted = true;
                        DbAltersExected = false;
                        _dbpatchTimer.Stop();
                        return;
                    }
                    DBExecutionCompleted = true;
                    DbAltersExected = true;
                    _dbpatchTimer.Stop();
                    return;
                }
            }
            else if (_fileStreamingClient.Status == FileStreamingClientStatusEnum.Error)
            {
                DBExecutionCompleted = true;
                _dbpatchTimer.Stop();
                _fileStreamingClient.Cancel();
                return;
            }
            else if (_fileStreamingClient.IsBusy)
            {
                _dbpatchTimer.Start();
            }

        }


        /// <summary>
        /// Queues the current patch folder of the current product for download into its install
        /// cache folder. When no product remains it records the overall result instead, so it is
        /// also how the last product's completion is reported.
        /// </summary>
        private void StartFileStreamDownload()
        {
            if (_productAlterList.Count > currentproductcount)
            {
                if (_productAlterList[currentproductcount] != null && _productAlterList[currentproductcount].UpdateOperations[currentpatchcount] != null)
                {
                    string localpath = GetLocalpath(_productAlterList[currentproductcount].UpdateOperations[currentpatchcount], _productAlterList[currentproductcount].ShortName);
                    _fileStreamingClient.QueueFolderDownload(localpath, _productAlterList[currentproductcount].UpdateOperations[currentpatchcount].PatchFolderUri, true);
                }
            }
            else
            {
                // A failed run is finished here directly; otherwise only DbAltersExected is set,
                // and the next timer tick sets DBExecutionCompleted.
                if (dbfailed)
                {
                    DBExecutionCompleted = true;
                    DbAltersExected = false;
                    _dbpatchTimer.Stop();
                    return;
                }
                DbAltersExected = true;
            }
        }

        /// <summary>
        /// Runs on a background thread for the product at currentproductcount. It builds that
        /// product's argument string, then for each downloaded patch extracts the patch file and
        /// runs its sqlupdate.exe, and finally moves to the next product and queues its first
        /// patch.
        /// </summary>
        private void StartExecuteAlterscripts()
        {
            // Counts failed 7-Zip attempts; the value is carried from one patch to the next within
            // the same product.
            int sevenZipfailureCount = 0;
            if (_productAlterList[currentproductcount] != null)
            {               
                string productdbname = _productAlterList[currentproductcount].ShortName;

                OPPreferencesData opPreferencesData = OPServerPreferenceManger.GetPreferencesData();
                if (opPreferencesData != null)
                {
                    if (opPreferencesData.ISPrimaryServer)
                    {
                        var serverName = string.Empty;
                        if (!string.IsNullOrEmpty(opPreferencesData.DBHostName))
                        {
                            serverName = opPreferencesData.DBHostName;
                        }
                        if (!string.IsNullOrEmpty(opPreferencesData.DBInstanceName))
                        {
                            serverName = serverName + "\\" + opPreferencesData.DBInstanceName;
                        }
                        // Same name mapping as the single-product overload, but here the product's
                        // ShortName supplies the database name.
                        if (productdbname == "NGQDB")
                        {
                            _connectionString = serverName + "," + opPreferencesData.DBUserName + "," + opPreferencesData.DBPassWord + "," + "NGQ_DB";
                        }
                        else if (productdbname == "NGQArchiveDB")
                        {
                            _connectionString = serverName + "," + opPreferencesData.DBUserName + "," + opPreferencesData.DBPassWord + "," + "NGQ_Archive_DB";
                        }
                        else if (productdbname == "FTSDocDB")
                        {
                            _connectionString = serverName + "," + opPreferencesData.DBUserName + "," + opPreferencesData.DBPassWord + "," + "FTSDocumentDB";
                        }
                        else
                        {
                            _connectionString = serverName + "," + opPreferencesData.DBUserName + "," + opPreferencesData.DBPassWord + "," + productdbname;
                        }
                        if (!string.IsNullOrEmpty(_connectionString))
                        {
                            foreach (var productpatchinfo in _productAlterList[currentproductcount].UpdateOperations)
                            {
                                // The patch file sits in the folder the patch was streamed to,
                                // e.g. <cache>\<folder>\<PatchFileName>, and is extracted into
                                // <cache>\<folder>\temp.
                                _selecteddbalterSetupPath = GetLocalpath(productpatchinfo, productdbname);
                                _selecteddbalterSetupPath = Path.Combine(_selecteddbalterSetupPath, productpatchinfo.PatchFileName);
                                FileInfo fileinfo = new FileInfo(_selecteddbalterSetupPath);
                                string directoryPath = fileinfo.DirectoryName;
                                directoryPath = Path.Combine(directoryPath, "temp");
                                if (Directory.Exists(directoryPath))
                                {
                                    Utils.ForceDeleteDirectoryFiles(directoryPath);
                                }
                                Directory.CreateDirectory(directoryPath);
                                string arg1 = string.Format("\"{0}\"", _selecteddbalterSetupPath);
                                string arg2 = string.Format("\"{0}\"", directoryPath);
                                string arguments = "x " + arg1 + " -o" + arg2;
                                // 7-Zip is taken from the folder of the running assembly, not from
                                // the patch folder.
                                string sevenzipdirectoryPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                                sevenzipdirectoryPath = Path.Combine(sevenzipdirectoryPath, CLIENTSETUPEXE);
                                // Waits ten seconds before each extraction.
                                Thread.Sleep(10000);
                                int seveenzexitcode = LaunchProcessHelper.LaunchProcessUsingShell(sevenzipdirectoryPath, arguments);
                                sevenZipfailureCount = PerformSevenZipExtractAndSQLExecution(sevenZipfailureCount, productpatchinfo, directoryPath, seveenzexitcode, sevenzipdirectoryPath, arguments);
                            }
                            // Clears _installprocess before advancing, so the timer resumes
                            // polling only once the new indexes are set and the next patch is
                            // queued.
                            _installprocess = false;
                            currentproductcount = currentproductcount + 1;
                            currentpatchcount = 0;
                            StartFileStreamDownload();
                        }

                    }
                }
                
            }
        }
        /// <summary>
        /// On a zero 7-Zip exit it waits five seconds and runs sqlupdate.exe from the extracted
        /// folder. A nonzero update exit stores the code on the patch, sets dbfailed and records
        /// the product as failed. Product details come from _productAlterList[currentproductcount],
        /// which stays fixed while _installprocess is true.
        /// </summary>
        private static int PerformSevenZipExtractAndSQLExecution(int sevenZipfailureCount, ProductUpdateOperationInfo productpatchinfo, string directorypath, int sevenzexitcode, string appDirectory, string arguments)
        {
            if (sevenzexitcode == 0)
            {
                string sqlupdateexe = Path.Combine(directorypath, SQLUPDATEEXE);
                Thread.Sleep(5000);
                int sqlexitcode = LaunchProcessHelper.LaunchProcessUsingShell(sqlupdateexe, _connectionString);
                LogHelper.LogHelperInstance.WriteAuditLog("DBAlterExecution.cs - StartAltersExecution()", string.Format("DBAlterExecution.cs - StartAltersExecution() for DB {0} with exitCode {1}", sqlupdateexe, sqlexitcode));
                LogHelper.LogHelperInstance.WriteErrorLog("DBAlterExecution.cs - StartAltersExecution()", "Exit code:" + sqlexitcode.ToString());
                if (sqlexitcode != 0)
                {
                    productpatchinfo.OperationErrorMessage = sqlexitcode.ToString();
                    dbfailed = true;
                    // Checks the short name before adding the product; for FTSDocDB the Title is
                    // what gets added.
                    if (!_failedDBList.Contains(_productAlterList[currentproductcount].ShortName))
                    {
                        LogHelper.LogHelperInstance.WriteTraceLog("DBAlterExecution.cs - StartAltersExecution()", "Failed db :-  " + _productAlterList[currentproductcount].ShortName);
                        if (_productAlterList[currentproductcount].ShortName == "FTSDocDB")
                        {
                            _failedDBList.Add(_productAlterList[currentproductcount].Title);
                            LogHelper.LogHelperInstance.WriteTraceLog("DBAlterExecution.cs - StartAltersExecution()", "Failed db Title :-  " + _productAlterList[currentproductcount].Title);
                        }
                        else
                        {
                            _failedDBList.Add(_productAlterList[currentproductcount].ShortName);
                        }
                    }
                }
            }
            else
            {
                // Failed extractions are retried by recursion. Trace from count 0: the caller's
                // first launch fails and the count goes to 1, then retries at 1, 2 and 3 also fail
                // and the count reaches 4, which exceeds 3 and records the failure. That is four
                // 7-Zip launches in total.
                sevenZipfailureCount = sevenZipfailureCount + 1;
                if (sevenZipfailureCount > 3)
                {
                    productpatchinfo.OperationErrorMessage = sevenzexitcode.ToString();
                    dbfailed = true;
                    if (!_failedDBList.Contains(_productAlterList[currentproductcount].ShortName))
                    {
                        LogHelper.LogHelperInstance.WriteErrorLog("DBAlterExecution.cs - StartAltersExecution()", "Failed db :-  " + _productAlterList[currentproductcount].ShortName);
                        if (_productAlterList[currentproductcount].ShortName == "FTSDocDB")
                        {
                            _failedDBList.Add(_productAlterList[currentproductcount].Title);
                            LogHelper.LogHelperInstance.WriteErrorLog("DBAlterExecution.cs - StartAltersExecution()", "Failed db :-  " + _productAlterList[currentproductcount].Title);
                        }
                        else
                        {
                            _failedDBList.Add(_productAlterList[currentproductcount].ShortName);
                        }
                    }
                    LogHelper.LogHelperInstance.WriteErrorLog("DBAlterExecution.cs - StartAltersExecution-Seven zProceess()", "Exit code:" + sevenzexitcode.ToString());
                    
                }
                else
                {
                    // Waits ten seconds, relaunches 7-Zip with the same arguments and repeats the
                    // check; a retry that succeeds goes on to run sqlupdate.exe inside the
                    // recursive call.
                    int seveenzexitcode = 0;
                    Thread.Sleep(10000);
                    seveenzexitcode = LaunchProcessHelper.LaunchProcessUsingShell(appDirectory, arguments);
                    PerformSevenZipExtractAndSQLExecution(sevenZipfailureCount, productpatchinfo, directorypath, seveenzexitcode, appDirectory, arguments);
                }

            }
            // Returns this level's incremented count, e.g. 1 after one failure and a successful
            // retry, so the product's next patch starts counting from 1.
            return sevenZipfailureCount;
        }
        
        /// <summary>
        /// Takes the folder part of PatchFolderUri and, when LatestProductVersion is set, replaces
        /// its text with UpdatedVersion, e.g. "X\&lt;latest&gt;\file" becomes "X\&lt;updated&gt;".
        /// That folder is joined onto _installCacheLocation. Path.Combine returns the second part
        /// unchanged if it is rooted.
        /// </summary>
        private string GetLocalpath(ProductUpdateOperationInfo patchinfo, string productName)
        {
            string LocalPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\ELDETEC\ProSystem fx Suite\InstallCache\" + productName + @"\Patches";

            string LocalPathWithoutFile = Path.GetDirectoryName(patchinfo.PatchFolderUri);
            if (patchinfo.LatestProductVersion != null)
            {
                LocalPathWithoutFile = LocalPathWithoutFile.Replace(patchinfo.LatestProductVersion.ToString(), patchinfo.UpdatedVersion.ToString());
            }
            LocalPath = Path.Combine(_installCacheLocation, LocalPathWithoutFile);
            return LocalPath;
        }
    }
}
