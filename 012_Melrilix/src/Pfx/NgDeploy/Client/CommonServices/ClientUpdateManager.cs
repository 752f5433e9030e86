/*
 * Runs product patch updates from a one-second dispatcher timer. A caller queues batches of update
 * operations. The timer first downloads each batch's patch folders one operation at a time through
 * the file streaming client, then asks the update WCF service to install or uninstall the
 * operations in order, and finally moves the batch from the pending list to the completed list and
 * starts the next one. Progress and status travel in an UpdateWcfServiceRuntimeInfo that is read
 * from UpdateStateServer and written back as each step changes it, while the current phase lives
 * in static fields: a non-null _selectedBatch means downloading and a non-null
 * _selectedInstallBatch means installing. Install results arrive from outside through SetStatus,
 * which raises the static completion flags that the next tick polls.
 * CalculateUpdateOperationBatches builds the batches beforehand and also fills the
 * installed-product map used after a successful install, so it must run before any install.
 */
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming;
using Melrilix.Pfx.NGDeploy.Shared.Helper.Msi;
using Melrilix.Pfx.NGDeploy.Shared.HotfixInterface;
using Microsoft.Deployment.WindowsInstaller;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Melrilix.Pfx.NGDeploy.Client.Common.ClientService;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.Helper;
using System.Configuration;
using System.Windows.Threading;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.UpdateWcfServiceProxy;
using System.ServiceModel.Security;
using Melrilix.Prosystemfx.Osd.Proxy;
using System.ServiceModel;
using Microsoft.Win32;
using ClientCoreServiceProxy = Melrilix.Pfx.NgDeploy.Client.CommonServices.ClientCoreServiceProxy;
using System.Text;
using System.Windows;
using System.Collections;
using System.Xml.XPath;
using System.Windows.Controls;
using System.CodeDom;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    /// <summary>
    /// Most of the state is static and shared by every instance: only the lock, the cancel flag,
    /// the timer, the streaming client and the two file dictionaries belong to an instance. Because
    /// the constructor is public and starts a timer, each extra instance adds a timer that drives
    /// the same static state.
    /// </summary>
    public class ClientUpdateManager
    {

        #region Private and Protected Members

        /// <summary>
        /// Guards _cancelAllRequested and the queue and cancel entry points. The timer tick itself
        /// is not wholly inside the lock; it re-checks the cancel flag at several points.
        /// </summary>
        private readonly object _lockObj = new object();

        /// <summary>
        /// Read once at type initialisation. A missing key makes ToString throw, which surfaces as
        /// a TypeInitializationException on first use of the class. Every later Enum.Parse to
        /// IUProductInstallType needs this value to be a member name.
        /// </summary>
        private static string _IUClientType = ConfigurationManager.AppSettings["IUInsatllType"].ToString();

        /// <summary>
        /// Root of the local install cache under the common application data folder.
        /// GetLocalFolderPath appends the patch's relative folder to it.
        /// </summary>
        private static string _installCacheLocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"ELDETEC\" + IUManagerFields.InstallCacheFolder + @"\InstallCache");
        private static IULocalizationService localizationService = new IULocalizationService();
        /// <summary>
        /// Batch progress captured when no download is running. During a download, the tick adds
        /// the current file's share to this base value.
        /// </summary>
        private static int _localProgressValues = 0;
        // Progress increments for each item.
        private static int _progressIncrement = 0;
        /// <summary>
        /// Master gate for the timer: while false, each tick returns at once.
        /// QueueUpdateOperationBatch sets it, and it is cleared by a download error, by the end of
        /// the last pending batch, and by CancelAllOperations.
        /// </summary>
        private static bool _startTimer = false;
        /// <summary>
        /// Set when a batch list is queued and cleared once no pending batch is left.
        /// </summary>
        private static bool _autoupdate = false;
        /// <summary>
        /// Handshake with the installer. StartInstallOperation sets _IsInstallInProgress after
        /// sending a request, SetStatus or UpdatePatchStatus sets _IsInstallCompleted and
        /// _IsInstallSuccess, and the success or failure handlers reset all three so the next
        /// operation can be sent.
        /// </summary>
        public static bool _IsInstallInProgress = false;
        public static bool _IsInstallCompleted = false;
        public static bool _IsInstallSuccess = false;
        /// <summary>
        /// Starts true and is cleared only by SetStatus when the message names the data migration
        /// update executable.
        /// </summary>
        public static bool _IsDMDBInstallSuccess = true;
        /// <summary>
        /// Local package path to install cache path, filled by PrepareMissingSourceList and sent to
        /// the update service for copying. It is cleared only after the copy call returns.
        /// </summary>
        private Dictionary<string, string> copyFileList = new Dictionary<string, string>();
        /// <summary>
        /// Install cache path to server URI for sources that cannot be copied locally.
        /// StartFileStreamDownload queues these files with the patch folder and then clears the
        /// dictionary.
        /// </summary>
        private Dictionary<string, string> downloadFileList = new Dictionary<string, string>();
        /// <summary>
        /// Last message taken from SetStatus or UpdatePatchStatus. A success that still carries a
        /// message is recorded as MsiInstallError with that message localized.
        /// </summary>
        private static string _errorMessage = string.Empty;
        /// <summary>
        /// True when the operation being installed is the last one left in the install batch. It is
        /// passed to the service with the install request.
        /// </summary>
        private static bool _isLastPatch = false;

        private static ClientUpdateManager _instance;

        /// <summary>
        /// Set by CancelAllOperations and reset in the timer tick's finally block. A cancel request
        /// therefore holds for at most one tick.
        /// </summary>
        private bool _cancelAllRequested;

        private DispatcherTimer _timer;

        private FileStreamingClient _fileStreamingClient;

        // A reference list for updateOperationBatch
        private static ProductUpdateOperationBatchInfo _selectedBatch;

        /// <summary>
        /// Download queue for _selectedBatch; the head entry is the operation being fetched or
        /// about to be fetched. It is the batch's own UpdateOperations list, not a new list.
        /// </summary>
        private static List<ProductUpdateOperationInfo> _downloadingBatchList;

        // A reference list for updateOperationBatch
        private static ProductUpdateOperationBatchInfo _selectedInstallBatch;

        /// <summary>
        /// Install queue for _selectedInstallBatch, consumed from the head. Its remaining count is
        /// also used to locate the current operation inside CurrentBatchInfo.UpdateOperations.
        /// </summary>
        private static List<ProductUpdateOperationInfo> _installBatchList;

        /// <summary>
        /// Product code in upper-case braced form mapped to short name, filled by
        /// CalculateUpdateOperationBatches and handed to InstallSourceManager after each successful
        /// install.
        /// </summary>
        private static Dictionary<string, string> _installedProductsInfoList;
        #endregion

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static ClientUpdateManager Instance
            {
            get
                {
                // Lazy creation on first access. The constructor starts a DispatcherTimer, so
                // ticks run through the dispatcher of the thread that first touches Instance.
                if (_instance == null)
                    {
                    _instance = new ClientUpdateManager();
                    }
                
                return _instance;
                }
            }

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ClientUpdateManager"/> class.
        /// </summary>
        public ClientUpdateManager()
            {
            if (_fileStreamingClient == null)
                {
                _fileStreamingClient = new FileStreamingClient(new ServiceProxy(), FileStreamingUtility.GetPageSize());
                }

            // The tick interval sets the pace of the whole state machine. Each download step,
            // install request and completion poll waits for the next tick.
            _timer = new DispatcherTimer();
            _timer.Interval = TimeSpan.FromMilliseconds(1000);
            _timer.Tick += this.Timer_Elapsed;
            _timer.Start();
            }
        #endregion

        #region Private Methods

        /// <summary>
        /// Handles the Tick event of the _timer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void Timer_Elapsed(Object sender, EventArgs e)
        {
            try
            {
                // Returning inside the try still runs the finally block, so a pending cancel flag
                // is consumed even when the loop is idle.
                if (!_startTimer)
                {
                    return;
                }

                // Cancel is checked under the lock before and after the state read because
                // CancelAllOperations may run between the steps of this tick.
                lock (_lockObj)
                {
                    if (_cancelAllRequested)
                    {
                        return;
                    }
                }

                UpdateWcfServiceRuntimeInfo runtimeInfo;

                // The shared state is re-read on every tick. Changes made here only persist
                // through the UpdateStateServer.Write calls that follow.
                UpdateStateServer.Read(out runtimeInfo);
                // No pending batch means there is nothing to drive. The tick returns without
                // touching _startTimer, so the loop keeps polling.
                if (runtimeInfo == null || runtimeInfo.PendingBatchInfoList == null || runtimeInfo.PendingBatchInfoList.Count == 0) // Case without any pending batches
                {
                    if (_autoupdate)
                    {
                        _autoupdate = false;
                    }
                    return;
                }

                lock (_lockObj)
                {
                    if (_cancelAllRequested)
                    {
                        return;
                    }
                }

                // If there is an active operation, pass the progress to the runtimeInfo
                if (_fileStreamingClient.IsBusy)
                {
                    // Integer division spreads one file's progress over the batch. For example, a
                    // base of 20, a streaming progress of 57.6 rounded to 58 and 4 operations give
                    // 20 + 58 / 4 = 20 + 14 = 34.
                    if (_fileStreamingClient.Status != FileStreamingClientStatusEnum.Error)
                    {
                        int progressValue = (int)Math.Round(_fileStreamingClient.RuntimeInfo.Progress);
                        // download in progress
                        runtimeInfo.CurrentBatchProgress = _localProgressValues + (progressValue / runtimeInfo.CurrentBatchInfo.UpdateOperations.Count);
                        runtimeInfo.Status = UpdateWcfServiceStatusEnum.InProgress;
                        UpdateStateServer.Write(runtimeInfo);
                    }
                    else // There's an error
                    {
                        // A streaming error cancels the transfer, sets the global download-failure
                        // flag and stops the loop. The install branch below also refuses to run
                        // while that flag is set.
                        _fileStreamingClient.Cancel();
                        UpdateService.IsUpdateDownloadFailure = true;
                        //Stop the timer to abort the rest of the queue
                        _startTimer = false;
                    }
                }
                else if (_selectedBatch != null)
                {
                    // Download phase with the streamer idle: the stored progress becomes the new
                    // base, and the next operation is started or the finished one is checked.
                    _localProgressValues = (int)runtimeInfo.CurrentBatchProgress;
                    // Need to start new download for downloading one by one. No need to download parallel
                    if (_downloadingBatchList.Count > 0)
                    {
                        StartDownloadOperation(runtimeInfo);
                    }
                    else
                    {
                        // When the download queue is empty, clearing _selectedBatch moves the next
                        // tick into the install branch.
                        _localProgressValues = 0;
                        _selectedBatch = null;
                    }
                }
                else if (!UpdateService.IsUpdateDownloadFailure)
                {
                    // Install phase. It runs only after downloads finished without a reported
                    // failure, and it drops the download references so the download branch cannot
                    // run again for this batch.
                    _fileStreamingClient.Cancel();
                    _selectedBatch = null;
                    _downloadingBatchList = null;

                    MsiExecHelper msiExec = new MsiExecHelper();

                    // Set Install batch only if download compeleted and current install batch is null
                    if (_selectedBatch == null && _selectedInstallBatch == null && runtimeInfo.CurrentBatchInfo != null && runtimeInfo.CurrentBatchInfo.UpdateOperations.Count > 0)
                    {
                        // The first pending batch becomes the install batch. Progress restarts at
                        // 10, and the remaining 90 points are shared among its operations.
                        runtimeInfo.Status = UpdateWcfServiceStatusEnum.Installing;

                        _selectedInstallBatch = runtimeInfo.PendingBatchInfoList[0];
                        runtimeInfo.CurrentBatchProgress = 10;
                        _installBatchList = _selectedInstallBatch.UpdateOperations;
                        // For example, 4 operations give 90 / 4 = 22 per operation, so progress
                        // ends at 10 + 88 = 98 rather than 100. A count above 90 gives 0.
                        _progressIncrement = 90 / _installBatchList.Count;
                        UpdateStateServer.Write(runtimeInfo);
                    }

                    if (_selectedInstallBatch != null)
                    {
                        if (_installBatchList.Count > 0)
                        {
                            // The last-patch flag tells the service when the final operation of
                            // the batch is being installed. It is recomputed every tick from the
                            // remaining count.
                            if (_installBatchList.Count == 1)
                            {
                                runtimeInfo.CurrentBatchInfo.UpdateOperations[0].IsLastPatch = true;
                                _isLastPatch = true;
                            }
                            else
                            {
                                runtimeInfo.CurrentBatchInfo.UpdateOperations[0].IsLastPatch = false;
                                _isLastPatch = false;
                            }

                            // Can't do any operation but freeze the screen
                            // Currently a sync call
                            StartInstallOperation(runtimeInfo, msiExec);

                        }
                        else // there is an update and all operations are completed
                        {
                            // With the install queue empty (all done, or cleared after a failure),
                            // the batch is closed and the next pending batch, if any, is started.
                            UpdateCompletedBatchAndTriggerPendingUpdates(runtimeInfo);
                        }
                    }
                }

                lock (_lockObj)
                {
                    if (_cancelAllRequested)
                    {
                        // The stop timer will get called in the cancelOperation
                        // this is because the timer may already have been stopped by other cases
                        // here it will exit.
                        return;
                    }
                }
            }
            finally
            {

                // Consumes a cancel request on whatever path the tick leaves by, so a later
                // QueueUpdateOperationBatch is not blocked by a stale flag.
                lock (_lockObj)
                {
                    if (_cancelAllRequested)
                    {
                        _cancelAllRequested = false;
                    }
                }
                // The timer is started again on every exit path, including the early returns.
                _timer.Start();
            }

        }

        /// <summary>
        /// Advances the download queue by one step. A head in DownloadInProgress is checked for
        /// Done or Error; any other head is started, except an uninstall, which needs nothing
        /// downloaded and is dropped. Before each new download, locally available sources are
        /// copied into the cache through the update service, and missing ones are added to the
        /// streaming request.
        /// </summary>
        private void StartDownloadOperation(UpdateWcfServiceRuntimeInfo runtimeInfo)
        {
            // Need to handel one operation's error
            if (_downloadingBatchList[0].OperationResult == ProductUpdateOperationResultEnum.DownloadInProgress)
            {
                // Only Done or Error changes anything here. Any other idle status leaves the head
                // in place for the next tick.
                if (_fileStreamingClient.Status == FileStreamingClientStatusEnum.Done)
                {
                    _downloadingBatchList.Remove(_downloadingBatchList[0]);
                    if (_downloadingBatchList.Count > 0)
                    {
                        runtimeInfo.Status = UpdateWcfServiceStatusEnum.InProgress;
                        // Copy from local install source and prepare missing list
                        PrepareMissingSourceList(runtimeInfo);
                        // The copy is done by the update service, not in this process. On a
                        // CommunicationException the user is prompted to restart that service,
                        // copyFileList keeps its entries, and the download still starts.
                        if (copyFileList.Count > 0)
                        {
                            try
                            {
                                UpdateWcfServiceClient updateClient = new UpdateWcfServiceClient();
                                updateClient.CopyLocalPacakgeToInstallCache(copyFileList);
                                copyFileList.Clear();
                                updateClient.Close();
                            }
                            catch (CommunicationException commE)
                            {
                                LogHelper.LogHelperInstance.WriteErrorLog("ClientUpdateManager.StartDownloadOperation-CommunicationException", commE.ToString());
                                IUManagerUpdateHelper.ShowRestartUpdateService();
                            }
                        }
                        // StartFileStreamDownload marks the new head as DownloadInProgress, so the
                        // next idle tick takes the Done or Error path above.
                        StartFileStreamDownload(_downloadingBatchList[0], runtimeInfo.CurrentBatchInfo.Title);
                        UpdateStateServer.Write(runtimeInfo);
                    }
                }
                else if (_fileStreamingClient.Status == FileStreamingClientStatusEnum.Error)
                {
                    // A failed download fails the whole batch. The head operation gets the
                    // localized streaming error, the rest of the queue is dropped, and the batch
                    // is moved straight to the completed list.
                    _downloadingBatchList[0].OperationResult = ProductUpdateOperationResultEnum.ClaimError;
                    _downloadingBatchList[0].OperationErrorMessage = LocalizeErrorMessage(_fileStreamingClient.RuntimeInfo.ErrorMessage);

                    //Clear win msi queued operations
                    _downloadingBatchList.Clear();
                    _fileStreamingClient.Cancel();
                    // Clear all pending operations, since current operation is not success. 
                    runtimeInfo.Status = UpdateWcfServiceStatusEnum.Error;
                    // The batch leaves the pending list here without reaching the install phase.
                    // Later batches stay pending, but the loop has already been stopped by the
                    // download-failure handling in the tick.
                    runtimeInfo.CompletedBatchInfoList.Add(runtimeInfo.CurrentBatchInfo);
                    runtimeInfo.PendingBatchInfoList.Remove(runtimeInfo.CurrentBatchInfo);

                    // The history entry is tagged "AutoUpdate" or "User" according to
                    // AutoUpdateSingleton, with the install type parsed from the configured client
                    // type.
                    if (AutoUpdateSingleton.IsAutoUpdate)
                    {
                        //Adding entries into ViewPastUpdates file, for failure cases
                        ViewPastUpdatesController.WriteIntoUpdateStatusFile(runtimeInfo.CurrentBatchInfo, "AutoUpdate", (IUProductInstallType)Enum.Parse(typeof(IUProductInstallType), _IUClientType));
                    }
                    else
                    {
                        //Adding entries into ViewPastUpdates file, for failure cases
                        ViewPastUpdatesController.WriteIntoUpdateStatusFile(runtimeInfo.CurrentBatchInfo, "User", (IUProductInstallType)Enum.Parse(typeof(IUProductInstallType), _IUClientType));
                    }

                    UpdateStateServer.Write(runtimeInfo);
                }
            }
            else
            {
                // Only one uninstall at the head is skipped per call. Whatever follows it is then
                // prepared and started for download.
                if (_downloadingBatchList[0].UpdateOperationType == ProductUpdateOperationTypeEnum.Uninstall)
                {
                    _downloadingBatchList.Remove(_downloadingBatchList[0]);
                }
                if (_downloadingBatchList.Count > 0)
                {
                    runtimeInfo.Status = UpdateWcfServiceStatusEnum.InProgress;
                    // Copy from local install source and prepare missing list
                    PrepareMissingSourceList(runtimeInfo);
                    if (copyFileList.Count > 0)
                    {
                        try
                        {
                            UpdateWcfServiceClient updateClient = new UpdateWcfServiceClient();
                            updateClient.CopyLocalPacakgeToInstallCache(copyFileList);
                            copyFileList.Clear();
                            updateClient.Close();
                        }
                        catch (CommunicationException commE)
                        {
                            LogHelper.LogHelperInstance.WriteErrorLog("ClientUpdateManager.StartDownloadOperation-CommunicationException", commE.ToString());
                            IUManagerUpdateHelper.ShowRestartUpdateService();
                        }
                    }
                    StartFileStreamDownload(_downloadingBatchList[0], runtimeInfo.CurrentBatchInfo.Title);
                    UpdateStateServer.Write(runtimeInfo);
                }
            }

        }

        /// <summary>
        /// Turns a raw installer or streaming message into display text. Null or empty gives an
        /// empty string. Messages containing "InstallError" or "AdditionalPayloadError" are read as
        /// semicolon-separated fields whose third field is the detail. Any other message falls back
        /// to the generic text.
        /// </summary>
        private static string LocalizeErrorMessage(string errorMessage)
        {
            string localizedErrorMessage = string.Empty;
            IULocalizationService localizationService = new IULocalizationService();
            if (!string.IsNullOrEmpty(errorMessage))
            {
                if (errorMessage.Contains("InstallError"))
                {
                    // At least three fields are needed. For example, "InstallError;x;1234" gives
                    // the IU_UI_PatchErrorMessage4 text followed by "1234", while a message with
                    // fewer fields throws IndexOutOfRangeException.
                    var installMessages = errorMessage.Split(';');
                    var installResult = installMessages[2];
                    if (!string.IsNullOrEmpty(installResult))
                    {
                        // A result of "3010" produces the reboot-required text. The product name
                        // appended to it depends on the culture first and on the configured client
                        // type second.
                        if (installResult == "3010")
                        {
                            if (IULocalizationService.CultureName == IUCultureName.en_US)
                            {
                                localizedErrorMessage = localizationService.GetString("PFXIUM_RebootRequired_Grid") + localizationService.GetString("PFXIU_UI_MELRILIXSuite");
                            }
                            else if (_IUClientType == "SAASClient")
                            {
                                localizedErrorMessage = localizationService.GetString("PFXIUM_RebootRequired_Grid") + localizationService.GetString("MELRILIX_IUM_Title");
                            }
                            else
                            {
                                // for IIC and TC
                                localizedErrorMessage = localizationService.GetString("PFXIUM_RebootRequired_Grid") + localizationService.GetString("SUITE_NAME");
                            }
                        }
                        else
                        {
                            // Any other result code is shown after the generic patch error prefix,
                            // so the user sees the raw code.
                            localizedErrorMessage = localizationService.GetString("IU_UI_PatchErrorMessage4") + installMessages[2];
                        }
                    }
                    else
                    {
                        localizedErrorMessage = localizationService.GetString("IU_UI_PatchErrorMessage4") + installMessages[2];
                    }
                }
                else if (errorMessage.Contains("AdditionalPayloadError"))
                {
                    // The third field is placed between two localized fragments, for example
                    // "AdditionalPayloadError;x;name" becomes fragment 5 + "name" + fragment 6.
                    var installMessages = errorMessage.Split(';');
                    localizedErrorMessage = localizationService.GetString("IU_UI_PatchErrorMessage5") + installMessages[2] + localizationService.GetString("IU_UI_PatchErrorMessage6");
                }
                else if (errorMessage.Contains(localizationService.GetString("IU_UI_PatchErrorMessage1")))
                {
                    // A message that already contains the localized IU_UI_PatchErrorMessage1 text,
                    // such as the one CancelAllOperations writes, maps back to exactly that text.
                    localizedErrorMessage = localizationService.GetString("IU_UI_PatchErrorMessage1");
                }
                else
                {
                    // Cannot resolve the localized error message. So display the generic error message.
                    localizedErrorMessage = localizationService.GetString("IU_UI_PatchErrorMessage2");
                }
            }
            return localizedErrorMessage;
        }

        /// <summary>
        /// Fills copyFileList and downloadFileList for the current batch's product from the install
        /// source metadata kept by the update service. The product is matched on ShortName. Nothing
        /// is added when the service has no metadata or no matching product.
        /// </summary>
        private void PrepareMissingSourceList(UpdateWcfServiceRuntimeInfo runtimeInfo)
        {
            // Check in client's cache folder; if exist, add to copy list - server service will copy that to installCache
            // else add to download list
            // if any local copy exist but size mismatch, remove that source info from local client cache
            // after processing the list call service to copy to install cache 
            //and meanwhile create a new download file list to download missing resources
            UpdateWcfServiceClient updateClient = new UpdateWcfServiceClient();
            InstallSourceMetaData sourceInfo = updateClient.ReadInstallSource();
            if (sourceInfo != null && sourceInfo.ProductMetaDataList != null)
            {
                // Find returns the first product whose name matches, or null.
                ProductMetaData productSourceInfo = sourceInfo.ProductMetaDataList.Find(
                         delegate (ProductMetaData p)
                         {
                             return p.ProductName == runtimeInfo.CurrentBatchInfo.ShortName;
                         });

                if (productSourceInfo != null)
                {
                    PrepareMissingInstallSourceList(copyFileList, downloadFileList, productSourceInfo);
                    if (productSourceInfo.PatchMetaDataList != null && productSourceInfo.PatchMetaDataList.Count > 0)
                    {
                        foreach (PatchMetaData patchSourceInfo in productSourceInfo.PatchMetaDataList)
                        {
                            PrepareMissingPatchSourceList(copyFileList, downloadFileList, patchSourceInfo);
                        }
                    }
                }
            }
            updateClient.Close();
        }

        /// <summary>
        /// Considers the product setup only when its install source path is set but the file is
        /// gone and a local package path is known. The local package is copied when it exists and
        /// the recorded sizes match; otherwise the install source is downloaded from SetUpUri.
        /// </summary>
        private static void PrepareMissingInstallSourceList(Dictionary<string, string> copyFileList, Dictionary<string, string> downloadFileList, ProductMetaData productSourceInfo)
        {
            if (!string.IsNullOrEmpty(productSourceInfo.InstallSource) && !File.Exists(productSourceInfo.InstallSource) && !string.IsNullOrEmpty(productSourceInfo.LocalPackage))
            {
                // Check if local package exists
                if (File.Exists(productSourceInfo.LocalPackage))
                {
                    // and it has same size
                    if (productSourceInfo.LocalPackageSize == productSourceInfo.OriginalPackageSize)
                    {
                        // setup source to install source cache 
                        copyFileList.Add(productSourceInfo.LocalPackage, productSourceInfo.InstallSource);
                    }
                    else//not matching with server, so need to download from server
                    {
                        // Dictionary.Add throws ArgumentException if the same install source is
                        // already listed, so the dictionary has to be empty or free of that key
                        // when this runs.
                        downloadFileList.Add(productSourceInfo.InstallSource, productSourceInfo.SetUpUri);
                    }
                }
                else
                {
                    downloadFileList.Add(productSourceInfo.InstallSource, productSourceInfo.SetUpUri);
                }
            }
        }

        /// <summary>
        /// Same rules as the product case, except that a patch's local package is copied whenever
        /// it exists, with no size comparison.
        /// </summary>
        private static void PrepareMissingPatchSourceList(Dictionary<string, string> copyFileList, Dictionary<string, string> downloadFileList, PatchMetaData patchSourceInfo)
        {
            if (!string.IsNullOrEmpty(patchSourceInfo.InstallSource) && !File.Exists(patchSourceInfo.InstallSource) && !string.IsNullOrEmpty(patchSourceInfo.LocalPackage))
            {
                // Check if local package exists
                if (File.Exists(patchSourceInfo.LocalPackage))
                {
                    // setup source to install source cache 
                    copyFileList.Add(patchSourceInfo.LocalPackage, patchSourceInfo.InstallSource);
                }
                else//not matching with server, so need to download from server
                {
                    // Unlike the copy list, the download list is checked for the key first, so
                    // patches sharing an install source are requested once.
                    if (!downloadFileList.ContainsKey(patchSourceInfo.InstallSource))
                    {
                        downloadFileList.Add(patchSourceInfo.InstallSource, patchSourceInfo.PatchUri);
                    }
                }
            }
        }

        /// <summary>
        /// Closes the batch at the head of the pending list and, if more remain, makes the next one
        /// current and puts it in the download phase. With none left, the loop stops. An empty or
        /// null pending list only rewrites the state.
        /// </summary>
        private static void UpdateCompletedBatchAndTriggerPendingUpdates(UpdateWcfServiceRuntimeInfo runtimeInfo)
        {
            if (runtimeInfo.PendingBatchInfoList != null && runtimeInfo.PendingBatchInfoList.Count > 0)
            {
                UpdateCompletedBatchList(runtimeInfo);
                if (runtimeInfo.PendingBatchInfoList.Count > 0)
                {
                    // start next Pending updates;
                    _selectedBatch = runtimeInfo.CurrentBatchInfo = runtimeInfo.PendingBatchInfoList[0];
                    // Setting _selectedBatch and the download queue sends the next tick into the
                    // download branch, starting from progress 0.
                    _downloadingBatchList = runtimeInfo.CurrentBatchInfo.UpdateOperations;
                    runtimeInfo.Status = UpdateWcfServiceStatusEnum.Ready;
                    runtimeInfo.CurrentBatchProgress = 0;
                    UpdateStateServer.Write(runtimeInfo);
                }
                else
                {
                    if (_autoupdate)
                    {
                        _autoupdate = false;
                    }
                    // Stopping the loop here is how a fully processed queue ends. The last state
                    // stays in UpdateStateServer for readers.
                    _startTimer = false;
                }
            }
            UpdateStateServer.Write(runtimeInfo);
        }

        /// <summary>
        /// Polled once per tick for the head of the install queue. The first call sends the install
        /// or uninstall request and sets _IsInstallInProgress. Later calls wait until SetStatus or
        /// UpdatePatchStatus sets _IsInstallCompleted, then hand over to the success or failure
        /// handler, which resets the flags for the next operation. Any exception is logged and
        /// skips the state write for that tick.
        /// </summary>
        private static void StartInstallOperation(UpdateWcfServiceRuntimeInfo runtimeInfo, MsiExecHelper msiExec)
        {
            try
            {
                if (_installBatchList[0].UpdateOperationType == ProductUpdateOperationTypeEnum.Install)
                {
                    // Index of the current operation in the batch. For example, with 3 operations
                    // and 2 left in the install queue, 3 - 2 = 1 selects the second operation.
                    runtimeInfo.CurrentBatchInfo.UpdateOperations[runtimeInfo.CurrentBatchInfo.UpdateOperations.Count - _installBatchList.Count].OperationResult = ProductUpdateOperationResultEnum.MsiInstallationInProgress;
                    string installerFolder = GetLocalFolderPath(_installBatchList[0], runtimeInfo.CurrentBatchInfo.Title, _installBatchList[0].PatchGuid);
                    // The environment variable list file sits in the patch's cache folder and is
                    // passed to UpdatePOD before the install. installerFolder is then reused as
                    // the full path of the patch file.
                    string dbMigrationUtilConfigList = Path.Combine(installerFolder, IUManagerHelper.GetEnvSpecificVariableListFileName());
                    installerFolder = Path.Combine(installerFolder, _installBatchList[0].PatchFileName);
                    // The request is sent only while no install is in progress. If it fails with a
                    // CommunicationException, the flag stays false and the next tick sends it
                    // again.
                    if (!_IsInstallInProgress)
                    {
                        try
                        {
                            IUManagerHelper.UpdatePOD(new List<string> { dbMigrationUtilConfigList }, false);

                            UpdateWcfServiceClient client = new UpdateWcfServiceClient();
                            client.InstallUpdateOperation(installerFolder, _selectedInstallBatch.ProductCode, _isLastPatch, IUManagerHelper.ProductInstallLocation, UpdateService.ISOfficeFrameworkPlugInUpdateRequired);
                            client.Close();
                            _IsInstallInProgress = true;
                        }
                        catch (CommunicationException commE)
                        {
                            LogHelper.LogHelperInstance.WriteErrorLog("ClientUpdateManager.StartInstallOperation-CommunicationException", commE.ToString());
                            IUManagerUpdateHelper.ShowRestartUpdateService();
                        }
                    }

                    // A completion can be picked up in the same tick as the request only if the
                    // flag was already set before the request was sent.
                    if (_IsInstallCompleted)
                    {
                        if (_IsInstallSuccess)
                        {
                            // Refreshes install sources for the products recorded by
                            // CalculateUpdateOperationBatches before the queue advances.
                            InstallSourceManager.CreateInstallSource(_installedProductsInfoList);
                            UpdateBatchQueueOnInstallSuccess(runtimeInfo);
                        }
                        else
                        {
                            UpdateBatchQueueOnInstallFailure(runtimeInfo, _errorMessage);
                        }
                    }
                }
                else
                {
                    // Uninstalls are identified by patch GUID and product code. A failure here has
                    // no CommunicationException handler of its own, so it falls through to the
                    // outer catch and is only logged.
                    if (!_IsInstallInProgress)
                    {
                        UpdateWcfServiceClient client = new UpdateWcfServiceClient();
                        client.UnInstallUpdateOperation(_installBatchList[0].PatchGuid, _selectedInstallBatch.ProductCode);
                        client.Close();
                        _IsInstallInProgress = true;
                    }

                    if (_IsInstallCompleted)
                    {
                        if (_IsInstallSuccess)
                        {

                            InstallSourceManager.CreateInstallSource(_installedProductsInfoList);
                            UpdateBatchQueueOnInstallSuccess(runtimeInfo);
                        }
                        else
                        {
                            UpdateBatchQueueOnInstallFailure(runtimeInfo, string.Empty);
                        }
                    }
                }
                // Persists the operation result, progress and status changed by the handlers
                // above.
                UpdateStateServer.Write(runtimeInfo);
            }
            catch (Exception ex)
            {
                // The tick continues normally after this, so an error that recurs is logged again
                // on every tick.
                LogHelper.LogHelperInstance.WriteErrorLog("ClientUpdateManager.StartInstallOperation", ex);
            }

        }

        /// <summary>
        /// Records the Windows Installer source details of the installed patches that match one
        /// operation into the install source metadata of the batch's product. A new entry is added
        /// only when no existing entry has the same patch name. The metadata is written back only
        /// when at least one matching patch was found.
        /// </summary>
        private static void UpdatePatchSourceInfo(ProductUpdateOperationInfo productUpdateOperationInfo, UpdateWcfServiceRuntimeInfo runtimeInfo)
        {
            UpdateWcfServiceClient updateClient = new UpdateWcfServiceClient();
            InstallSourceMetaData sourceInfo = updateClient.ReadInstallSource();

            if (sourceInfo.ProductMetaDataList != null)
            {
                ProductMetaData productSourceInfo = sourceInfo.ProductMetaDataList.Find(
                         delegate (ProductMetaData p)
                         {
                             return p.ProductName == runtimeInfo.CurrentBatchInfo.ShortName;
                         });

                if (productSourceInfo != null)
                {
                    if (productSourceInfo.PatchMetaDataList == null)
                    {
                        productSourceInfo.PatchMetaDataList = new List<PatchMetaData>();
                    }

                    if (productSourceInfo.PatchMetaDataList != null)
                    {
                        // The patch code is passed in upper-case braced form. The query covers
                        // every user context and every patch state.
                        IEnumerable<PatchInstallation> patchList = from patchs in PatchInstallation.GetPatches(productUpdateOperationInfo.PatchGuid.ToString("B").ToUpper(), runtimeInfo.CurrentBatchInfo.ProductCode.ToString("B"), null, UserContexts.All, PatchStates.All) select patchs;

                        if (patchList.Count() > 0)
                        {
                            foreach (PatchInstallation patch in patchList)
                            {
                                PatchMetaData patchSourceInfo = new PatchMetaData();
                                // LastUsedSource and PackageName come from the patch's Windows
                                // Installer source list. Together they name the file the patch was
                                // installed from.
                                string sourceFolderPath = patch.SourceList["LastUsedSource"];
                                string sourceFileName = patch.SourceList["PackageName"];
                                patchSourceInfo.LocalPackage = patch.LocalPackage;


                                //update the LocalPackage instance with same cab for each patch
                                if (!string.IsNullOrEmpty(patch.LocalPackage))
                                {
                                    if (File.Exists(patch.LocalPackage))
                                    {
                                        FileInfo info = new FileInfo(patch.LocalPackage);
                                        patchSourceInfo.LocalPackageSize = info.Length;
                                    }
                                    else
                                    {
                                        LogHelper.LogHelperInstance.WriteAuditLog("ClientUpdateManager - UpdatePatchSourceInfo", string.Format("The localPackage Patch {0} is missing", patch.LocalPackage));
                                    }
                                }

                                // The install source, size, name and download URI are filled only
                                // when that source file still exists. Otherwise the entry carries
                                // just the local package data.
                                if (!string.IsNullOrEmpty(sourceFolderPath) && Directory.Exists(sourceFolderPath))
                                {
                                    string sourcepath = Path.Combine(sourceFolderPath, sourceFileName);

                                    if (File.Exists(sourcepath))
                                    {
                                        patchSourceInfo.InstallSource = sourcepath;
                                        FileInfo info = new FileInfo(sourcepath);
                                        patchSourceInfo.OriginalPackageSize = info.Length;
                                        patchSourceInfo.PatchName = sourceFileName;
                                        patchSourceInfo.PatchUri = Path.Combine(productUpdateOperationInfo.PatchFolderUri, sourceFileName);
                                    }
                                }

                                // Duplicates are detected by PatchName only.
                                var results = from p in productSourceInfo.PatchMetaDataList
                                              where p.PatchName == patchSourceInfo.PatchName
                                              select p;
                                if (results != null)
                                {
                                    if (results.Count() == 0)
                                    {
                                        productSourceInfo.PatchMetaDataList.Add(patchSourceInfo);
                                    }
                                }
                                else
                                {
                                    productSourceInfo.PatchMetaDataList.Add(patchSourceInfo);
                                }

                            }
                            // The whole metadata object goes back to the update service, including
                            // entries this call did not change.
                            updateClient.WriteInstallSource(sourceInfo);
                        }
                    }
                }
            }
            updateClient.Close();
        }

        // Method can be used for any batch, build batch, UpdateRequest by developer
        private static void UpdateCompletedBatchList(UpdateWcfServiceRuntimeInfo runtimeInfo)
        {
            // Assumes a non-empty pending list. It removes the head and records CurrentBatchInfo
            // as completed, so the two must refer to the same batch.
            runtimeInfo.PendingBatchInfoList.Remove(runtimeInfo.PendingBatchInfoList[0]);
            if (runtimeInfo.CompletedBatchInfoList == null)
            {
                runtimeInfo.CompletedBatchInfoList = new List<ProductUpdateOperationBatchInfo>();
            }
            runtimeInfo.CompletedBatchInfoList.Add(runtimeInfo.CurrentBatchInfo);

            UpdateStateServer.Write(runtimeInfo);

            // Every finished batch gets a history entry, tagged by whether the update was started
            // automatically or by the user.
            if (AutoUpdateSingleton.IsAutoUpdate)
            {
                ViewPastUpdatesController.WriteIntoUpdateStatusFile(runtimeInfo.CurrentBatchInfo, "AutoUpdate", (IUProductInstallType)Enum.Parse(typeof(IUProductInstallType), _IUClientType));
            }
            else
            {
                ViewPastUpdatesController.WriteIntoUpdateStatusFile(runtimeInfo.CurrentBatchInfo, "User", (IUProductInstallType)Enum.Parse(typeof(IUProductInstallType), _IUClientType));
            }

            // Clearing the install batch lets the next tick select a new one from the pending
            // list.
            _selectedInstallBatch = null;

        }

        /// <summary>
        /// Fails the rest of the batch after one install or uninstall fails. Emptying the install
        /// queue makes the next tick close the batch.
        /// </summary>
        private static void UpdateBatchQueueOnInstallFailure(UpdateWcfServiceRuntimeInfo runtimeInfo, string errorMessage)
        {
            runtimeInfo.Status = UpdateWcfServiceStatusEnum.Error;
            _installBatchList.Clear(); // Clear all patch operation jobs, since this operation fails

            foreach (var product in runtimeInfo.CurrentBatchInfo.UpdateOperations)
            {
                if (product.OperationResult != ProductUpdateOperationResultEnum.MsiInstalled)
                {
                    // Unsuccessful installation so update status of remaining pacthes to Claim failed status.
                    product.OperationResult = ProductUpdateOperationResultEnum.ClaimError;
                    // Every operation not already MsiInstalled gets the same localized message. An
                    // uninstall failure passes an empty message, so those entries get an empty
                    // string.
                    product.OperationErrorMessage = LocalizeErrorMessage(errorMessage);
                }
            }

            // Resetting the handshake flags lets a later batch send its first request.
            _IsInstallInProgress = false;
            _IsInstallCompleted = false;
            _IsInstallSuccess = false;
        }

        /// <summary>
        /// Records the outcome of the head operation, adds the per-operation progress share, and
        /// removes it from the install queue. A success that carried a message, such as a 3010 or
        /// data migration notice from SetStatus, is stored as MsiInstallError with that message
        /// localized.
        /// </summary>
        private static void UpdateBatchQueueOnInstallSuccess(UpdateWcfServiceRuntimeInfo runtimeInfo)
        {
            if (string.IsNullOrEmpty(_errorMessage))
            {
                // Update the intallation state of the patch -- > success in operationResult

                runtimeInfo.CurrentBatchInfo.UpdateOperations[runtimeInfo.CurrentBatchInfo.UpdateOperations.Count - _installBatchList.Count].OperationResult = ProductUpdateOperationResultEnum.MsiInstalled;
            }
            else
            {
                runtimeInfo.CurrentBatchInfo.UpdateOperations[runtimeInfo.CurrentBatchInfo.UpdateOperations.Count - _installBatchList.Count].OperationResult = ProductUpdateOperationResultEnum.MsiInstallError;
                runtimeInfo.CurrentBatchInfo.UpdateOperations[runtimeInfo.CurrentBatchInfo.UpdateOperations.Count - _installBatchList.Count].OperationErrorMessage = LocalizeErrorMessage(_errorMessage);
            }

            // For example, after the third of 4 operations progress is 10 + 3 × 22 = 76.
            runtimeInfo.CurrentBatchProgress += _progressIncrement;
            _installBatchList.Remove(_installBatchList[0]);
            // Success is set only when the queue runs out. A MsiInstallError on an earlier
            // operation does not change this status.
            if (_installBatchList.Count == 0)
            {
                runtimeInfo.Status = UpdateWcfServiceStatusEnum.Success;
            }

            _IsInstallInProgress = false;
            _IsInstallCompleted = false;
            _IsInstallSuccess = false;

        }

        /// <summary>
        /// Starts the transfer for one operation into its local cache folder. When
        /// PrepareMissingSourceList found missing setup or patch files, those files are queued
        /// together with the folder; otherwise only the folder is queued.
        /// </summary>
        private void StartFileStreamDownload(ProductUpdateOperationInfo patchinfo, string productName)
        {
            // Marking the operation first is what StartDownloadOperation later checks to decide
            // between finishing and starting an entry.
            patchinfo.OperationResult = ProductUpdateOperationResultEnum.DownloadInProgress;

            string localFolderPath = GetLocalFolderPath(patchinfo, productName, patchinfo.PatchGuid);
            // for future, to get the setup file instead of folder, may be can get multiple list as well.
            if (downloadFileList.Count > 0)
            {
                Dictionary<string, string> folderList = new Dictionary<string, string>() { { localFolderPath, patchinfo.PatchFolderUri } };
                _fileStreamingClient.QueueFileAndFolderDownload(downloadFileList, folderList, true);
                downloadFileList.Clear();
            }
            else
            {
                // Patch folder download alone, into the same folder GetLocalFolderPath creates.
                _fileStreamingClient.QueueFolderDownload(localFolderPath, patchinfo.PatchFolderUri, true);
            }
        }

        #endregion

        #region Public Methods


        /// <summary>
        /// Gets the serverInstall source folder.
        /// </summary>
        /// <param name="patchinfo">The patchinfo.</param>
        /// <param name="productName">Name of the product.</param>
        /// <returns></returns>
        public static string GetLocalFolderPath(ProductUpdateOperationInfo patchinfo, string productName, Guid packageId)
        {
            try
            {
                // The result is the install cache root joined with the directory part of
                // PatchFolderUri. This first value is replaced below, so productName does not
                // reach the returned path.
                string updateSourceCache = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\ELDETEC\" + IUManagerFields.InstallCacheFolder + @"\InstallCache\" + productName + @"\Patches";
                //the productName will be IIC or TC so for patch need to replace with IIC\\PATCHES
                string uriPath = Path.GetDirectoryName(patchinfo.PatchFolderUri);
                // When LatestProductVersion is set, its text in the path is replaced by
                // UpdatedVersion. For example, "P\1.2.0\Patches" with latest 1.2.0 and updated
                // 1.3.0 becomes "P\1.3.0\Patches".
                if (patchinfo.LatestProductVersion != null)
                {
                    uriPath = uriPath.Replace(patchinfo.LatestProductVersion.ToString(), patchinfo.UpdatedVersion.ToString());
                }
                // Path.Combine returns uriPath alone if it is rooted, so a rooted folder URI
                // bypasses the cache root.
                updateSourceCache = Path.Combine(_installCacheLocation, uriPath);
                if (!Directory.Exists(updateSourceCache))
                {
                    Directory.CreateDirectory(updateSourceCache);
                }
                return updateSourceCache;
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("ClientUpdateManager.GetLocalFolderPath", ex);
                // The error is logged and rethrown, so callers such as StartInstallOperation and
                // StartFileStreamDownload see the failure.
                throw;
            }
        }

        /// <summary>
        /// Gets the install folder patch.
        /// </summary>
        /// <param name="productGuid">product GUID.</param>
        /// <param name="patchGuid">The patch unique identifier.</param>
        /// <returns></returns>
        public static string GetPatchInstallFolderPath(string productGuid, string patchGuid)
        {
            // Returns the source path of the installed patch with the given code for the given
            // product, or an empty string when none matches or the query fails.
            string patchLocalPackage = string.Empty;
            try
            {
                // Product codes are compared case-insensitively against every patch Windows
                // Installer knows of.
                IEnumerable<PatchInstallation> patchList = from prod in PatchInstallation.AllPatches where productGuid.Equals(prod.ProductCode, StringComparison.OrdinalIgnoreCase) select prod;
                if (patchList != null)
                {
                    if (patchList.Count() > 0)
                    {
                        foreach (PatchInstallation patch in patchList)
                        {
                            if (patch.PatchCode.Equals(patchGuid, StringComparison.OrdinalIgnoreCase))
                            {
                                // If several entries match, the last one wins. The source list
                                // keys must exist for the combine to succeed.
                                patchLocalPackage = Path.Combine(patch.SourceList["LastUsedSource"], patch.SourceList["PackageName"]);
                                if (!string.IsNullOrEmpty(patchLocalPackage))
                                {
                                    LogHelper.LogHelperInstance.WriteAuditLog("ClientUpdateManager.GetPatchInstallFolderPath", string.Format("Uninstall Patch folder is {0}", patchLocalPackage));
                                }
                            }
                        }
                    }
                    else
                    {
                        LogHelper.LogHelperInstance.WriteErrorLog("ClientUpdateManager.GetPatchInstallFolderPath", "Could not find the installed patch info");
                    }
                }
                else
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("ClientUpdateManager.GetPatchInstallFolderPath", "Could not find the installed patch info");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("ClientUpdateManager.GetPatchInstallFolderPath", ex);
            }
            return patchLocalPackage;
        }


        // Start a batch of updates in queue
        public bool QueueUpdateOperationBatch(List<ProductUpdateOperationBatchInfo> operationBatchList)
        {
            // Returns false and logs the error when the list cannot be queued, for example when it
            // is empty and the first batch cannot be read.
            bool _result = false;
            try
            {
                lock (_lockObj)
                {
                    UpdateWcfServiceRuntimeInfo runtimeInfo = new UpdateWcfServiceRuntimeInfo();
                    _localProgressValues = 0;
                    runtimeInfo.PendingBatchInfoList = operationBatchList;
                    runtimeInfo.CompletedBatchInfoList = new List<ProductUpdateOperationBatchInfo>();
                    // The caller's list becomes the pending list itself. Its first batch is both
                    // the current batch and the download batch, which starts the download phase on
                    // the next tick.
                    _selectedBatch = runtimeInfo.CurrentBatchInfo = operationBatchList[0];
                    _downloadingBatchList = _selectedBatch.UpdateOperations;
                    runtimeInfo.Status = UpdateWcfServiceStatusEnum.Ready;
                    UpdateStateServer.Write(runtimeInfo);
                    // Starting the loop and clearing any cancel request happen under the same lock
                    // as CancelAllOperations.
                    _startTimer = true;
                    _autoupdate = true;
                    _cancelAllRequested = false;
                    _result = true;
                }
            }
            catch (Exception ex)
            {
                // _localProgressValues has already been reset when this is reached.
                LogHelper.LogHelperInstance.WriteErrorLog("ClientUpdateManager.QueueUpdateOperationBatch", ex);
                _result = false;
            }

            return _result;
        }

        // cancel all ongoning operation
        public void CancelAllOperations()
        {
            // Stops the loop, drops the download and install queues, and then settles the stored
            // state. During install, finished operations keep their result and the rest become
            // claim errors. During calculation or download, every operation of every pending batch
            // becomes a claim error with the IU_UI_PatchErrorMessage1 text.
            lock (_lockObj)
            {
                _startTimer = false;
                _IsInstallInProgress = false;
                _IsInstallCompleted = false;
                _IsInstallSuccess = false;

                // Cancels the active transfer before the queues are cleared, so no finished
                // download can advance the queue.
                _fileStreamingClient.Cancel();
                if (_selectedBatch != null && _downloadingBatchList != null && _downloadingBatchList.Count() > 0)
                {
                    // clear the rest of operaitons of the file streamer client.
                    _downloadingBatchList.Clear();
                }

                if (_selectedInstallBatch != null)
                {
                    if (_installBatchList != null && _installBatchList.Count > 0)
                    {
                        _installBatchList.Clear();
                    }

                    _selectedInstallBatch = null;
                }

                // Read and reset by the next timer tick, which returns early while it is set.
                _cancelAllRequested = true;

                UpdateWcfServiceRuntimeInfo runtimeInfo = GetRuntimeInfo();

                // The stored status, not the local fields, decides which cleanup applies.
                if (runtimeInfo.Status == UpdateWcfServiceStatusEnum.Installing)
                {
                    // remove rest of the batches
                    if (runtimeInfo.PendingBatchInfoList.Count > 1)
                    {
                        // Batches after the current one are marked ClaimError and recorded in
                        // history, but they are not removed from the pending list in this branch.
                        for (int index = 1; index < runtimeInfo.PendingBatchInfoList.Count; index++)
                        {
                            foreach (ProductUpdateOperationInfo patch in runtimeInfo.PendingBatchInfoList[index].UpdateOperations)
                            {
                                patch.OperationResult = ProductUpdateOperationResultEnum.ClaimError; // set the ClaimError state : Generally it will be overwritten during its turn
                            }
                            runtimeInfo.CompletedBatchInfoList.Add(runtimeInfo.PendingBatchInfoList[index]);
                            if (AutoUpdateSingleton.IsAutoUpdate)
                            {
                                ViewPastUpdatesController.WriteIntoUpdateStatusFile(runtimeInfo.PendingBatchInfoList[index], "AutoUpdate", (IUProductInstallType)Enum.Parse(typeof(IUProductInstallType), _IUClientType));
                            }
                            else
                            {
                                ViewPastUpdatesController.WriteIntoUpdateStatusFile(runtimeInfo.PendingBatchInfoList[index], "User", (IUProductInstallType)Enum.Parse(typeof(IUProductInstallType), _IUClientType));
                            }
                        }
                    }

                    // The batch starts as Success and is lowered to Error by the first operation
                    // that is neither installed nor already at its target version.
                    runtimeInfo.Status = UpdateWcfServiceStatusEnum.Success; // always reach success - sicne we will have the builds that doenst need to install

                    foreach (ProductUpdateOperationInfo patchInfo in runtimeInfo.CurrentBatchInfo.UpdateOperations) // mark all the operations 
                    {
                        // Starting from Success, any operation that never reached MsiInstalled
                        // switches the status to Error. The exception is a ClaimNotStarted
                        // operation whose UpdatedVersion equals the product's current version,
                        // which is counted as installed.
                        if (patchInfo.OperationResult != ProductUpdateOperationResultEnum.MsiInstalled)
                        {
                            // A not-started operation whose UpdatedVersion equals the product's
                            // installed version counts as installed, because the product already
                            // has that version.
                            if (patchInfo.OperationResult == ProductUpdateOperationResultEnum.ClaimNotStarted)
                            {
                                // if the patch is installed then it matches the status 
                                if (patchInfo.UpdatedVersion == patchInfo.TargetProductCode.GetVersionFromProductInfo("VersionString"))
                                {
                                    patchInfo.OperationResult = ProductUpdateOperationResultEnum.MsiInstalled;
                                }
                                else
                                {
                                    patchInfo.OperationResult = ProductUpdateOperationResultEnum.ClaimError;
                                    runtimeInfo.Status = UpdateWcfServiceStatusEnum.Error;
                                }
                            }
                            else
                            {
                                patchInfo.OperationResult = ProductUpdateOperationResultEnum.ClaimError;
                                runtimeInfo.Status = UpdateWcfServiceStatusEnum.Error;
                            }
                        }
                    }

                    if (AutoUpdateSingleton.IsAutoUpdate)
                    {
                        ViewPastUpdatesController.WriteIntoUpdateStatusFile(runtimeInfo.CurrentBatchInfo, "AutoUpdate", (IUProductInstallType)Enum.Parse(typeof(IUProductInstallType), _IUClientType));
                    }
                    else
                    {
                        ViewPastUpdatesController.WriteIntoUpdateStatusFile(runtimeInfo.CurrentBatchInfo, "User", (IUProductInstallType)Enum.Parse(typeof(IUProductInstallType), _IUClientType));
                    }

                    runtimeInfo.CompletedBatchInfoList.Add(runtimeInfo.CurrentBatchInfo);
                }
                else //Case when Cancel all is called during calculation and downloading.
                {
                    // With no pending batch there is nothing to mark, and only the state write
                    // below happens.
                    if (runtimeInfo.PendingBatchInfoList.Count > 0)
                    {
                        IULocalizationService localizationService = new IULocalizationService();
                        runtimeInfo.Status = UpdateWcfServiceStatusEnum.Error;
                        foreach (ProductUpdateOperationInfo patchInfo in runtimeInfo.CurrentBatchInfo.UpdateOperations) // mark all the operations 
                        {
                            patchInfo.OperationResult = ProductUpdateOperationResultEnum.ClaimError;
                            // This is the text LocalizeErrorMessage maps back to itself.
                            patchInfo.OperationErrorMessage = localizationService.GetString("IU_UI_PatchErrorMessage1");
                        }

                        //Adding entries into ViewPastUpdates file, for Cancellation cases
                        runtimeInfo.CompletedBatchInfoList.Add(runtimeInfo.CurrentBatchInfo);
                        if (AutoUpdateSingleton.IsAutoUpdate)
                        {
                            ViewPastUpdatesController.WriteIntoUpdateStatusFile(runtimeInfo.CurrentBatchInfo, "AutoUpdate", (IUProductInstallType)Enum.Parse(typeof(IUProductInstallType), _IUClientType));
                        }
                        else
                        {
                            ViewPastUpdatesController.WriteIntoUpdateStatusFile(runtimeInfo.CurrentBatchInfo, "User", (IUProductInstallType)Enum.Parse(typeof(IUProductInstallType), _IUClientType));
                        }
                        if (runtimeInfo.PendingBatchInfoList.Count > 1)
                        {
                            // remove the rest of the installations
                            for (int index = 1; index < runtimeInfo.PendingBatchInfoList.Count; index++)
                            {
                                foreach (ProductUpdateOperationInfo patch in runtimeInfo.PendingBatchInfoList[index].UpdateOperations)
                                {
                                    patch.OperationResult = ProductUpdateOperationResultEnum.ClaimError; // set the ClaimError state : Generally it will be overwritten during its turn
                                    patch.OperationErrorMessage = localizationService.GetString("IU_UI_PatchErrorMessage1");
                                }
                                runtimeInfo.CompletedBatchInfoList.Add(runtimeInfo.PendingBatchInfoList[index]);


                                //Adding entries into ViewPastUpdates file, for Cancellation cases
                                if (AutoUpdateSingleton.IsAutoUpdate)
                                {
                                    ViewPastUpdatesController.WriteIntoUpdateStatusFile(runtimeInfo.PendingBatchInfoList[index], "AutoUpdate", (IUProductInstallType)Enum.Parse(typeof(IUProductInstallType), _IUClientType));
                                }
                                else
                                {
                                    ViewPastUpdatesController.WriteIntoUpdateStatusFile(runtimeInfo.PendingBatchInfoList[index], "User", (IUProductInstallType)Enum.Parse(typeof(IUProductInstallType), _IUClientType));
                                }
                            }
                            // The pending list is cleared only when more than one batch was
                            // pending. A single pending batch stays in the list after being
                            // marked.
                            runtimeInfo.PendingBatchInfoList.Clear();
                        }
                    }
                }
                UpdateStateServer.Write(runtimeInfo);
            }
        }

        /// <summary>
        /// Returns whatever UpdateStateServer holds, which can be null before anything was written.
        /// </summary>
        public UpdateWcfServiceRuntimeInfo GetRuntimeInfo()
        {
            UpdateWcfServiceRuntimeInfo runtimeInfo;
            UpdateStateServer.Read(out runtimeInfo);
            return runtimeInfo;
        }


        /// <summary>
        /// Builds one update batch per installed product that has applicable server patches. The
        /// result is keyed by product key. It returns null when the input is null or empty, when no
        /// product is installed, when the server returns no patch lists, or when any step throws.
        /// </summary>
        public Dictionary<IUProductKeyEnum, ProductUpdateOperationBatchInfo> CalculateUpdateOperationBatches(List<ProductInfo> productInfoList)
        {
            // this batch will have multiple set of patches with additional download size calculation
            Dictionary<IUProductKeyEnum, ProductUpdateOperationBatchInfo> productUpdateOperationBatchInfoList = null;

            try
            {
                if (productInfoList != null && productInfoList.Count > 0)
                {
                    List<ProductInfo> installedProductList = new List<ProductInfo>();
                    List<Guid> installedProductIdList = new List<Guid>();
                    _installedProductsInfoList = new Dictionary<string, string>();

                        foreach (ProductInfo productInfo in productInfoList)
                    {
                        // Only installed products take part. Their code and short name are also
                        // recorded for InstallSourceManager.
                        if (productInfo.ProductCode.IsProductInstalled())
                        {
                            installedProductList.Add(productInfo);
                            installedProductIdList.Add(productInfo.ProductCode);

                            string installedProductCode = productInfo.ProductCode.ToString("B").ToUpper();
                            string installedProductName = productInfo.ShortName;

                            // A pair is skipped if either its code or its name is already
                            // recorded, so two codes sharing a short name keep only the first.
                            if (!_installedProductsInfoList.Keys.Contains(installedProductCode) && !_installedProductsInfoList.Values.Contains(installedProductName))
                                _installedProductsInfoList.Add(installedProductCode, installedProductName);
                        }
                    }

                    if (installedProductIdList != null && installedProductIdList.Count > 0)
                    {
                        Dictionary<Guid, List<ProductPatchInfo>> serverProductsPatchList = null;
                        bool needRetry = false;
                        // GetPatchList throws RetryRequiredException after the user supplies proxy
                        // credentials, and the request is repeated until it succeeds or fails with
                        // any other exception.
                        do
                        {
                            try
                            {
                                serverProductsPatchList = GetPatchList(installedProductIdList);
                                needRetry = false;
                            }
                            catch (RetryRequiredException)
                            {
                                needRetry = true;
                            }
                        } while (needRetry);

                        // The null dictionary passed in is returned as-is when the server has no
                        // patches.
                        productUpdateOperationBatchInfoList = GetApplicableProductUpdateOperationBatchInfo(productUpdateOperationBatchInfoList, installedProductList, serverProductsPatchList);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("ClientUpdateManager.CalculateUpdateOperationBatches", ex.ToString());
            }

            return productUpdateOperationBatchInfoList;
        }


        /// <summary>
        /// Products already at their catalogued version, Invalid or Operator keys, and products the
        /// server has no entry for get no batch. A product that passes but has no applicable patch
        /// still gets a batch, flagged IsMismatch, with UpdateOperations left unset.
        /// </summary>
        private Dictionary<IUProductKeyEnum, ProductUpdateOperationBatchInfo> GetApplicableProductUpdateOperationBatchInfo(Dictionary<IUProductKeyEnum, ProductUpdateOperationBatchInfo> productUpdateOperationBatchInfoList, List<ProductInfo> installProductList, Dictionary<Guid, List<ProductPatchInfo>> serverProductsPatchList)
        {
            if (serverProductsPatchList != null && serverProductsPatchList.Count > 0)
            {
                productUpdateOperationBatchInfoList = new Dictionary<IUProductKeyEnum, ProductUpdateOperationBatchInfo>();
                foreach (ProductInfo product in installProductList)
                {
                    Guid installedProdGuid = product.ProductCode;
                    Version installedVersion = installedProdGuid.GetVersionFromProductInfo("VersionString");
                    // The installed version is read from Windows Installer through the product
                    // code and compared with the version in the product list.
                    if (installedVersion != product.ProductVersion && product.ProductKey != IUProductKeyEnum.Invalid && product.ProductKey != IUProductKeyEnum.Operator && serverProductsPatchList.ContainsKey(installedProdGuid))
                    {
                        List<ProductPatchInfo> serverPatchList = serverProductsPatchList[installedProdGuid];

                        ProductUpdateOperationBatchInfo batchInfo = new ProductUpdateOperationBatchInfo();
                        // copy the product info in different way
                        batchInfo.ProductToken = product.ProductToken;
                        batchInfo.ProductKey = product.ProductKey;
                        batchInfo.Title = product.Title;
                        batchInfo.ShortName = product.ShortName;
                        batchInfo.ProductTier = product.ProductTier;
                        batchInfo.PreviousProductCodes = product.PreviousProductCodes;
                        batchInfo.ProductCode = product.ProductCode;
                        batchInfo.ProductVersion = product.ProductVersion;
                        batchInfo.ReleaseGroup = product.ReleaseGroup;
                        batchInfo.ReleaseNoteUrl = product.ReleaseNoteUrl;
                        batchInfo.ServerState = product.ServerState;
                        batchInfo.ProductComponentList = product.ProductComponentList;
                        batchInfo.PackageCode = product.PackageCode;
                        batchInfo.ProductCategory = product.ProductCategory;
                        batchInfo.IsDependsOnProduct = product.IsDependsOnProduct;
                        batchInfo.ProductsItDependsOnList = product.ProductsItDependsOnList;

                        if (serverPatchList != null)
                        {
                            if (serverPatchList.Count > 0)
                            {
                                List<ProductPatchInfo> applicableServerPatchList = new List<ProductPatchInfo>();

                                for (int index = 0; index < serverPatchList.Count; index++)
                                {
                                    // The patch whose target is the installed version starts the
                                    // chain, and it and every later patch are taken in server
                                    // order. For example, targets 1.0, 1.1 and 1.2 with 1.1
                                    // installed take the last two, with PatchSequence set to 1 and
                                    // 2 on the server's own objects.
                                    if (serverPatchList[index].TargetVersion == installedVersion)
                                    {
                                        for (int subIndex = index; subIndex < serverPatchList.Count; subIndex++)
                                        {
                                            applicableServerPatchList.Add(serverPatchList[subIndex]);
                                            applicableServerPatchList[subIndex - index].PatchSequence = subIndex - index + 1;

                                        }
                                    }
                                }

                                if (applicableServerPatchList.Count > 0)
                                {
                                    batchInfo.UpdateOperations = new List<ProductUpdateOperationInfo>();
                                    foreach (ProductPatchInfo productPatchInfo in applicableServerPatchList)
                                    {
                                        // Only patches that would raise the installed version
                                        // become operations. Any other patch flags the batch as a
                                        // mismatch but is not added.
                                        if (productPatchInfo.UpdatedVersion > product.ProductCode.GetVersionFromProductInfo("VersionString"))
                                        {
                                            ProductUpdateOperationInfo updateInfo = GetProductUpdateOperationInfoFromServer(productPatchInfo);

                                            batchInfo.UpdateOperations.Add(updateInfo);
                                        }
                                        else//This else block is for the mismatch at time of Version Comparison
                                        {
                                            // The flag is set when at least one patch in the chain
                                            // does not raise the version, even if other patches
                                            // were added.
                                            batchInfo.IsMismatch = true;
                                        }
                                    }

                                    //Configure LatestProductVersion
                                    Version latestVersion = batchInfo.UpdateOperations.Count > 0 ? batchInfo.UpdateOperations[batchInfo.UpdateOperations.Count - 1].UpdatedVersion : null;
                                    // Every operation gets the UpdatedVersion of the last
                                    // operation as LatestVersion, or null when none was added.
                                    for (int count = 0; count < batchInfo.UpdateOperations.Count; count++)
                                    {
                                        batchInfo.UpdateOperations[count].LatestVersion = latestVersion;
                                    }
                                }
                                else//This else block is for the mismatch if there aren't any applicable updates(when it enters into the Else block) and hence it sets the flag
                                {
                                    // Reached when no patch targets the installed version.
                                    batchInfo.IsMismatch = true;
                                }
                            }
                            else//This else block is for the mismatch if there aren't any updates (when it enters into the Else block) and hence it sets the flag
                            {
                                batchInfo.IsMismatch = true;
                            }
                        }
                        else//This else block is for the mismatch if there aren't any updates (when it enters into the Else block) and hence it sets the flag
                        {
                            batchInfo.IsMismatch = true;
                        }

                        // Dictionary.Add throws on a second product with the same key, and the
                        // caller's catch then turns the whole result into null.
                        productUpdateOperationBatchInfoList.Add(batchInfo.ProductKey, batchInfo);
                    }
                }
            }
            return productUpdateOperationBatchInfoList;
        }

        /// <summary>
        /// Copies the server patch fields into a new install operation. PatchSequence carries the
        /// value renumbered by GetApplicableProductUpdateOperationBatchInfo.
        /// </summary>
        public ProductUpdateOperationInfo GetProductUpdateOperationInfoFromServer(ProductPatchInfo productPatchInfo)
        {
            ProductUpdateOperationInfo productUpdateOperationInfo = new ProductUpdateOperationInfo();
            productUpdateOperationInfo.PatchSequence = productPatchInfo.PatchSequence;
            productUpdateOperationInfo.PatchGuid = productPatchInfo.PatchGuid;
            productUpdateOperationInfo.TargetProductCode = productPatchInfo.TargetProductCode;
            productUpdateOperationInfo.TargetVersion = productPatchInfo.TargetVersion;
            productUpdateOperationInfo.UpdatedVersion = productPatchInfo.UpdatedVersion;
            productUpdateOperationInfo.ReleaseGroup = productPatchInfo.ReleaseGroup;
            productUpdateOperationInfo.PatchFolderUri = productPatchInfo.PatchFolderUri;
            productUpdateOperationInfo.PatchFileName = productPatchInfo.PatchFileName;
            productUpdateOperationInfo.SizeKB = productPatchInfo.SizeKB;
            productUpdateOperationInfo.RequiredPatch = productPatchInfo.RequiredPatch;
            // Operations built here are always installs and start as not-last. The install loop
            // sets IsLastPatch later.
            productUpdateOperationInfo.IsLastPatch = false;
            productUpdateOperationInfo.UpdateOperationType = ProductUpdateOperationTypeEnum.Install;

            return productUpdateOperationInfo;
        }

        /// <summary>
        /// Communication failures are logged. When the proxy credential prompt succeeds, a
        /// RetryRequiredException tells the caller to try again; otherwise the original exception
        /// is rethrown. Every other exception is logged and rethrown.
        /// </summary>
        public Dictionary<Guid, List<ProductPatchInfo>> GetPatchList(List<Guid> installedProductIds)
        {
            try
            {
                return CoreLocalSingleton.Instance.GetPatchList(installedProductIds);
            }
            catch (CommunicationException ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("ClientUpdateManager.GetPatchList-CommunicationException", ex.ToString());
                if (ProxyCredentialsPrompt.TryProxyAuthentication(ex))
                {
                    throw new RetryRequiredException("Proxy authentication required", ex);
                }
                else
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("ClientUpdateManager.GetPatchList", ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Gets the patch list of IU Components
        /// </summary>
        /// <param name="installedProductIds">list of installed Components</param>
        /// <returns>Patch list of IU Components</returns>
        public Dictionary<IUComponentType, List<ProductPatchInfo>> GetIUPatchList(List<IUComponentType> installedProductIds)
        {
            try
            {
                // A new service client is created per call and closed after a successful reply.
                // The same proxy-retry rules as GetPatchList apply.
                ClientCoreServiceProxy.ClientCoreServiceClient updateServiceWCFClient = new ClientCoreServiceProxy.ClientCoreServiceClient();

                Dictionary<IUComponentType, List<ProductPatchInfo>> iuPatchList = updateServiceWCFClient.GetIUComponentPatchList(installedProductIds);

                updateServiceWCFClient.Close();

                return iuPatchList;
            }
            catch (CommunicationException ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("ClientUpdateManager.GetIUPatchList-CommunicationException", ex.ToString());
                if (ProxyCredentialsPrompt.TryProxyAuthentication(ex))
                {
                    throw new RetryRequiredException("Proxy authentication required", ex);
                }
                else
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("ClientUpdateManager.GetIUPatchList", ex.ToString());
                throw;
            }

        }

        /// <summary>
        /// Asks the client core service for the installed database release name, with the same
        /// logging and proxy-retry handling as GetPatchList.
        /// </summary>
        public string GetInstalledDatabaseReleaseName()
        {
            try
            {
                ClientCoreServiceProxy.ClientCoreServiceClient client = new ClientCoreServiceProxy.ClientCoreServiceClient();
                string releaseName = client.GetInstalledDatabaseReleaseName();
                client.Close();

                return releaseName;
            }
            catch (CommunicationException ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("ClientUpdateManager.GetInstalledDatabaseReleaseName-CommunicationException", ex.ToString());
                if (ProxyCredentialsPrompt.TryProxyAuthentication(ex))
                {
                    throw new RetryRequiredException("Proxy authentication required", ex);
                }
                else
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("ClientUpdateManager.GetInstalledDatabaseReleaseName", ex.ToString());
                throw;
            }

        }

        /// <summary>
        /// Entry point for install results. It maps the message text to the success flag and stored
        /// error message, then marks the install as completed so the next tick can handle it. The
        /// checks run in order, so a message matching two of them follows the first.
        /// </summary>
        public static void SetStatus(string message)
        {
            LogHelper.LogHelperInstance.WriteAuditLog("ClientUpdateManager.SetStatus -Message", message);
            // Only the exact text "InstallSuccess" clears the error message. A null message passes
            // this check and then throws at ToLower, before any flag changes.
            if (message == "InstallSuccess")
            {
                _IsInstallSuccess = true;
                _errorMessage = string.Empty;
            }
            else if (message.ToLower().Contains("data migration utility"))
            {
                // Treated as a success, but the message is kept, so the operation is recorded as
                // MsiInstallError with the message localized.
                _IsInstallSuccess = true;
                _errorMessage = message;
            }
            else if (message.ToLower().Contains("melrilix.pfx.datamigration.update.exe"))
            {
                LogHelper.LogHelperInstance.WriteAuditLog("ClientUpdateManager.SetStatus -Message in dm", message);
                // Also clears _IsDMDBInstallSuccess, which stays false because nothing in this
                // class sets it back.
                _IsDMDBInstallSuccess = false;
                _IsInstallSuccess = false;
                _errorMessage = message;
            }
            else if (message.ToLower().Contains("3010"))
            {
                // A message containing 3010 is treated as a success that needs a restart. When the
                // message has the InstallError form, LocalizeErrorMessage turns it into the
                // reboot-required text.
                _IsInstallSuccess = true;
                _errorMessage = message;
            }
            else
            {
                _IsInstallSuccess = false;
                _errorMessage = message;
            }

            // Set on every path, so StartInstallOperation will act on the result on its next poll.
            _IsInstallCompleted = true;
        }

        /// <summary>
        /// Status-object counterpart of SetStatus. Completed means success, Error means failure,
        /// and any other status only marks the install as completed while leaving the success flag
        /// as it was.
        /// </summary>
        private static void UpdatePatchStatus(PatchInstallationRuntimeInfo runtimeInfo)
        {
            if (runtimeInfo.PatchInstallStatus == PatchInstallStatusEnum.Completed)
            {
                _IsInstallSuccess = true;
                _errorMessage = string.Empty;
            }
            else if (runtimeInfo.PatchInstallStatus == PatchInstallStatusEnum.Error)
            {
                _IsInstallSuccess = false;
                // An empty error text keeps the previous _errorMessage instead of clearing it.
                if (!string.IsNullOrEmpty(runtimeInfo.PatchInstallErrorMessage))
                {
                    _errorMessage = runtimeInfo.PatchInstallErrorMessage;
                }
            }

            // As with SetStatus, this completion flag is what StartInstallOperation waits for.
            _IsInstallCompleted = true;
        }

        #endregion
    }

}
