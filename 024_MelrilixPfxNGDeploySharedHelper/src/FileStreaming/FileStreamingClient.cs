/*
 * Queues file downloads and uploads between the local disk and a remote file-streaming service,
 * and moves them page by page on a one-shot timer. The public Queue methods turn a remote listing,
 * a set of named files or a local folder into file tasks on _fileQueue, then enable the timer.
 * Each tick handles one unit of work and re-arms the timer while work remains. A file task is
 * first compared page by page against the other side's hash list, and only the pages that differ
 * go to _pageQueue; once that queue drains, the same file task is hashed again and leaves the
 * queue only when nothing differs. Status, queues, byte counters and progress snapshots are shared
 * between the caller's thread and the timer thread under _lockObj, and RuntimeInfo reads them to
 * report progress and time remaining.
 */
using Melrilix.Pfx.NGDeploy.Shared.Helper.UpdateWcfService;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using MELRILIX.InstallDepot.Common.Installers;
using MELRILIX.InstallDepot.Common.ServiceSupport.DeploymentManager;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.ServiceModel;
using System.Timers;
using System.Diagnostics;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming
{
    /// <summary>
    /// Handler for StatusChanged. It receives the value of Status read after ResetStatus has
    /// released the lock, so it may already differ from the status that was just set.
    /// </summary>
    public delegate void FileStreamingStatusChangedHandler(FileStreamingClientStatusEnum out_result);

    /// <summary>
    /// One instance drives a single sequential transfer pipeline. Only one file task and its pages
    /// are in flight at a time, because each timer tick does one piece of work before re-arming.
    /// </summary>
    public class FileStreamingClient : IDisposable
    {
        /// <summary>
        /// Guards the queues, status, byte counters, current paths and performance log. Monitor
        /// locks are re-entrant, so RuntimeInfo can call IsBusy and CalculateProgress while it
        /// already holds this lock.
        /// </summary>
        private object _lockObj = new object();

        /// <summary>
        /// Pending file tasks in order. Element 0 is the active file. It stays at the head through
        /// every hash pass and is removed only when a pass finds no page left to transfer, or when
        /// Cancel clears the list.
        /// </summary>
        private List<Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming.ClientTask.BaseFileTask> _fileQueue = new List<ClientTask.BaseFileTask>();

        /// <summary>
        /// Page tasks for the head file only. The timer serves these before looking at _fileQueue
        /// again, and each file pass replaces the whole queue.
        /// </summary>
        private Queue<Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming.ClientTask.BasePageTask> _pageQueue = new Queue<ClientTask.BasePageTask>();

        /// <summary>
        /// Time and progress pairs used to estimate the time remaining. CalculateTimeRemaining
        /// keeps at most the newest 30 entries and drops any older than 60 seconds.
        /// </summary>
        private List<PerformanceSnapshot> _performanceLog = new List<PerformanceSnapshot>();

        /// <summary>
        /// Remote side for listings, per-page hash lists, page reads and writes, and remote file
        /// creation.
        /// </summary>
        private IFileStreamingService _serviceProxy;

        /// <summary>
        /// Page length in bytes. It sets the hash granularity, the size of each page request and
        /// the amount counted as done per page, so both sides must hash with the same value for the
        /// lists to line up.
        /// </summary>
        private int _pageSize;

        /// <summary>
        /// One-shot driver. AutoReset is off, so each Elapsed runs once, and work continues only
        /// when a Queue method or the finally block of _timer_Elapsed sets Enabled again.
        /// </summary>
        private System.Timers.Timer _queueTimer;

        public event FileStreamingStatusChangedHandler StatusChanged;

        /// <summary>
        /// Current state. Error is set only through SetError, and while it holds, _timer_Elapsed
        /// returns at once and does not re-arm the timer.
        /// </summary>
        private FileStreamingClientStatusEnum _status;

        /// <summary>
        /// Highest progress value handed out by RuntimeInfo, so the reported value does not drop.
        /// ResetProgress sets it back to zero.
        /// </summary>
        private double _lastProgressValue;

        private string _errorMessage;

        private string _localAbsoluteFilePath;

        private string _remoteRelativeFilePath;

        /// <summary>
        /// Bytes counted as done for the head file. It is seeded with the matching pages after a
        /// hash pass and grows by pageSize for each page transferred.
        /// </summary>
        private long _transferBytesCurrentCompleted;

        /// <summary>
        /// Sum of the sizes of the files finished since the last ResetProgress or Cancel. It is the
        /// base of both the total and the completed figures in CalculateProgress.
        /// </summary>
        private long _transferBytesPastCompleted;

        /// <summary>
        /// Fixed install-cache folder under the machine-wide application-data folder. Files
        /// resolved through ListSpecificFiles land here when no explicit local path matches them,
        /// and so do prerequisite files.
        /// </summary>
        private static string _installCacheLocation = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"WK\" + IUManagerFields.InstallCacheFolder + @"\InstallCache");

        /// <summary>
        /// Read once from app settings. It is the named-pipe endpoint used to delete a stale local
        /// file before it is recreated.
        /// </summary>
        private static readonly string UpdateWcfServiceEndpointAddress = ConfigurationManager.AppSettings["IUUpdateServiceURL"];

        /// <summary>
        /// Per-request HttpClient timeout in milliseconds, that is 25 seconds.
        /// </summary>
        private const double _timeSpanValue = 25000;
        private const int _maxConnections = 200; // Set a lower value since stability has been an issue and it is likely the resource demands aren't high we don't need 512 max connections
        /// <summary>
        /// Shared by all instances for ranged page downloads. Whether a proxy is used comes from
        /// the UseProxy app setting at type initialisation, and redirects are followed.
        /// </summary>
        private static readonly HttpClient _httpClient = new HttpClient(new HttpClientHandler { MaxConnectionsPerServer = _maxConnections, UseProxy = GetUseProxyConfigValue(), AllowAutoRedirect = true })
        {
            Timeout = TimeSpan.FromMilliseconds(_timeSpanValue)
        };

        /// <summary>
        /// Runs once per type. It asks for persistent connections on every request sent through the
        /// shared client.
        /// </summary>
        static FileStreamingClient()
        {
            _httpClient.DefaultRequestHeaders.ConnectionClose = false;
            _httpClient.DefaultRequestHeaders.Add("Keep-Alive", "true");
        }

        /// <summary>
        /// pageSize must be positive, because page counts are computed by dividing the file size by
        /// it. The timer is wired here but left disabled until work is queued.
        /// </summary>
        public FileStreamingClient(IFileStreamingService serviceProxy, int pageSize)
        {
            _serviceProxy = serviceProxy;
            _pageSize = pageSize;

            _queueTimer = new System.Timers.Timer();
            _queueTimer.Enabled = false;
            // With AutoReset off, a tick that runs longer than 100 ms cannot overlap the next one,
            // since the next tick exists only after re-enabling.
            _queueTimer.AutoReset = false;
            _queueTimer.Interval = 100;
            _queueTimer.Elapsed += new ElapsedEventHandler(_timer_Elapsed);

            // Raises StatusChanged, but no handler can have subscribed yet at this point, so in
            // practice this only initialises the fields.
            SetStatus(FileStreamingClientStatusEnum.Ready);
        }

        /// <summary>
        /// True while transferring or while any file task is queued. Error status with files still
        /// queued therefore also reports busy.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                lock (_lockObj)
                {
                    return
                        _status == FileStreamingClientStatusEnum.Downloading
                        || _status == FileStreamingClientStatusEnum.Uploading
                        || _fileQueue.Count > 0;
                }
            }
        }

        public FileStreamingClientStatusEnum Status
        {
            get
            {
                lock (_lockObj)
                {
                    return _status;
                }
            }
        }

        /// <summary>
        /// Builds one consistent snapshot under a single lock. Reading it also advances
        /// _lastProgressValue, so each call changes state.
        /// </summary>
        public FileStreamingClientRuntimeInfo RuntimeInfo
        {
            get
            {
                lock (_lockObj)
                {
                    // Calls the locked IsBusy from inside the same lock, which the re-entrant
                    // Monitor allows.
                    var isBusy = IsBusy;
                    var fileQueueCount = _fileQueue.Count;
                    var progress = CalculateProgress();

                    // Let's not let the progress reduce, since there is a bit
                    // of errou estimation involved, let us err on the
                    // positive we do not want to frighten end users by
                    // having it reduce.
                    if (progress < _lastProgressValue)
                    {
                        progress = _lastProgressValue;
                    }
                    _lastProgressValue = progress;

                    // Uses the clamped progress. Exceptions from CalculateTimeRemaining are
                    // rethrown there and so surface from this getter.
                    var timeRemaining = this.CalculateTimeRemaining(progress);
                    return new FileStreamingClientRuntimeInfo(_status, _errorMessage, fileQueueCount, isBusy, _localAbsoluteFilePath, _remoteRelativeFilePath, progress, timeRemaining);
                }
            }
        }

        /// <summary>
        /// Returns the client to Ready with nothing queued. Progress history and _lastProgressValue
        /// are left as they are.
        /// </summary>
        public void Cancel()
        {
            LogHelper.LogHelperInstance.WriteTraceLog("FileStreamingClient.Cancel", "Inside Cancel method");
            // SetStatus stops the timer and clears the page queue, current paths and current byte
            // count; the file queue and the past byte count are cleared after it.
            SetStatus(FileStreamingClientStatusEnum.Ready);
            _fileQueue.Clear();
            _transferBytesPastCompleted = 0;
        }

        /// <summary>
        /// Returns the service listing unchanged, which may be null. A non-null list is also
        /// written to the audit log, one line per entry.
        /// </summary>
        public System.Collections.Generic.List<FileStreamingObjectInfo> ListFiles(string relativeFolderPath, bool recursive)
        {
            LogHelper.LogHelperInstance.WriteTraceLog("FileStreamingClient.ListFiles", "<relativeFolderPath>: " + relativeFolderPath + " <recursive>:" + Convert.ToString(recursive));
            var retval = _serviceProxy.FileStreaming_ListFiles(relativeFolderPath, recursive);
            if (retval != null)
            {
                var fileValue = String.Empty;
                foreach (var file in retval)
                {
                    fileValue = fileValue + Environment.NewLine + "<file.ObjectName>:" + file.ObjectName.ToString() + " <file.ObjectType>:" + file.ObjectType.ToString() + " <file.RelativePath>:" + file.RelativePath.ToString() + " <file.Size>:" + file.Size.ToString() + " <file.DateModifiedUtc>: " + file.DateModifiedUtc.ToString() + " <file.HttpDownloadUrl>:" + (file.HttpDownloadUrl != null ? file.HttpDownloadUrl.ToString() : "null");
                }

                LogHelper.LogHelperInstance.WriteAuditLog("FileStreamingClient.ListFiles", fileValue);
            }
            return retval;
        }

        /// <summary>
        /// Looks up the given remote relative paths in a single service call and logs the entries
        /// returned. Callers match the results back to their inputs through RelativePath.
        /// </summary>
        public System.Collections.Generic.List<FileStreamingObjectInfo> ListSpecificFiles(System.Collections.Generic.List<string> fileRelativePathAndNameList)
        {
            LogHelper.LogHelperInstance.WriteTraceLog("FileStreamingClient.ListSpecificFiles", "<fileRelativePathAndNameList>: " + fileRelativePathAndNameList);
            var retval = _serviceProxy.FileStreaming_ListSpecificFiles(fileRelativePathAndNameList);
            if (retval != null)
            {
                var fileValue = String.Empty;
                foreach (var file in retval)
                {
                    fileValue = fileValue + Environment.NewLine + "<file.ObjectName>:" + file.ObjectName.ToString() + " <file.ObjectType>:" + file.ObjectType.ToString() + " <file.RelativePath>:" + file.RelativePath.ToString() + " <file.Size>:" + file.Size.ToString() + " <file.DateModifiedUtc>: " + file.DateModifiedUtc.ToString() + " <file.HttpDownloadUrl>:" + (file.HttpDownloadUrl != null ? file.HttpDownloadUrl.ToString() : "null");
                }

                LogHelper.LogHelperInstance.WriteAuditLog("FileStreamingClient.ListSpecificFiles", fileValue);
            }
            return retval;
        }


        /// <summary>
        /// Lists the remote folder recursively and queues one download per file entry into the
        /// matching place under the local folder. Failures are caught, logged and turned into Error
        /// status instead of being thrown to the caller.
        /// </summary>
        public void QueueFolderDownload(string localAbsoluteFolderPath, string remoteRelativeFolderPath, bool resetProgress)
        {
            try
            {
                LogHelper.LogHelperInstance.WriteAuditLog("FileStreamingClient.QueueFolderDownload", "<localAbsoluteFolderPath>: " + localAbsoluteFolderPath + " <remoteRelativeFolderPath>: " + remoteRelativeFolderPath + " <resetProgress>:" + Convert.ToString(resetProgress));
                if (resetProgress)
                {
                    ResetProgress();
                }

                // Do not add if never changed, BUT we still want to write the files locally
                var retvalList = ListFiles(remoteRelativeFolderPath, true);
                // Directory entries are skipped. Their folders come into being when each file's
                // local path is created.
                foreach (var objectInfo in retvalList)
                {
                    if (objectInfo.ObjectType == FileStreamingObjectTypeEnum.File)
                    {
                        // Glue it back together
                        string localAbsoluteFilePath = CombineWithinFolder(localAbsoluteFolderPath, objectInfo.RelativePath);
                        string remoteRelativeFilePath = System.IO.Path.Combine(remoteRelativeFolderPath, objectInfo.RelativePath);

                        // CombineWithinFolder throws when an entry's relative path would leave the
                        // local folder, and Size.Value throws for a file entry without a size.
                        // Either lands in the catch below. Tasks already added stay in _fileQueue,
                        // but the timer stays stopped.
                        var fileDownloadTask = new ClientTask.FileDownloadTask(localAbsoluteFilePath, remoteRelativeFilePath, objectInfo.HttpDownloadUrl, objectInfo.Size.Value);

                        // Synchrtonised because the other thread is checking if any items on the queue
                        // and it will prematurely kill the thread if we have a thread clash!
                        lock (_lockObj)
                        {
                            LogHelper.LogHelperInstance.WriteAuditLog("FileStreamingClient.QueueFolderDownload", "<localAbsoluteFilePath>: " + localAbsoluteFilePath + " <remoteRelativeFilePath>: " + remoteRelativeFilePath + " <objectInfo.HttpDownloadUrl>:" + (objectInfo.HttpDownloadUrl != null ? objectInfo.HttpDownloadUrl.ToString() : "null"));
                            _fileQueue.Add(fileDownloadTask);
                        }
                    }
                }

                // Starts processing even if nothing was queued. An empty tick simply finds both
                // queues empty and sets Ready.
                _queueTimer.Enabled = true;
            }
            catch (Exception e)
            {
                // Errors are not rethrown. Callers see the result only through Status, RuntimeInfo
                // or StatusChanged.
                LogHelper.LogHelperInstance.WriteErrorLog("FileStreamingClient.QueueFolderDownload <localAbsoluteFolderPath>: " + localAbsoluteFolderPath + " <remoteRelativeFolderPath>: " + remoteRelativeFolderPath + " <resetProgress>:" + Convert.ToString(resetProgress), e);
                SetError("Error occured while connecting gateway web service : \r\n" + e.ToString());
            }
        }

        /// <summary>
        /// Like QueueFolderDownload, plus extra single files. missingFiles maps a local absolute
        /// path (key) to a remote relative path (value), and those files are fetched alongside the
        /// folder contents.
        /// </summary>
        public void QueueFolderDownloadWithMissingFiles(string localAbsoluteFolderPath, string remoteRelativeFolderPath, Dictionary<string, string> missingFiles, bool resetProgress)
        {
            try
            {
                LogHelper.LogHelperInstance.WriteAuditLog("FileStreamingClient.QueueFolderDownloadWithMissingFiles", "<localAbsoluteFolderPath>: " + localAbsoluteFolderPath + " <remoteRelativeFolderPath>: " + remoteRelativeFolderPath + " <resetProgress>:" + Convert.ToString(resetProgress));
                if (resetProgress)
                {
                    ResetProgress();
                }

                // Do not add if never changed, BUT we still want to write the files locally
                var retvalList = ListFiles(remoteRelativeFolderPath, true);
                foreach (var objectInfo in retvalList)
                {
                    if (objectInfo.ObjectType == FileStreamingObjectTypeEnum.File)
                    {
                        // Folder entries get their target here so that the shared loop below can
                        // treat folder files and extra files alike.
                        objectInfo.LocalAbsolutePath = CombineWithinFolder(localAbsoluteFolderPath, objectInfo.RelativePath);
                        objectInfo.RemoteRelativeFolderPath = remoteRelativeFolderPath;
                    }
                }

                // Only the remote paths are sent. The local targets are found again afterwards by
                // matching the values.
                var missingFilesList = new List<string>();
                foreach (var missingFile in missingFiles)
                {
                    missingFilesList.Add(missingFile.Value);
                }

                var missingFileInfoList = ListSpecificFiles(missingFilesList);

                foreach (var fileInfo in missingFileInfoList)
                {
                    // Exact, case-sensitive string match on the remote path. If two keys share one
                    // value, the first key wins.
                    var matchingItems = missingFiles.Where(a => a.Value == fileInfo.RelativePath);
                    if(matchingItems.Count() > 0)
                    {
                        fileInfo.LocalAbsolutePath = matchingItems.First().Key;
                    }
                    else
                    {
                        // A returned file whose path matches no input value still gets downloaded,
                        // into the install cache under its relative path.
                        fileInfo.LocalAbsolutePath = CombineWithinFolder(_installCacheLocation, fileInfo.RelativePath);
                    }
                    // Empty folder path makes the remote path below just RelativePath. For
                    // example, a value "Pkg\\a.dll" is requested as "Pkg\\a.dll".
                    fileInfo.RemoteRelativeFolderPath = String.Empty;
                }

                // Folder entries come first, so their downloads are queued before the extra files.
                retvalList.AddRange(missingFileInfoList);

                // Only File entries become tasks. Directory entries from the folder listing are
                // ignored here as well.
                foreach (var objectInfo in retvalList)
                {
                    if (objectInfo.ObjectType == FileStreamingObjectTypeEnum.File)
                    {
                        // Glue it back together
                        string remoteRelativeFilePath = System.IO.Path.Combine(objectInfo.RemoteRelativeFolderPath, objectInfo.RelativePath);

                        var fileDownloadTask = new ClientTask.FileDownloadTask(objectInfo.LocalAbsolutePath, remoteRelativeFilePath, objectInfo.HttpDownloadUrl, objectInfo.Size.Value);

                        // Synchrtonised because the other thread is checking if any items on the queue
                        // and it will prematurely kill the thread if we have a thread clash!
                        lock (_lockObj)
                        {
                            LogHelper.LogHelperInstance.WriteAuditLog("FileStreamingClient.QueueFolderDownload", "<objectInfo.LocalAbsolutePath>: " + objectInfo.LocalAbsolutePath + " <remoteRelativeFilePath>: " + remoteRelativeFilePath + " <objectInfo.HttpDownloadUrl>:" + (objectInfo.HttpDownloadUrl != null ? objectInfo.HttpDownloadUrl.ToString() : "null"));
                            _fileQueue.Add(fileDownloadTask);
                        }
                    }
                }

                _queueTimer.Enabled = true;
            }
            catch (Exception e)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("FileStreamingClient.QueueFolderDownloadWithMissingFiles <localAbsoluteFolderPath>: " + localAbsoluteFolderPath + " <remoteRelativeFolderPath>: " + remoteRelativeFolderPath + " <resetProgress>:" + Convert.ToString(resetProgress), e);
                SetError("Error occured while connecting gateway web service : \r\n" + e.ToString());
            }
        }

        /// <summary>
        /// Unlike the other dictionary overloads, here the key is the remote relative path and the
        /// value is the local absolute path. A null or empty dictionary queues nothing but still
        /// starts the timer.
        /// </summary>
        public void QueueFileDownloadWithSpecificTargetLocation(Dictionary<string, string> localTargetFolderList, bool resetProgress)
        {
            try
            {
                if (resetProgress)
                {
                    ResetProgress();
                }

                var retvalList = new List<FileStreamingObjectInfo>();
                // Guards against null and empty input, so ListSpecificFiles is never called with
                // an empty list.
                if (localTargetFolderList != null && localTargetFolderList.Count > 0)
                {
                    var filePathList = new List<string>();
                    foreach (var targetFolder in localTargetFolderList)
                    {
                        filePathList.Add(targetFolder.Key);
                    }

                    // Results are matched back by exact RelativePath. A returned path that is not
                    // a key leaves localPath null after TryGetValue, and that null is passed to
                    // the download task.
                    retvalList = ListSpecificFiles(filePathList);

                    var localPath = String.Empty;
                    for (int foldercounter = 0; foldercounter < retvalList.Count; foldercounter++)
                    {
                        // TryGetValue sets localPath on every pass, including to null on a miss,
                        // so no value carries over from an earlier entry.
                        localTargetFolderList.TryGetValue(retvalList[foldercounter].RelativePath, out localPath);
                        retvalList[foldercounter].LocalAbsolutePath = localPath;
                    }
                }

                // Do not add if never changed, BUT we still want to write the files locally
                var remoteRelativeFilePath = String.Empty;
                foreach (var objectInfo in retvalList)
                {
                    if (objectInfo.ObjectType == FileStreamingObjectTypeEnum.File)
                    {
                        // Glue it back together
                        remoteRelativeFilePath = System.IO.Path.Combine(objectInfo.RemoteRelativeFolderPath != null ? objectInfo.RemoteRelativeFolderPath : String.Empty, objectInfo.RelativePath);

                        // No CombineWithinFolder check is applied here, because the caller
                        // supplies the full local path directly.
                        var fileDownloadTask = new ClientTask.FileDownloadTask(objectInfo.LocalAbsolutePath, remoteRelativeFilePath, objectInfo.HttpDownloadUrl, objectInfo.Size.Value);

                        // Synchrtonised because the other thread is checking if any items on the queue
                        // and it will prematurely kill the thread if we have a thread clash!
                        lock (_lockObj)
                        {
                            _fileQueue.Add(fileDownloadTask);
                            LogHelper.LogHelperInstance.WriteAuditLog("FileStreamingClient.QueueFolderDownload", "<objectInfo.LocalAbsolutePath>: " + objectInfo.LocalAbsolutePath + " <remoteRelativeFilePath>: " + remoteRelativeFilePath + " <objectInfo.HttpDownloadUrl>:" + (objectInfo.HttpDownloadUrl != null ? objectInfo.HttpDownloadUrl.ToString() : "null"));
                        }
                    }
                }

                _queueTimer.Enabled = true;
            }
            catch (Exception e)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("FileStreamingClient.QueueFileDownloadWithSpecificTargetLocation", e);
                SetError("Error occured while connecting gateway web service : \r\n" + e.ToString());
            }
        }

        /// <summary>
        /// Queues prerequisite installers into the install cache, and after them every file of each
        /// mapped folder. localTargetFolderList maps a local folder (key) to a remote folder
        /// (value).
        /// </summary>
        public void QueueFolderDownload(Dictionary<string, string> localTargetFolderList, List<PrerequisiteProduct> prerequisiteProductList, bool resetProgress)
        {
            try
            {
                if (resetProgress)
                {
                    ResetProgress();
                }

                var retvalList = new List<FileStreamingObjectInfo>();
                var completeRetvalList = new List<FileStreamingObjectInfo>();
                if (prerequisiteProductList != null && prerequisiteProductList.Count > 0)
                {
                    var filePathList = new List<string>();
                    foreach (var prereq in prerequisiteProductList)
                    {
                        // Each prerequisite is addressed on the remote side as StoragePath
                        // combined with FileName.
                        filePathList.Add(System.IO.Path.Combine(prereq.StoragePath, prereq.FileName));
                    }

                    retvalList = this.ListSpecificFiles(filePathList);

                    foreach (var objectInfo in retvalList)
                    {
                        // Prerequisites always go to the install cache under their remote relative
                        // path, whatever folders are mapped.
                        objectInfo.LocalAbsolutePath = CombineWithinFolder(_installCacheLocation, objectInfo.RelativePath);
                        objectInfo.RemoteRelativeFolderPath = String.Empty;
                    }

                    completeRetvalList.AddRange(retvalList);
                }

                // Each folder is listed recursively in its own service call. retvalList is reused,
                // and completeRetvalList accumulates the results in order, prerequisites first.
                if (localTargetFolderList != null)
                {
                    foreach (var targetFolder in localTargetFolderList)
                    {
                        // A null listing for one folder throws in the loop below and ends the
                        // whole call in the catch.
                        retvalList = ListFiles(targetFolder.Value, true);

                        foreach (var objectInfo in retvalList)
                        {
                            objectInfo.LocalAbsolutePath = CombineWithinFolder(targetFolder.Key, objectInfo.RelativePath);
                            objectInfo.RemoteRelativeFolderPath = targetFolder.Value;
                        }

                        completeRetvalList.AddRange(retvalList);
                    }
                }

                // Do not add if never changed, BUT we still want to write the files locally
                foreach (var objectInfo in completeRetvalList)
                {
                    if (objectInfo.ObjectType == FileStreamingObjectTypeEnum.File)
                    {
                        // Glue it back together
                        string remoteRelativeFilePath = System.IO.Path.Combine(objectInfo.RemoteRelativeFolderPath, objectInfo.RelativePath);

                        // Folder entries carry their remote folder and prerequisites carry an
                        // empty one, so Path.Combine rebuilds the full remote relative path for
                        // both.
                        var fileDownloadTask = new ClientTask.FileDownloadTask(objectInfo.LocalAbsolutePath, remoteRelativeFilePath, objectInfo.HttpDownloadUrl, objectInfo.Size.Value);

                        // Synchrtonised because the other thread is checking if any items on the queue
                        // and it will prematurely kill the thread if we have a thread clash!
                        lock (_lockObj)
                        {
                            _fileQueue.Add(fileDownloadTask);
                            LogHelper.LogHelperInstance.WriteAuditLog("FileStreamingClient.QueueFolderDownload", "<objectInfo.LocalAbsolutePath>: " + objectInfo.LocalAbsolutePath + " <remoteRelativeFilePath>: " + remoteRelativeFilePath + " <objectInfo.HttpDownloadUrl>:" + (objectInfo.HttpDownloadUrl != null ? objectInfo.HttpDownloadUrl.ToString() : "null"));
                        }
                    }
                }

                _queueTimer.Enabled = true;
            }
            catch (Exception e)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("FileStreamingClient.QueueFolderDownload", e);
                SetError("Error occured while connecting gateway web service : \r\n" + e.ToString());
            }
        }

        /// <summary>
        /// Downloads individual files. localTargetFileList maps a local absolute path (key) to a
        /// remote relative path (value), and unmatched results fall back to the install cache.
        /// </summary>
        public void QueueFileDownload(Dictionary<string, string> localTargetFileList, bool resetProgress)
        {
            try
            {
                if (resetProgress)
                {
                    ResetProgress();
                }

                var retvalList = new List<FileStreamingObjectInfo>();
                if (localTargetFileList != null && localTargetFileList.Count > 0)
                {
                    var filePathList = new List<string>();
                    foreach (var targetFile in localTargetFileList)
                    {
                        filePathList.Add(targetFile.Value);
                    }

                    var missingFileInfoList = ListSpecificFiles(filePathList);

                    foreach (var fileInfo in missingFileInfoList)
                    {
                        // Same matching rule as in QueueFolderDownloadWithMissingFiles: exact
                        // value equality, first key wins.
                        var matchingItems = localTargetFileList.Where(a => a.Value == fileInfo.RelativePath);
                        if (matchingItems.Count() > 0)
                        {
                            fileInfo.LocalAbsolutePath = matchingItems.First().Key;
                        }
                        else
                        {
                            fileInfo.LocalAbsolutePath = CombineWithinFolder(_installCacheLocation, fileInfo.RelativePath);
                        }
                        fileInfo.RemoteRelativeFolderPath = String.Empty;
                    }

                    retvalList.AddRange(missingFileInfoList);
                }

                // Do not add if never changed, BUT we still want to write the files locally
                foreach (var objectInfo in retvalList)
                {
                    if (objectInfo.ObjectType == FileStreamingObjectTypeEnum.File)
                    {
                        // Glue it back together
                        var fileDownloadTask = new ClientTask.FileDownloadTask(objectInfo.LocalAbsolutePath, System.IO.Path.Combine(objectInfo.RemoteRelativeFolderPath, objectInfo.RelativePath), objectInfo.HttpDownloadUrl, objectInfo.Size.Value);

                        // Synchrtonised because the other thread is checking if any items on the queue
                        // and it will prematurely kill the thread if we have a thread clash!
                        lock (_lockObj)
                        {
                            _fileQueue.Add(fileDownloadTask);
                        }
                    }
                }

                _queueTimer.Enabled = true;
            }
            catch (Exception e)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("FileStreamingClient.QueueFileDownload", e);
                SetError("Error occured while connecting gateway web service : \r\n" + e.ToString());
            }
        }

        /// <summary>
        /// Combines the folder mapping (local folder to remote folder) and the file mapping (local
        /// path to remote path). Folder files are queued before the individual files.
        /// </summary>
        public void QueueFileAndFolderDownload(Dictionary<string, string> localTargetFileList, Dictionary<string, string> localTargetFolderList, bool resetProgress)
        {
            try
            {
                if (resetProgress)
                {
                    ResetProgress();
                }


                var retvalList = new List<FileStreamingObjectInfo>();
                var completeRetvalList = new List<FileStreamingObjectInfo>();

                // A null folder map is skipped, but an empty one simply lists nothing.
                if (localTargetFolderList != null)
                {
                    foreach (var targetFolder in localTargetFolderList)
                    {
                        retvalList = this.ListFiles(targetFolder.Value, true);

                        foreach (var objectInfo in retvalList)
                        {
                            objectInfo.LocalAbsolutePath = CombineWithinFolder(targetFolder.Key, objectInfo.RelativePath);
                            objectInfo.RemoteRelativeFolderPath = targetFolder.Value;
                        }

                        completeRetvalList.AddRange(retvalList);
                    }
                }

                // Same resolution as QueueFileDownload: match by remote path, fall back to the
                // install cache, use an empty remote folder.
                if (localTargetFileList != null && localTargetFileList.Count > 0)
                {
                    var filePathList = new List<string>();
                    foreach (var targetFile in localTargetFileList)
                    {
                        filePathList.Add(targetFile.Value);
                    }

                    var missingFileInfoList = ListSpecificFiles(filePathList);

                    foreach (var fileInfo in missingFileInfoList)
                    {
                        var matchingItems = localTargetFileList.Where(a => a.Value == fileInfo.RelativePath);
                        if (matchingItems.Count() > 0)
                        {
                            fileInfo.LocalAbsolutePath = matchingItems.First().Key;
                        }
                        else
                        {
                            fileInfo.LocalAbsolutePath = CombineWithinFolder(_installCacheLocation, fileInfo.RelativePath);
                        }
                        fileInfo.RemoteRelativeFolderPath = String.Empty;
                    }

                    completeRetvalList.AddRange(missingFileInfoList);
                }

                // Do not add if never changed, BUT we still want to write the files locally
                foreach (var objectInfo in completeRetvalList)
                {
                    if (objectInfo.ObjectType == FileStreamingObjectTypeEnum.File)
                    {
                        // Glue it back together
                        var fileDownloadTask = new ClientTask.FileDownloadTask(objectInfo.LocalAbsolutePath, System.IO.Path.Combine(objectInfo.RemoteRelativeFolderPath, objectInfo.RelativePath), objectInfo.HttpDownloadUrl, objectInfo.Size.Value);

                        // Synchrtonised because the other thread is checking if any items on the queue
                        // and it will prematurely kill the thread if we have a thread clash!
                        lock (_lockObj)
                        {
                            _fileQueue.Add(fileDownloadTask);
                        }
                    }
                }

                _queueTimer.Enabled = true;
            }
            catch (Exception e)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("FileStreamingClient.QueueFileDownload", e);
                SetError("Error occured while connecting gateway web service : \r\n" + e.ToString());
            }
        }


        /// <summary>
        /// Queues every file under a local folder for upload beneath the remote folder. This method
        /// has no catch, so listing errors reach the caller directly.
        /// </summary>
        public void QueueFolderUpload(string localAbsoluteFolderPath, string remoteRelativeFolderPath, bool overwrite, bool resetProgress)
        {
            LogHelper.LogHelperInstance.WriteAuditLog("FileStreamingClient.QueueFolderUpload", "<localAbsoluteFolderPath>: " + localAbsoluteFolderPath + " <remoteRelativeFolderPath>: " + remoteRelativeFolderPath + " <resetProgress>:" + Convert.ToString(resetProgress));
            if (resetProgress)
            {
                ResetProgress();
            }

            // Lists the local folder recursively with no expected hashes. Relative paths come back
            // relative to localAbsoluteFolderPath.
            var filesToUpload = FileStreamingUtility.ListFiles(localAbsoluteFolderPath, "", recursive: true, expectedHashes: null);
            foreach (var objectInfo in filesToUpload)
            {
                if (objectInfo.ObjectType == FileStreamingObjectTypeEnum.File)
                {
                    // Both paths are joined with Path.Combine only. overwrite is carried on the
                    // task and checked when the remote file already exists with a different size.
                    var fileUploadTask = new ClientTask.FileUploadTask(System.IO.Path.Combine(localAbsoluteFolderPath, objectInfo.RelativePath), System.IO.Path.Combine(remoteRelativeFolderPath, objectInfo.RelativePath), objectInfo.Size.Value, overwrite);

                    // Synchrtonised because the other thread is checking if any items on the queue
                    // and it will prematurely kill the thread if we have a thread clash!
                    lock (_lockObj)
                    {
                        _fileQueue.Add(fileUploadTask);
                    }
                }
            }

            _queueTimer.Enabled = true;
        }

        /// <summary>
        /// Queues one download whose size and URL the caller already knows. An empty or null
        /// httpDownloadUrl makes each page go through the service instead of HTTP.
        /// </summary>
        public void QueueFileDownload(string localAbsoluteFilePath, string remoteRelativeFilePath, string httpDownloadUrl, long transferSize, bool resetProgress)
        {
            LogHelper.LogHelperInstance.WriteAuditLog("FileStreamingClient.QueueFileDownload", "<localAbsoluteFilePath>: " + localAbsoluteFilePath + " <remoteRelativeFilePath>: " + remoteRelativeFilePath + " <httpDownloadUrl>: " + (httpDownloadUrl != null ? httpDownloadUrl : String.Empty) + " <transferSize>: " + Convert.ToString(transferSize) + " <resetProgress>:" + Convert.ToString(resetProgress));
            if (resetProgress)
            {
                ResetProgress();
            }

            var fileDownloadTask = new ClientTask.FileDownloadTask(localAbsoluteFilePath, remoteRelativeFilePath, httpDownloadUrl, transferSize);

            // Synchrtonised because the other thread is checking if any items on the queue
            // and it will prematurely kill the thread if we have a thread clash!
            lock (_lockObj)
            {
                _fileQueue.Add(fileDownloadTask);
            }

            _queueTimer.Enabled = true;
        }

        /// <summary>
        /// Queues one upload. transferSize is used only for progress; the pages to send come from
        /// the actual local file length.
        /// </summary>
        public void QueueFileUpload(string localAbsoluteFilePath, string remoteRelativeFilePath, long transferSize, bool overwrite, bool resetProgress)
        {
            LogHelper.LogHelperInstance.WriteAuditLog("FileStreamingClient.QueueFileUpload", "<localAbsoluteFilePath>: " + localAbsoluteFilePath + " <remoteRelativeFilePath>: " + remoteRelativeFilePath + " <transferSize>: " + Convert.ToString(transferSize) + " <overwrite>: " + Convert.ToString(overwrite) + " <resetProgress>:" + Convert.ToString(resetProgress));
            if (resetProgress)
            {
                ResetProgress();
            }

            var fileUploadTask = new ClientTask.FileUploadTask(localAbsoluteFilePath, remoteRelativeFilePath, transferSize, overwrite);

            // Synchrtonised because the other thread is checking if any items on the queue
            // and it will prematurely kill the thread if we have a thread clash!
            lock (_lockObj)
            {
                _fileQueue.Add(fileUploadTask);
            }

            _queueTimer.Enabled = true;
        }


        /// <summary>
        /// One unit of work per tick: the next queued page, otherwise a hash pass over the head
        /// file. The finally block re-arms the timer while work remains.
        /// </summary>
        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                var sentItem = (Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming.ClientTask.BasePageTask)null;
                var activeFile = (Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming.ClientTask.BaseFileTask)null;
                int currentPageSize;

                LogHelper.LogHelperInstance.WriteVerboseLog("FileStreamingClient._timer_Elapsed", "<_localAbsoluteFilePath>:" + (_localAbsoluteFilePath != null ? _localAbsoluteFilePath : "null") + " <_localAbsoluteFilePath>:" + (_localAbsoluteFilePath != null ? _localAbsoluteFilePath : "null"));

                // Synchrtonised because the other thread is checking items
                // and it will prematurely kill the thread if we have a thread clash!
                lock (_lockObj)
                {
                    // This is so that the last item in the queue will not do this call and duplicate the
                    // error notice on the queue!
                    if (_status == FileStreamingClientStatusEnum.Error)
                    {
                        // A tick that was already pending when an error was set exits here, so it
                        // does not report the error a second time.
                        return;
                    }

                    // Chunk Element support
                    if (_pageQueue.Count > 0)
                    {
                        // Pages come first. The head file task is looked at again only after all
                        // of its pages have been handled, and that visit is the verification pass.
                        sentItem = _pageQueue.Dequeue();
                    }
                    else if (_fileQueue.Count > 0)
                    {
                        activeFile = _fileQueue[0];
                    }
                    else
                    {
                        // Nothing left to do. The finally block still runs and sets Ready.
                        return;
                    }

                    // The page size is copied under the lock, so one tick uses a single value
                    // throughout.
                    currentPageSize = this._pageSize;
                }

                // The file task is only peeked at here. The Process methods remove it from
                // _fileQueue when a pass finds nothing to transfer.
                if (activeFile != null)
                {
                    switch (activeFile.TaskType)
                    {
                        case Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming.ClientTask.FileTaskTypeEnum.FileDownload:
                            Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming.ClientTask.FileDownloadTask downloadTask = (Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming.ClientTask.FileDownloadTask)activeFile;
                            // SetStatus also stops the timer, clears the page queue and zeroes the
                            // current byte count. That is harmless here, because file tasks run
                            // only when the page queue is empty, and the finally block re-arms the
                            // timer.
                            SetStatus(FileStreamingClientStatusEnum.Downloading);
                            _localAbsoluteFilePath = downloadTask.LocalAbsoluteFilePath;
                            _remoteRelativeFilePath = downloadTask.RemoteRelativeFilePath;
                            ProcessFileDownloadTask(downloadTask, currentPageSize);
                            break;
                        case Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming.ClientTask.FileTaskTypeEnum.FileUpload:
                            Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming.ClientTask.FileUploadTask uploadTask = (Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming.ClientTask.FileUploadTask)activeFile;
                            SetStatus(FileStreamingClientStatusEnum.Uploading);
                            _localAbsoluteFilePath = uploadTask.LocalAbsoluteFilePath;
                            _remoteRelativeFilePath = uploadTask.RemoteRelativeFilePath;
                            ProcessFileUploadTask(uploadTask, currentPageSize);
                            break;
                        default:
                            // Any other task type ends up in the catch below and sets Error.
                            throw new ApplicationException("Unhandled file tasktype: " + activeFile.TaskType.ToString());
                    }
                }
                else if (sentItem != null)
                {
                    switch (sentItem.TaskType)
                    {
                        case Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming.ClientTask.PageTaskTypeEnum.PageDownload:
                            Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming.ClientTask.PageDownloadTask downloadTask = (Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming.ClientTask.PageDownloadTask)sentItem;
                            ProcessPageDownloadTask(downloadTask, currentPageSize);
                            break;
                        case Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming.ClientTask.PageTaskTypeEnum.PageUpload:
                            Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming.ClientTask.PageUploadTask uploadTask = (Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming.ClientTask.PageUploadTask)sentItem;
                            ProcessPageUploadTask(uploadTask, currentPageSize);
                            break;
                        default:
                            throw new ApplicationException("Unhandled ItemType: " + sentItem.TaskType.ToString());
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure, including a rethrow from a page method that already called
                // SetError, sets Error here again, so the stored message becomes this outer one.
                LogHelper.LogHelperInstance.WriteErrorLog("FileStreamingClient._timer_Elapsed", ex);
                SetError("Error occured while connecting gateway web service : \r\n" + ex.ToString());
            }
            finally
            {
                // Runs on every path, including the early returns. Work continues only while there
                // is no error; otherwise the status stays Error and the queues are kept.
                lock (_lockObj)
                {
                    if (_status != FileStreamingClientStatusEnum.Error)
                    {
                        // More work: schedule the next tick in 100 ms.
                        if (_pageQueue.Count > 0 || _fileQueue.Count > 0)
                        {
                            _queueTimer.Enabled = true;
                        }
                        else
                        {
                            // Both queues are empty, so the run is over. This raises StatusChanged
                            // with Ready.
                            SetStatus(FileStreamingClientStatusEnum.Ready);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decides which pages of the head download still need fetching. It either rebuilds the
        /// local file at the remote size and queues every page, or compares hashes page by page. An
        /// empty result finishes the file.
        /// </summary>
        private void ProcessFileDownloadTask(Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming.ClientTask.FileDownloadTask fileDownloadTask, int pageSize)
        {
            LogHelper.LogHelperInstance.WriteVerboseLog("FileStreamingClient.ProcessFileDownloadTask", "<fileDownloadTask.FirstRoundComplete>:" + Convert.ToString(fileDownloadTask.SequentialPageErrorCount) + " <fileDownloadTask.HttpDownloadUrl>:" + fileDownloadTask.HttpDownloadUrl + " <fileDownloadTask.LocalAbsoluteFilePath>:" + fileDownloadTask.LocalAbsoluteFilePath + " <fileDownloadTask.RemoteRelativeFilePath>:" + fileDownloadTask.RemoteRelativeFilePath + " <fileDownloadTask.TaskType>:" + Convert.ToString(fileDownloadTask.TaskType) + " <fileDownloadTask.TransferSize>:" + Convert.ToString(fileDownloadTask.TransferSize) + "<pageSize>:" + Convert.ToString(pageSize));
           
            // Pull the values out so that you can send it along!
            var localAbsoluteFilePath = fileDownloadTask.LocalAbsoluteFilePath;
            var remoteRelativeFilePath = fileDownloadTask.RemoteRelativeFilePath;

            // HASH VERIFICATION CODE START
            // Pull the remote list of hashes for this file
            long remoteFileSize;
            // The remote size comes back through the out parameter and drives both the page count
            // and the local file size.
            var remoteHashList = _serviceProxy.FileStreamingComputeFilePageHashList(remoteRelativeFilePath, pageSize, out remoteFileSize);
            LogHelper.LogHelperInstance.WriteVerboseLog("FileStreamingClient.ProcessFileDownloadTask", "<remoteHashList>:" + (remoteHashList != null ? remoteHashList.Count.ToString() : "null"));

            var localFileExists = System.IO.File.Exists(localAbsoluteFilePath);
            // Rounds up so that a last, partial page is counted. For example, 2,500,000 bytes with
            // 1,048,576-byte pages gives 2.38, so 3 pages.
            var remotePageCount = (int)Math.Ceiling((1.0 * remoteFileSize / pageSize));

            var requiredDownloadPages = new List<ClientTask.PageDownloadTask>();
            // A missing file, or a local file of a different length, is treated as wholly stale,
            // and no per-page comparison is attempted.
            if (!localFileExists || new System.IO.FileInfo(localAbsoluteFilePath).Length != remoteFileSize)
            { 
                if(localFileExists)
                {
                    try
                    {
                        // Deletes through the update service over a named pipe, sending
                        // environment data tagged with this process's name.
                        var contextForClient = EnvironmentData.GetEnvironmentData();
                        Process thisProcess = Process.GetCurrentProcess();
                        contextForClient.ProcessName = thisProcess.ProcessName;
                        UpdateWcfServiceClient client = new UpdateWcfServiceClient(new NetNamedPipeBinding(), new EndpointAddress(String.Format(UpdateWcfServiceEndpointAddress)));
                        client.DeleteFileWithPrivilege("FileSystem", localAbsoluteFilePath, contextForClient);
                    }
                    catch (CommunicationException e)
                    {
                        LogHelper.LogHelperInstance.WriteErrorLog("FileStreamingUtility.HashCacheWrite", "IU Update Service is not Available");
                        LogHelper.LogHelperInstance.WriteErrorLog("FileStreamingUtility.HashCacheWrite", e);
                        // Only CommunicationException falls back to a plain delete from this
                        // process. Any other error leaves this method and ends in Error.
                        System.IO.File.Delete(localAbsoluteFilePath);
                    }
                }
                LogHelper.LogHelperInstance.WriteVerboseLog("FileStreamingClient.ProcessFileDownloadTask", "<localAbsoluteFilePath>:" + (localAbsoluteFilePath != null ? localAbsoluteFilePath : "null") + "<remoteFileSize>:" + Convert.ToString(remoteFileSize));
                // Creates the file at its final length before any page is written, so each page
                // can later be written at its own offset.
                FileStreamingUtility.CreateFile(localAbsoluteFilePath, remoteFileSize, forceTruncate : true);
                LogHelper.LogHelperInstance.WriteVerboseLog("FileStreamingClient.ProcessFileDownloadTask", "Created file. <localAbsoluteFilePath>:" + (localAbsoluteFilePath != null ? localAbsoluteFilePath : "null") + "<remoteFileSize>:" + Convert.ToString(remoteFileSize));
                // Every page is queued with its expected remote hash, and ProcessPageDownloadTask
                // checks the received data against that hash.
                for (int i = 0; i < remotePageCount; i++)
                {
                    requiredDownloadPages.Add(new ClientTask.PageDownloadTask(fileDownloadTask, pageIndex: i, remotePageHash: remoteHashList[i]));
                }
            }
            else
            {
                long localFileSize;
                // Hashes the local file with the same page size, so that entry i of each list
                // covers the same byte range.
                var localHashList = FileStreamingUtility.ComputeFilePageHashList(localAbsoluteFilePath, pageSize, out localFileSize, computeMd5ForDataIntegrity:true);
                LogHelper.LogHelperInstance.WriteVerboseLog("FileStreamingClient.ProcessFileDownloadTask", "<localHashList>:" + (localHashList != null ? localHashList.Count.ToString() : "null"));
                // Both checks throw rather than compare lists of different length. The error ends
                // in the catch of _timer_Elapsed.
                if (remotePageCount != remoteHashList.Count)
                { 
                    throw new ApplicationException("Unexpected count mismatch");
                }

                if(localHashList.Count!=remoteHashList.Count)
                {
                    throw new ApplicationException("Expect local and remote hash list to be same length");
                }

                // Only pages whose hashes differ are fetched again. For example, with 3 pages
                // where only page 1 differs, one page task is queued.
                for (int i = 0; i < remotePageCount; i++)
                {
                    if (localHashList[i] != remoteHashList[i])
                    { 
                        requiredDownloadPages.Add(new ClientTask.PageDownloadTask(fileDownloadTask, pageIndex: i, remotePageHash: remoteHashList[i]));
                    }
                }
            }

            LogHelper.LogHelperInstance.WriteVerboseLog("FileStreamingClient.ProcessFileDownloadTask", "Stage 2 Completed");
            lock (_lockObj)
            {
                if (requiredDownloadPages.Count > 0)
                {
                    // Matching pages count as already done. In the 3-page example with one page
                    // differing, this is 2 × pageSize.
                    _transferBytesCurrentCompleted = ((long)(remotePageCount - requiredDownloadPages.Count) * pageSize);
                    _pageQueue.Clear();
                    foreach (var page in requiredDownloadPages)
                    {
                        _pageQueue.Enqueue(page);
                    }

                    // Marks that a pass has queued pages. CalculateProgress uses this flag to
                    // count the whole file as done during the later verification pass.
                    fileDownloadTask.FirstRoundComplete = true;
                }
                else
                {
                    _transferBytesCurrentCompleted = 0;
                    _pageQueue.Clear();
                    // Nothing differs, so the file is finished. Its remote size moves into the
                    // past total, and the next file becomes the head. A zero-length file reaches
                    // here on its first pass, because it has zero pages.
                    _transferBytesPastCompleted += remoteFileSize;        
                    _fileQueue.Remove(fileDownloadTask);
                }
            }

            // Records progress after each pass so that the rate estimate has data points.
            CreatePerformanceSnapshot();

            LogHelper.LogHelperInstance.WriteVerboseLog("FileStreamingClient.ProcessFileDownloadTask", "Stage 3 Completed");

        }

        /// <summary>
        /// Fetches one page over HTTP or through the service, checks its hash and writes it into
        /// place. Failures are retried by the next verification pass instead of by re-queueing the
        /// page.
        /// </summary>
        private void ProcessPageDownloadTask(Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming.ClientTask.PageDownloadTask pageDownloadTask, int pageSize)
        {
            LogHelper.LogHelperInstance.WriteVerboseLog("FileStreamingClient.ProcessPageDownloadTask", "<pageDownloadTask.FileTask>:" + pageDownloadTask.FileTask?.ToString() + " <pageDownloadTask.PageIndex>:" + Convert.ToString(pageDownloadTask.PageIndex) + " <pageDownloadTask.RemotePageHash>:" + (pageDownloadTask.RemotePageHash != null ? pageDownloadTask.RemotePageHash : String.Empty) + " <pageDownloadTask.TaskType>:" + Convert.ToString(pageDownloadTask.TaskType) + " <pageSize>:" + Convert.ToString(pageSize));
            try
            {
                byte[] pageData;

                // A file with an HTTP URL uses ranged GET requests; otherwise the page comes from
                // the service.
                if(!String.IsNullOrEmpty(pageDownloadTask.FileTask.HttpDownloadUrl))
                {
                    pageData = DownloadHTTPFilePage(pageDownloadTask.FileTask.TransferSize, pageDownloadTask.PageIndex, pageSize, pageDownloadTask.FileTask.HttpDownloadUrl);
                }
                else
                {
                    pageData = _serviceProxy.FileStreaming_DownloadFilePage(pageDownloadTask.FileTask.RemoteRelativeFilePath, pageDownloadTask.PageIndex, pageSize);
                }

                var hashL = pageDownloadTask.RemotePageHash;
                var computedHash = FileStreamingUtility.ComputeHash(pageData, true);

                // A hash mismatch throws into the catch below and counts as a failed page, like a
                // transport error.
                if (computedHash != hashL)
                    throw new ApplicationException("Hash mismatch!");

                // Writes at pageIndex × pageSize into the file that was pre-sized in
                // ProcessFileDownloadTask.
                FileStreamingUtility.WritePage(pageDownloadTask.FileTask.LocalAbsoluteFilePath, pageDownloadTask.PageIndex, pageSize, pageData);

                lock (_lockObj)
                {
                    // Adds a full pageSize even for the shorter final page, so the count can pass
                    // the file size slightly; CalculateProgress caps progress at 100.
                    _transferBytesCurrentCompleted += pageSize;
                }
                
                CreatePerformanceSnapshot();
                // Any success resets the file's streak of consecutive failures.
                pageDownloadTask.FileTask.SequentialPageErrorCount = 0;
                LogHelper.LogHelperInstance.WriteVerboseLog("FileStreaming.ProcessPageDownloadTask", "Called CreatePerformanceSnapshot");
            }
            catch (Exception ex)
            {
                // The streak is counted per file, across pages. The first two consecutive failures
                // only increment the count, and the third sets Error and rethrows.
                if (pageDownloadTask.FileTask.SequentialPageErrorCount >= 2)
                { 
                    SetError("File MaxSequentialPageErrorCount Reached for file "+ pageDownloadTask.FileTask.LocalAbsoluteFilePath+ ": \r\n" + ex.ToString());
                    throw;
                }

                // A failed page is not re-queued. After the page queue drains, the file task is
                // hashed again, and a page that still differs is queued once more.
                pageDownloadTask.FileTask.SequentialPageErrorCount++;

                // Blocks the timer thread for one second before the next tick.
                System.Threading.Thread.Sleep(1000);
            }
        }


        /// <summary>
        /// Returns exactly the bytes of one page of the remote file by sending ranged GET requests
        /// until the buffer is full.
        /// </summary>
        private static byte[] DownloadHTTPFilePage(long transferSize, int pageIndex, int pageSize, String httpDownloadUrl)
        {
            LogHelper.LogHelperInstance.WriteTraceLog("FileStreamingClient.DownloadHTTPFilePage", String.Format("TransferSize : {0},", transferSize) +
                                                                                                   String.Format("PageIndex : {0},", pageIndex) +
                                                                                                   String.Format("PageSize : {0},", pageSize) +
                                                                                                    "HttpDownloadUrl : " + httpDownloadUrl);
            // Uses long arithmetic so that large files do not overflow int. For example,
            // transferSize 2,500,000, pageIndex 2 and pageSize 1,048,576 leave 402,848 bytes.
            var remaining = transferSize - (pageIndex * (long)pageSize);
            LogHelper.LogHelperInstance.WriteTraceLog("FileStreamingClient.DownloadHTTPFilePage", String.Format("Remaining : {0}", remaining));
            // Every page but the last is full length; the last one is shortened to what remains,
            // 402,848 in the example.
            var retvalLen = remaining < pageSize ? (int)remaining : pageSize;
            var retval = new byte[retvalLen];
            var offset = 0;
            try
            {
                // If a response ends early, the next request asks only for the bytes still
                // missing, starting at the current offset.
                while (offset < retvalLen)
                {
                    // Inclusive byte range, as the HTTP Range header requires. In the example the
                    // first request asks for bytes=2097152-2499999.
                    var startindex = (long)pageSize * (long)pageIndex + offset;
                    var endindex = (long)pageSize * (long)pageIndex + retvalLen - 1;

                    using (var request = new HttpRequestMessage(HttpMethod.Get, httpDownloadUrl))
                    {
                        // Range is added to the request headers, where the shared client accepts
                        // this header.
                        request.Headers.Add("Range", $"bytes={startindex}-{endindex}");
                        // Returns once the headers arrive, so the body is read as a stream
                        // straight into the page buffer.
                        using (var response = _httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead).GetAwaiter().GetResult())
                        {
                            if (!response.IsSuccessStatusCode)
                                throw new ApplicationException($"HTTP request failed with status code: {response.StatusCode}");

                            using (var stream = response.Content.ReadAsStreamAsync().GetAwaiter().GetResult())
                            {
                                var read = 0;
                                // Reads until the stream ends. Once offset reaches retvalLen, the
                                // requested count is zero and Read returns 0, which ends the loop.
                                do
                                {
                                    read = stream.Read(retval, offset, retvalLen - offset);
                                    offset += read;
                                } while (read > 0);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("FileStreamingClient.DownloadHTTPFilePage", String.Format("Exception : {0},", exc) +
                                                                                                       "Exception.Message : " + exc.Message + "," +
                                                                                                       "Exception.StackTrace : " + exc.StackTrace + "," +
                                                                                                       String.Format("Exception.InnerException : {0}", exc.InnerException));
                throw;
            }
            // Final length check after the loop; the page is returned only at its full expected
            // size.
            if (offset != retvalLen )
            {
                throw new ApplicationException("Unexpected page response size");
            }
            return retval;
        }
       
        /// <summary>
        /// Mirror of the download pass for an upload. It creates or truncates the remote file when
        /// it is missing or differs in length, otherwise compares per-page hashes and queues only
        /// the differing pages.
        /// </summary>
        private void ProcessFileUploadTask(Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming.ClientTask.FileUploadTask fileUploadTask, int pageSize)
        {
            LogHelper.LogHelperInstance.WriteVerboseLog("ProcessFileUploadTask", "<fileUploadTask.FirstRoundComplete>:" + Convert.ToString(fileUploadTask.SequentialPageErrorCount) + " <fileUploadTask.LocalAbsoluteFilePath>:" + fileUploadTask.LocalAbsoluteFilePath + " <fileUploadTask.Overwrite>:" + Convert.ToString(fileUploadTask.Overwrite) + " <fileUploadTask.RemoteRelativeFilePath>:" + fileUploadTask.RemoteRelativeFilePath + " <fileUploadTask.TaskType>:" + Convert.ToString(fileUploadTask.TaskType) + " <fileUploadTask.TransferSize>:" + Convert.ToString(fileUploadTask.TransferSize) + " <pageSize>:" + Convert.ToString(pageSize));

            // Pull the values out so that you can send it along!
            var localAbsoluteFilePath = fileUploadTask.LocalAbsoluteFilePath;
            var remoteRelativeFilePath = fileUploadTask.RemoteRelativeFilePath;

            // HASH VERIFICATION CODE START
            // Pull the remote list of hashes for this file
            long remoteFileSize;
            // Here the remote call may return null; the next line treats null as meaning that the
            // remote file does not exist.
            var remoteHashList = _serviceProxy.FileStreamingComputeFilePageHashList(remoteRelativeFilePath, pageSize, out remoteFileSize);

            var remoteFileExists = remoteHashList != null; //Not the nicest way to check since the hashlist should never be null
            var localFileSize = new System.IO.FileInfo(localAbsoluteFilePath).Length;
            // Page count from the real local length, rounded up. A missing local file throws in
            // the line above and ends in Error.
            var localPageCount = (int)Math.Ceiling((1.0 * localFileSize / pageSize));

            var requiredUploadPages = new List<ClientTask.PageUploadTask>();
            // A remote file that exists with a different size may be replaced only if the task
            // allows overwriting.
            if (!remoteFileExists || localFileSize != remoteFileSize)
            {
                if(remoteFileExists && !fileUploadTask.Overwrite)
                { 
                    // This should never happen, since the remote will be created with the overwrite flag set. But you never know!
                    SetError("Remote file cannot be overwritten!");
                    return;
                }

                // The remote file is created at its final length first, so pages can be uploaded
                // into place in any order.
                _serviceProxy.FileStreaming_CreateFile(remoteRelativeFilePath, localFileSize, forceTruncate: true);
            
                for (int i = 0; i < localPageCount; i++)
                {
                    requiredUploadPages.Add(new ClientTask.PageUploadTask(fileUploadTask, pageIndex: i));
                }
            }
            else
            {
                // There is a bit of redundant computation here but we're not worturied about the files not being updates at this point. 
                long localhashfileSize;
                // Only the hash list is used; localhashfileSize is not read.
                var localHashList = FileStreamingUtility.ComputeFilePageHashList(localAbsoluteFilePath, pageSize, out localhashfileSize, computeMd5ForDataIntegrity:true);
                if (localPageCount != remoteHashList.Count)
                { 
                    throw new ApplicationException("Unexpected count mismatch");
                }

                if(localHashList.Count!=remoteHashList.Count)
                {
                    throw new ApplicationException("Expect local and remote hash list to be same length");
                }

                for (int i = 0; i < localPageCount; i++)
                {
                    if (localHashList[i] != remoteHashList[i])
                    {
                        requiredUploadPages.Add(new ClientTask.PageUploadTask(fileUploadTask, pageIndex: i));
                    }
                }
            }
           
            lock (_lockObj)
            {
                if (requiredUploadPages.Count > 0)
                {
                    // Matching pages count as done, as in the download pass.
                    _transferBytesCurrentCompleted = ((long)(localPageCount - requiredUploadPages.Count) * pageSize);
                    _pageQueue.Clear();

                    foreach(var page in requiredUploadPages)
                    {
                        _pageQueue.Enqueue(page);
                    }

                    fileUploadTask.FirstRoundComplete = true;
                }
                else
                {
                    _transferBytesCurrentCompleted = 0;
                    _pageQueue.Clear();
                    // Nothing left to upload, so the local size joins the finished total and the
                    // task leaves the queue.
                    _transferBytesPastCompleted += localFileSize;
                    _fileQueue.Remove(fileUploadTask);
                }
            }
            CreatePerformanceSnapshot();
            
        }

        /// <summary>
        /// Sends one page together with its hash. Failures follow the same three-strike rule as
        /// downloads, and pages are retried through the next verification pass.
        /// </summary>
        private void ProcessPageUploadTask(Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming.ClientTask.PageUploadTask pageUploadTask, int pageSize)
        {
            LogHelper.LogHelperInstance.WriteVerboseLog("ProcessPageUploadTask", "<pageUploadTask.FileTask>:" + pageUploadTask.FileTask?.ToString() + " <pageUploadTask.PageIndex>:" + Convert.ToString(pageUploadTask.PageIndex) + " <pageUploadTask.TaskType>:" + Convert.ToString(pageUploadTask.TaskType) + " <pageSize>:" + Convert.ToString(pageSize));


            // Read and hashing happen outside the try, so a local read error skips the retry count
            // and goes straight to the catch of _timer_Elapsed.
            var pageData = FileStreamingUtility.ReadFilePage(pageUploadTask.FileTask.LocalAbsoluteFilePath, pageUploadTask.PageIndex, pageSize);
            var hashL = FileStreamingUtility.ComputeHash(pageData, true);

            try
            {
                // The hash travels with the data, so the service receives the page with a hash
                // computed by this client.
                _serviceProxy.FileStreaming_UploadFilePage(pageUploadTask.FileTask.RemoteRelativeFilePath, pageUploadTask.PageIndex, pageSize, pageData, hashL);

                lock (_lockObj)
                {
                    _transferBytesCurrentCompleted += pageSize;
                }
                CreatePerformanceSnapshot();
                pageUploadTask.FileTask.SequentialPageErrorCount = 0;
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("FileStreamingClient.ProcessPageUploadTask", ex);
                // Third consecutive failure for this file: set Error and rethrow. Earlier failures
                // increment the count and sleep for one second.
                if (pageUploadTask.FileTask.SequentialPageErrorCount >= 2)
                {
                    SetError("File MaxSequentialPageErrorCount Reached for file " + pageUploadTask.FileTask.LocalAbsoluteFilePath + ": \r\n" + ex.ToString());
                    throw;
                }

                pageUploadTask.FileTask.SequentialPageErrorCount++;
                System.Threading.Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Appends the current raw progress. The monotonic clamp in RuntimeInfo is not applied to
        /// snapshots.
        /// </summary>
        private void CreatePerformanceSnapshot()
        {
            lock (_lockObj)
            {
                _performanceLog.Add(new PerformanceSnapshot()
                {
                    Time = DateTime.Now,
                    Progress = CalculateProgress()
                });
            }
        }

        /// <summary>
        /// Returns percent complete across the finished files and all queued files, capped at 100
        /// and 0 when nothing is counted. For example, past 100,000 bytes, current 30,000, and
        /// queued files of 50,000 and 20,000 give 130,000 / 170,000, about 76.5.
        /// </summary>
        private double CalculateProgress()
        {
            long bytesTotal, bytesCompleted;

            lock (_lockObj)
            {
                // Finished files are in both totals, because they have left _fileQueue and are no
                // longer summed below.
                bytesTotal = _transferBytesPastCompleted;
                bytesCompleted = _transferBytesPastCompleted + _transferBytesCurrentCompleted;
                LogHelper.LogHelperInstance.WriteVerboseLog("FileStreamingClient.CalculateProgress", "<_transferBytesPastCompleted>:" + _transferBytesPastCompleted.ToString() + " <_transferBytesCurrentCompleted>:" + _transferBytesCurrentCompleted.ToString() + " <_fileQueue.Count>:" + (_fileQueue != null ? _fileQueue.Count.ToString() : "null") + " < _pageQueue.Count>:" + (_pageQueue != null ? _pageQueue.Count.ToString() : "null"));

                // This matches the verification pass after all pages were sent: the current count
                // was zeroed by SetStatus, so the head file is counted as complete instead of
                // letting progress fall back.
                if (_fileQueue.Count > 0 && _fileQueue[0].FirstRoundComplete && _transferBytesCurrentCompleted == 0 && _pageQueue.Count == 0)
                {
                    // This is the step we skip after hash completion and page queue calculation and image writing is complete
                    bytesCompleted += _fileQueue[0].TransferSize;
                }

                foreach (var file in _fileQueue)
                {
                    bytesTotal += file.TransferSize;
                }

                LogHelper.LogHelperInstance.WriteVerboseLog("FileStreamingClient.CalculateProgress-Updated", "<bytesTotal>:" + bytesTotal.ToString() + " <bytesCompleted>:" + bytesCompleted.ToString());
            }

            // Zero total, which happens with nothing finished and nothing queued, gives 0 rather
            // than a division by zero.
            var progress = bytesTotal == 0 ? 0 : (double)bytesCompleted / (double)bytesTotal * 100;
            LogHelper.LogHelperInstance.WriteVerboseLog("FileStreamingClient.CalculateProgress", "<progress>:" + progress.ToString());

            // The cap covers the extra bytes counted for a short final page.
            if (progress > 100)
            {
                progress = 100;
            }

            return progress;
        }

        /// <summary>
        /// Estimates seconds left from a weighted average of recent progress rates. It returns null
        /// when there is too little data or no measurable rate.
        /// </summary>
        private TimeSpan? CalculateTimeRemaining(double currentProgress)
        {
            try
            { 
                var now = DateTime.Now;
                List<PerformanceSnapshot> tempSnapshot;

	            lock (_lockObj)
	            {

                    // Keeps the newest 30 snapshots before the age filter below is applied.
                    if (_performanceLog.Count > 30)
                    {
                        LogHelper.LogHelperInstance.WriteVerboseLog("FileStreamingClient.CalculateTimeRemaining", "_performanceLog.RemoveRange: <_performanceLog.Count>"+ _performanceLog.Count.ToString());
                        _performanceLog.RemoveRange(0, _performanceLog.Count - 30);
                    }

                    // Drops snapshots older than 60 seconds relative to the single now taken
                    // above. That bound keeps every weight positive.
                    while (_performanceLog.Count > 0 && now.Subtract(_performanceLog[0].Time).TotalSeconds > 60)
                    {
                        LogHelper.LogHelperInstance.WriteVerboseLog("FileStreamingClient.CalculateTimeRemaining", "_performanceLog.RemoveAt: <_performanceLog.Count>" + _performanceLog.Count.ToString());
                        _performanceLog.RemoveAt(0);
                    }

                    // A rate needs at least one interval, which takes two points.
                    if (_performanceLog.Count < 2)
                    {
                        LogHelper.LogHelperInstance.WriteVerboseLog("FileStreamingClient.CalculateTimeRemaining", "Ruturning null. <_performanceLog.Count>: " + (_performanceLog != null ? _performanceLog.Count.ToString() : "null"));
                        return null;
                    }

                    // Copies the log so that the arithmetic below runs without holding the lock.
                    tempSnapshot = new List<PerformanceSnapshot>(_performanceLog);
                }

                LogHelper.LogHelperInstance.WriteVerboseLog("FileStreamingClient.CalculateTimeRemaining", "Stage 1 <_performanceLog.Count>" + (_performanceLog != null ? _performanceLog.Count.ToString() : "null"));

                var rateSum = 0.0;
                var factorSum = 0.0;

                for (int index = 0; index < tempSnapshot.Count - 1; index++)
                {
                    var prevTime = tempSnapshot[index].Time;
                    var prevProgress = tempSnapshot[index].Progress;

                    var nextTime = tempSnapshot[index + 1].Time;
                    var nextProgress = tempSnapshot[index + 1].Progress;

                    LogHelper.LogHelperInstance.WriteVerboseLog("FileStreamingClient.CalculateTimeRemaining", "Stage 1 - <index>:" + Convert.ToString(index) + " <prevProgress>:" + Convert.ToString(prevProgress) + " <nextProgress>:" + Convert.ToString(nextProgress));

                    // Only intervals where progress rose are used. Flat or falling stretches add
                    // neither rate nor weight.
                    if (prevProgress < nextProgress)
                    {
                        var duration = nextTime.Subtract(prevTime).TotalSeconds;

                        if (duration != 0)
                        {
                            var rate = (nextProgress - prevProgress) / (1.0 * duration);

                            //allow the calc to ramp up, 1 minute ramp
                            var factor = 60 - now.Subtract(nextTime).TotalSeconds - duration / 2.0;
                            LogHelper.LogHelperInstance.WriteVerboseLog("FileStreamingClient.CalculateTimeRemaining", "Stage 1 - <index>:" + Convert.ToString(index) + " <rateSum>:" + Convert.ToString(rateSum) + " <factorSum>:" + Convert.ToString(factorSum) + " <duration>:" + Convert.ToString(duration));
                            // The weight works out to 60 minus the age of the earlier snapshot
                            // plus duration/2, so newer intervals weigh more. For example,
                            // snapshots 10 s and 5 s old at 40% and 50% give a rate of 2%/s with
                            // weight 52.5.
                            rateSum += rate * factor;

                            factorSum += factor;
                        }
                    }
                }

                LogHelper.LogHelperInstance.WriteVerboseLog("FileStreamingClient.CalculateTimeRemaining", "Stage 2");

                // No rising interval: no estimate.
                if (factorSum == 0)
                {
                    return null;
                }

                // The weighted mean rate in percent per second; for a single interval it is just
                // that interval's rate.
                var throughput = (rateSum / factorSum);

                if (throughput == 0)
                {
                    return null;
                }

                // Remaining percent divided by the rate. In the example, at 50% with 2%/s the
                // estimate is 25 seconds.
                var timeRemaining = TimeSpan.FromSeconds((100 - currentProgress) / throughput);
                LogHelper.LogHelperInstance.WriteVerboseLog("FileStreamingClient.CalculateTimeRemaining", "Stage 3 - <timeRemaining>: "+ timeRemaining.ToString());

                return timeRemaining;
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("FileStreamingClient.CalculateTimeRemaining", ex);
                if (ex.InnerException != null)
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("FileStreamingClient.CalculateProgress-InnerException", ex.InnerException);
                }

                // Rethrows after logging, so RuntimeInfo fails too.
                throw;
            }
        }

        /// <summary>
        /// Starts a fresh progress run. Queues and the current-file count are left untouched, so
        /// files already queued still count in the total.
        /// </summary>
        private void ResetProgress()
        {
            lock (_lockObj)
            {
                _transferBytesPastCompleted = 0;
                _lastProgressValue = 0;
                _performanceLog.Clear();
            }
        }

        /// <summary>
        /// Keeps the queues, current paths and counters, so RuntimeInfo still shows where the
        /// transfer stopped.
        /// </summary>
        private void SetError(string errorMessage)
        {
            ResetStatus(FileStreamingClientStatusEnum.Error, perserveState: true, errorMessage: errorMessage);
        }

        /// <summary>
        /// The only way to enter a non-error state. It also discards the page queue and the
        /// current-file state.
        /// </summary>
        private void SetStatus(FileStreamingClientStatusEnum status)
        {
            if (status == FileStreamingClientStatusEnum.Error)
            {
                throw new ApplicationException("Error status not allowed! Use SetError function instead.");
            }
            ResetStatus(status, perserveState: false, errorMessage: null);
        }

        /// <summary>
        /// Shared by SetStatus and SetError. It always stops the timer first, so a caller that
        /// wants to continue must enable the timer again afterwards.
        /// </summary>
        private void ResetStatus(FileStreamingClientStatusEnum status, bool perserveState, string errorMessage)
        {
            if(!String.IsNullOrEmpty(errorMessage))
                LogHelper.LogHelperInstance.WriteTraceLog("FileStreamingClient.ResetStatus", "Values <status>:" + status.ToString()+ " <perserveState>:" + Convert.ToString(perserveState) + " <errorMessage>:" + errorMessage);
            
            lock (_lockObj)
            {
                // Stop and Enabled = false both disable the timer; a tick already running is not
                // interrupted.
                _queueTimer.Stop();
                _queueTimer.Enabled = false;
                _status = status;
                _errorMessage = errorMessage;

                // Leaving an error keeps _fileQueue in all cases, so a later Enabled = true
                // resumes with the same head file.
                if (!perserveState)
                {
                    _pageQueue.Clear();
                    _localAbsoluteFilePath = null;
                    _remoteRelativeFilePath = null;
                    _transferBytesCurrentCompleted = 0;
                }
            }

            // Raised outside the lock, so a handler can use this instance without contending with
            // a held lock.
            if (StatusChanged != null)
            {
                StatusChanged(Status);
            }
        }

        /// <summary>
        /// Joins a relative path onto a folder and throws if the result resolves outside that
        /// folder. It returns the joined path, not the normalised full path.
        /// </summary>
        private static string CombineWithinFolder(string baseFolderPath, string relativePath)
        {
            var combinedPath = System.IO.Path.Combine(baseFolderPath, relativePath);
            // An empty base is treated as the current directory.
            var basePath = System.IO.Path.GetFullPath(String.IsNullOrEmpty(baseFolderPath) ? "." : baseFolderPath);
            // A trailing separator stops a sibling such as C:\Target2 from passing the prefix test
            // for C:\Target.
            if (!basePath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) && !basePath.EndsWith(System.IO.Path.AltDirectorySeparatorChar.ToString()))
            {
                basePath += System.IO.Path.DirectorySeparatorChar;
            }
            var fullPath = System.IO.Path.GetFullPath(combinedPath);
            // Case-insensitive prefix test. For example, base C:\Target with "..\x.dll" resolves
            // to C:\x.dll and throws, and a rooted relativePath replaces the base in Path.Combine
            // and is rejected in the same way unless it lies inside.
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new ApplicationException("Relative path lies outside the target folder: " + relativePath);
            }
            // On success the path is left as Path.Combine produced it.
            return combinedPath;
        }

        /// <summary>
        /// Reads the UseProxy app setting for the shared HttpClient. A missing or empty setting
        /// means false.
        /// </summary>
        private static bool GetUseProxyConfigValue()
        {
            if (System.Configuration.ConfigurationManager.AppSettings["UseProxy"] != null)
            {
                // Convert.ToBoolean accepts "true" and "false" in any case and throws a
                // FormatException for other text, which then surfaces during type initialisation.
                return System.Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["UseProxy"].Equals(String.Empty) ? "false" : System.Configuration.ConfigurationManager.AppSettings["UseProxy"]);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Cancels the queued work and detaches the tick handler, so any tick fired later does
        /// nothing.
        /// </summary>
        public void Dispose()
        {
            Cancel();
            // A new delegate over the same instance and method compares equal, so this removes the
            // handler added in the constructor.
            _queueTimer.Elapsed -= new ElapsedEventHandler(_timer_Elapsed);
        }


        /// <summary>
        /// One point of the progress history: wall-clock time and percent complete.
        /// </summary>
        private class PerformanceSnapshot
        {
            public DateTime Time { get; set; }
            public double Progress { get; set; }
        }
    }
}
