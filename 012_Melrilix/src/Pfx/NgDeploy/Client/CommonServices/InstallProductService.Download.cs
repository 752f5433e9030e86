/*
 * Collects the install packages that must be copied or downloaded before an uninstall, runs a
 * queue of product downloads, checks disk space and folder write rights, removes products through
 * a single setup run, and calls account services. PrepareMissingSourceList fills the shared
 * copyFileList and downloadFileList fields, and Uninstall reads copyFileList after that call.
 * StartDownload, ResumeDownload and QueueDownload share _timer, _selectedrecord, _sequenceNo and
 * _restartTimer. The first queued product starts at once and creates the DispatcherTimer, while
 * later products are marked Queued with rising DownloadOrder values. StopDownload and
 * ResumeDownload stop that timer and cancel the FileStreamClient transfer before switching
 * products.
 */
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Melrilix.Pfx.NGDeploy.Client.Resources;
using Melrilix.Pfx.NGDeploy.Client.Resources.Converters;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming;
using Melrilix.Pfx.NGDeploy.Shared.Helper.Msi;
using Melrilix.Pfx.NGDeploy.Shared.HotfixInterface;
using MELRILIX.CommonUIFramework.Controls;
using Infrastructure.Interfaces;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Security.AccessControl;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.Helper;
using System.Security.Principal;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using static Melrilix.Pfx.NgDeploy.Client.CommonServices.Helper.OSComponentHelper;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    /// <summary>
    /// Installs a selected product based on product code
    /// </summary>
    public partial class InstallProductService : IInstallProductService
    {
        /// <summary>
        /// Guards the retry in PrepareMissingSourceList's catch block so that a failure triggers at
        /// most one nested retry. While the retry runs, this is true, so a second failure is only
        /// logged and the method returns with both lists null.
        /// </summary>
        private bool _missingSourceRetryActive;

        /// <summary>
        /// Rebuilds copyFileList (local package path to install-cache path) and downloadFileList
        /// (local target path to remote URI) from the install-source metadata read through the WCF
        /// service. Each product and each of its components is matched to metadata where
        /// ProductName equals ShortName. Both dictionaries are replaced on every call, so entries
        /// from an earlier call are dropped.
        /// </summary>
        private void PrepareMissingSourceList(List<SystemProductInfo> systemProductInfoList)
        {
            UpdateWcfServiceProxy.UpdateWcfServiceClient updateServiceClient = new UpdateWcfServiceProxy.UpdateWcfServiceClient();
            // This call is outside the try block, so an exception here reaches the caller without
            // the regenerate-and-retry path.
            InstallSourceMetaData installSourceInfo = updateServiceClient.ReadInstallSource();

            copyFileList = new Dictionary<string, string>();
            downloadFileList = new Dictionary<string, string>();


            try
            {
                if (systemProductInfoList != null && systemProductInfoList.Count > 0)
                {
                    foreach (var systemProductInfo in systemProductInfoList)
                    {
                        if (installSourceInfo != null)
                        {
                            if (installSourceInfo.ProductMetaDataList != null)
                            {

                                // Find returns the first entry with a matching name, or null. When
                                // no entry matches, the product's own packages are skipped, but
                                // its components are still processed below.
                                ProductMetaData productSourceInfo = installSourceInfo.ProductMetaDataList.Find(p => p.ProductName == systemProductInfo.ShortName);

                                if (productSourceInfo != null)
                                {
                                    PrepareMissingInstallSourceList(copyFileList, downloadFileList, productSourceInfo, systemProductInfo);

                                    if (productSourceInfo.PatchMetaDataList != null && productSourceInfo.PatchMetaDataList.Count > 0)
                                    {
                                        foreach (PatchMetaData patch in productSourceInfo.PatchMetaDataList)
                                        {
                                            PrepareMissingPatchSourceList(copyFileList, downloadFileList, patch);
                                        }
                                    }
                                }

                                // The components are visited even when the product itself had no
                                // metadata. The parent systemProductInfo is passed for each
                                // component, so variable-list files are looked up in the parent's
                                // SetupFolderUri. A null ProductComponentList makes the foreach
                                // throw, which sends control to the catch below.
                                foreach (ProductInfo component in systemProductInfo.ProductComponentList)
                                {
                                    ProductMetaData componentSourceInfo = installSourceInfo.ProductMetaDataList.Find(p => p.ProductName == component.ShortName);
                                    if (componentSourceInfo != null)
                                    {
                                        PrepareMissingInstallSourceList(copyFileList, downloadFileList, componentSourceInfo, systemProductInfo);

                                        if (componentSourceInfo.PatchMetaDataList != null && componentSourceInfo.PatchMetaDataList.Count > 0)
                                        {
                                            foreach (PatchMetaData componentPatch in componentSourceInfo.PatchMetaDataList)
                                            {
                                                PrepareMissingPatchSourceList(copyFileList, downloadFileList, componentPatch);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Logged once per product in the list, because the null check sits
                            // inside the loop.
                            LogHelper.LogHelperInstance.WriteAuditLog("InstallProductService - PrepareMissingSourceList", "InstallSourceInfo is not available");
                        }


                    }
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("InstallProductService - PrepareMissingSourceList", ex.ToString());
                // Nulling both lists tells callers that preparation failed. Uninstall checks
                // copyFileList for null before using it.
                copyFileList = null;
                downloadFileList = null;
                if (!_missingSourceRetryActive)
                {
                    _missingSourceRetryActive = true;
                    try
                    {
                        // Regenerates the install source from _installedProductsInfoList and then
                        // rebuilds both lists once. The finally block clears the flag even if
                        // ReadInstallSource throws during the retry.
                        InstallSourceManager.CreateInstallSource(_installedProductsInfoList);
                        PrepareMissingSourceList(systemProductInfoList);
                    }
                    finally
                    {
                        _missingSourceRetryActive = false;
                    }
                }
            }

        }

        /// <summary>
        /// Adds the entries for one product's main package. An entry is added only when
        /// InstallSource is set, the InstallSource file is missing and LocalPackage is set. In that
        /// case an intact local package is copied, and otherwise the package is downloaded from
        /// SetUpUri. Additional sources and variable-list files are then added whenever
        /// InstallSource is non-empty, whether or not the main package was missing.
        /// </summary>
        private static void PrepareMissingInstallSourceList(Dictionary<string, string> copyFileList, Dictionary<string, string> downloadFileList, ProductMetaData productSourceInfo, SystemProductInfo systemProductInfo)
        {
            if (!string.IsNullOrEmpty(productSourceInfo.InstallSource))
            {

                if (!File.Exists(productSourceInfo.InstallSource) && !string.IsNullOrEmpty(productSourceInfo.LocalPackage))
                {
                    //if local package exist, check its size with original size, if it doesnt match, download it.

                    if (File.Exists(productSourceInfo.LocalPackage))
                    {
                        // Compares the sizes recorded in the metadata, not the length of the file
                        // on disk. Example: LocalPackageSize 1048576 against OriginalPackageSize
                        // 1048000 sends the package to the download list instead.
                        if (productSourceInfo.LocalPackageSize == productSourceInfo.OriginalPackageSize)
                        {
                            // Dictionary.Add throws on a duplicate key. This guard keeps the first
                            // mapping when a product and its component share a package.
                            if (!copyFileList.ContainsKey(productSourceInfo.LocalPackage))
                            {
                                copyFileList.Add(productSourceInfo.LocalPackage, productSourceInfo.InstallSource);
                            }
                        }
                        else
                        {
                            //Local Package size differs, download.
                            if (!downloadFileList.ContainsKey(productSourceInfo.InstallSource))
                            {
                                downloadFileList.Add(productSourceInfo.InstallSource, productSourceInfo.SetUpUri);
                            }

                        }
                    }
                    else
                    {
                        //Local Package not present, download.
                        if (!downloadFileList.ContainsKey(productSourceInfo.InstallSource))
                        {
                            downloadFileList.Add(productSourceInfo.InstallSource, productSourceInfo.SetUpUri);
                        }

                    }
                }
                if (productSourceInfo.AdditionalSourceList != null && productSourceInfo.AdditionalSourceList.Count > 0)
                {
                    // Additional sources are queued for download without checking whether their
                    // local files already exist.
                    foreach (var sourceMetaData in productSourceInfo.AdditionalSourceList)
                    {
                        if (!downloadFileList.ContainsKey(sourceMetaData.AdditionalSourceLocalPath))
                        {
                            downloadFileList.Add(sourceMetaData.AdditionalSourceLocalPath, sourceMetaData.AdditionalSourceUri);
                        }
                    }
                }

                //Downloading files for Production variable list renaming feature
                string localVariableParentDir = Path.GetDirectoryName(productSourceInfo.LocalVariableListPath);
                // SetupFolderUri comes from the SystemProductInfo argument, which is the parent
                // product when this method is called for a component.
                string productSetupFolderUri = systemProductInfo.SetupFolderUri;
                LogHelper.LogHelperInstance.WriteTraceLog("InstallProductService-PrepareMissingInstallSourceList", string.Format("Looking for variable list file in {0} folder", productSetupFolderUri));
                List<string> variablelistFileList = new List<string>();

                // A null result is treated like an empty listing, so the metadata fallback further
                // below is used.
                var fileStreamingObjectInfoList = FileStreamClient.Instance.ListFiles(productSetupFolderUri, true);
                if (fileStreamingObjectInfoList != null)
                {
                    foreach (FileStreamingObjectInfo fileStreamingObjectInfo in fileStreamingObjectInfoList)
                    {
                        var objectName = fileStreamingObjectInfo.ObjectName;
                        FileInfo fi = new FileInfo(objectName);
                        // The extension test is case-sensitive, while the name test lowercases the
                        // name. Example: "TaxVariableList.xml" matches, but "TaxVariableList.XML"
                        // does not.
                        if (fi.Extension == ".xml" && fi.Name.ToLower().Contains("variable"))
                            variablelistFileList.Add(objectName);
                    }
                }
                if (variablelistFileList.Count > 0)
                {
                    foreach (var varibalelistfile in variablelistFileList)
                    {
                        // Example: a parent directory "C:\Cache\Tax" and the object
                        // "TaxVariables.xml" give the target "C:\Cache\Tax\TaxVariables.xml". If
                        // LocalVariableListPath is null, GetDirectoryName returns null and
                        // Path.Combine throws, which ends in the caller's catch.
                        var sourceFilePath = Path.Combine(localVariableParentDir, varibalelistfile);
                        var downloadSourceUri = Path.Combine(productSetupFolderUri, varibalelistfile);
                        if (!downloadFileList.ContainsKey(sourceFilePath))
                        {
                            downloadFileList.Add(sourceFilePath, downloadSourceUri);
                        }
                    }
                }
                else
                {
                    // When no matching file is listed on the server, the single variable-list path
                    // pair stored in the metadata is used.
                    if (!downloadFileList.ContainsKey(productSourceInfo.LocalVariableListPath))
                    {
                        downloadFileList.Add(productSourceInfo.LocalVariableListPath, productSourceInfo.ServerVariableListPath);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same rule as the main package, except that no size check is made. Any
        /// existing local package is copied, and otherwise the patch is downloaded from PatchUri.
        /// Patches add no additional sources or variable lists.
        /// </summary>
        private static void PrepareMissingPatchSourceList(Dictionary<string, string> copyFileList, Dictionary<string, string> downloadFileList, PatchMetaData patchSourceInfo)
        {
            if (!string.IsNullOrEmpty(patchSourceInfo.InstallSource) && !File.Exists(patchSourceInfo.InstallSource) && !string.IsNullOrEmpty(patchSourceInfo.LocalPackage))
            {

                if (File.Exists(patchSourceInfo.LocalPackage))
                {
                    if (!copyFileList.ContainsKey(patchSourceInfo.LocalPackage))
                    {
                        copyFileList.Add(patchSourceInfo.LocalPackage, patchSourceInfo.InstallSource);
                    }
                }
                else
                {
                    if (!downloadFileList.ContainsKey(patchSourceInfo.InstallSource))
                    {
                        downloadFileList.Add(patchSourceInfo.InstallSource, patchSourceInfo.PatchUri);
                    }

                }
            }
        }

        /// <summary>
        /// Identifies the product on queue for Downloading
        /// </summary>
        /// <param name="productInfo"></param>
        public void ResumeDownload(SystemProductInfo productInfo)
        {
            if (productInfo != null)
            {
                // Case one: the product is already the current record, so its download is started
                // again and it is marked in progress after PerformDownload returns.
                if (_selectedrecord == productInfo)
                {
                    PerformDownload(productInfo);
                    productInfo.DownloadStatus = productInfo.DownloadStatusText = DownloadStatus.Inprogress.ToString();
                }
                else if (productInfo.DownloadStatus == DownloadStatus.Pending.ToString())
                {
                    // Case two: a lower DownloadOrder means the product was queued earlier.
                    // Example: with the current record at order 5, resuming a pending product at
                    // order 3 stops the current transfer and runs the order-3 product first. The
                    // case also assumes _selectedrecord is already set.
                    if (_selectedrecord.DownloadOrder > productInfo.DownloadOrder)
                    {
                        //timer stop
                        _timer.Stop();
                        FileStreamClient.Instance.Cancel();
                        //wait for file to release
                        Thread.Sleep(500);
                        //if in progress, move it back to the queue
                        if (_selectedrecord.DownloadStatus == DownloadStatus.Inprogress.ToString())
                        {
                            // Only a record that was actually in progress is put back as Queued.
                            // Any other status on it is left unchanged.
                            _selectedrecord.DownloadStatus = _selectedrecord.DownloadStatusText = DownloadStatus.Queued.ToString();
                        }
                        _selectedrecord = productInfo;
                        PerformDownload(_selectedrecord);
                        productInfo.DownloadStatus = productInfo.DownloadStatusText = DownloadStatus.Inprogress.ToString();
                    }
                    else
                    {
                        // Case three: a later pending product waits as Queued while another
                        // download runs. Otherwise it becomes the current record and starts at
                        // once, with its status left to PerformDownload.
                        if (IsDownloadInProgress())
                        {
                            productInfo.DownloadStatus = productInfo.DownloadStatusText = DownloadStatus.Queued.ToString();
                        }
                        else
                        {
                            _selectedrecord = productInfo;
                            PerformDownload(productInfo);
                        }

                    }
                }
            }

        }

        /// <summary>
        /// Start Downloading all the selected products
        /// </summary>
        public void StartDownload()
        {
            // Reset at the start of every batch, before any product is queued.
            _supressmultidownloadoverwrite = false;
            var downloadList = InstallDataInfo.Where(a => a.IsSelected == true).ToList();
            if (downloadList != null && downloadList.Count > 0)
            {
                // "OpServer" clients use the server folder prompt. Other clients proceed only when
                // the SaaS maintenance check returns false, and the application shuts down
                // otherwise.
                if (_IUClientType == "OpServer")
                {
                    foreach (SystemProductInfo systemProductInfo in downloadList)
                    {
                        // A product whose prompt returns null (outside download mode) is simply
                        // skipped here, and the loop continues with the next product.
                        OPPreferencesData Preference = OpenServerBrowseFolder(systemProductInfo);
                        if (SystemTrayHelper.SystemTrayHelperInstance.DownloadMode || Preference != null)
                        {
                            QueueDownload(systemProductInfo);
                        }
                    }
                }
                else if (!IUManagerUpdateHelper.CheckforSAASMaintenance(true))
                {
                    foreach (SystemProductInfo systemProductInfo in downloadList)
                    {
                        PreferenceManager Preference = OpenBrowseFolder(systemProductInfo);

                        // For SaaS clients, Tax also downloads the Correspondence setup folder
                        // into the install cache. This happens only when InstallDataInfo has a
                        // Correspondence entry.
                        if (_IUClientType == "SAASClient" && systemProductInfo.ShortName == "Tax")
                        {
                            SystemProductInfo correspondenceProduct = InstallDataInfo.FirstOrDefault(a => a.ShortName == "Correspondence");

                            // The ContainsKey check keeps repeated starts from adding the same key
                            // twice, since Dictionary.Add would throw. Example: cache "C:\Cache"
                            // and SetupFolderUri "Correspondence" give the key
                            // "C:\Cache\Correspondence".
                            if (correspondenceProduct != null && !systemProductInfo.LocalTargetFolderMapping.ContainsKey(Path.Combine(_installCacheLocation, correspondenceProduct.SetupFolderUri)))
                            {
                                systemProductInfo.LocalTargetFolderMapping.Add(Path.Combine(_installCacheLocation, correspondenceProduct.SetupFolderUri), correspondenceProduct.SetupFolderUri);
                            }
                        }

                        if (SystemTrayHelper.SystemTrayHelperInstance.DownloadMode || Preference != null)
                        {
                            QueueDownload(systemProductInfo);
                        }
                        else
                        {
                            // Unlike the OpServer loop, the first declined folder prompt stops
                            // queueing for all remaining selected products. Products already
                            // queued stay queued.
                            break;
                        }
                    }
                }
                else
                {
                    IUManagerHelper.ApplicationShutDown();
                }
            }
        }

        /// <summary>
        /// Start Downloading selected product
        /// </summary>
        /// <param name="systemProductInfo">Product to be downloaded</param>
        public void StartDownload(SystemProductInfo systemProductInfo)
        {
            // Pending products are resumed directly, without the folder prompt or the space check.
            // A null argument throws here because Title is read first.
            LogHelper.LogHelperInstance.WriteTraceLog("Install Product service- StartDownload - ", systemProductInfo.Title);
            if (systemProductInfo.DownloadStatus == DownloadStatus.Pending.ToString())
            {
                ResumeDownload(systemProductInfo);
            }
            else
            {
                LogHelper.LogHelperInstance.WriteTraceLog("Install Product service- StartDownload - ", "check folderpath");
                PreferenceManager Preference = OpenBrowseFolder(systemProductInfo);
                if (SystemTrayHelper.SystemTrayHelperInstance.DownloadMode || Preference != null)
                {

                    // IsFreeSpaceAvailable returns true for every client type except
                    // "DLMDownLoadClient", so only that client can be blocked at this point.
                    if (IsFreeSpaceAvailable(systemProductInfo))
                    {
                        LogHelper.LogHelperInstance.WriteTraceLog("Install Product service- StartDownload - ", systemProductInfo.Title + "Add to Queue");
                        QueueDownload(systemProductInfo);
                    }
                    else
                    {
                        LogHelper.LogHelperInstance.WriteTraceLog("Install Product service- StartDownload - ", systemProductInfo.Title + "Space is not available");
                    }
                }
            }

        }

        // Wrap event invocations inside a protected virtual method
        /// <summary>
        /// on completion of download event raised to notify clients.
        /// </summary>
        protected virtual void OnDownloadCompleted(EventArgs e)
        {
            // Subscribers receive a null sender rather than this service. The null check avoids a
            // NullReferenceException when nothing is subscribed.
            if (DownloadCompleted != null)
                DownloadCompleted(null, e);
        }

        /// <summary>
        /// Returns false only for "DLMDownLoadClient" when the measured free space is below
        /// DLMFreeDiskSpace. A UNC folder is measured through ManagedWrapper, and a local folder
        /// through its first two characters, so "D:\Downloads" checks "D:". An empty FolderPath
        /// leaves the space at 0, which fails any positive threshold.
        /// </summary>
        private bool IsFreeSpaceAvailable(SystemProductInfo productinfo)
        {
            bool issuccess = true;
            if (_IUClientType == "DLMDownLoadClient")
            {
                try
                {
                    double LocalDiskSpace = 0;
                    if (!string.IsNullOrEmpty(productinfo.FolderPath))
                    {
                        // A relative FolderPath makes the Uri constructor throw. The catch then
                        // logs and returns true, because issuccess was not yet changed.
                        if (new Uri(productinfo.FolderPath).IsUnc)
                        {
                            LocalDiskSpace = ManagedWrapper.ManagedWrapperInstance.GetNetworkFreeSpace(productinfo.FolderPath, Convert.ToDouble(DLMFreeDiskSpace));
                        }
                        else
                        {
                            var localRoot = productinfo.FolderPath.Substring(0, 2);
                            LocalDiskSpace = GetFreeSpace(localRoot);
                        }
                    }
                    if (LocalDiskSpace < Convert.ToDouble(DLMFreeDiskSpace))
                    {
                        issuccess = false;
                        // In interactive mode the user sees a disk-full warning. In auto-update
                        // mode the run is flagged as failed and the application shuts down
                        // instead.
                        if (!SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode)
                        {
                            MELRILIX.CommonUIFramework.Controls.PFXMessageBoxN.Show(localizationService.GetString("PFXDLM_DiskFull"),
                                IUManagerFields.IUM_ApplicationTitle,
                                PFXMessageBoxButtons.Ok, PFXMessageBoxImage.Warning);
                        }
                        else
                        {
                            SystemTrayHelper.SystemTrayHelperInstance.UpdateFailed = true;
                            IUManagerHelper.ApplicationShutDown();
                        }
                    }
                }
                catch
                {
                    LogHelper.LogHelperInstance.WriteTraceLog("Install Product service- IsFreeSpaceAvailable - ", productinfo.Title + " Space is not available");
                }
            }
            return issuccess;
        }

        /// <summary>
        /// Decides from the directory's access rules, both explicit and inherited, whether the
        /// current user may create files there; it does not try to create anything. An empty path
        /// returns false with no message. A matching Deny rule, or any exception such as a missing
        /// directory, shows the invalid-location message and returns false. If no Allow rule
        /// matches, the method returns false silently.
        /// </summary>
        public static bool DirectoryCanCreate(string directoryPath)
        {
            if (String.IsNullOrEmpty(directoryPath))
            {
                return false;
            }


            try
            {
                bool canWrite = false;
                var currentUser = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                var rules = Directory.GetAccessControl(directoryPath)
                                     .GetAccessRules(true, true, typeof(SecurityIdentifier));


                foreach (FileSystemAccessRule rule in rules)
                {
                    // The rules were requested as SecurityIdentifier, so the cast succeeds.
                    // IsInRole matches both the user's own SID and the groups in the user's token.
                    if (currentUser.IsInRole(rule.IdentityReference as SecurityIdentifier))
                    {
                        //Check to see if the access rule is for write
                        if ((FileSystemRights.CreateFiles & rule.FileSystemRights) == FileSystemRights.CreateFiles)
                        {
                            // An Allow rule does not end the loop, so a matching Deny rule found
                            // later still returns false.
                            if (rule.AccessControlType == AccessControlType.Allow)
                            {
                                canWrite = true;
                            }
                            else if (rule.AccessControlType == AccessControlType.Deny)
                            {
                                //Deny usually overrides any Allow
                                MELRILIX.CommonUIFramework.Controls.PFXMessageBoxN.Show(localizationService.GetString("DLM_Invalid_Location"),
                                    IUManagerFields.IUM_ApplicationTitle,
                                    PFXMessageBoxButtons.Ok, PFXMessageBoxImage.Error);
                                return false;
                            }
                        }
                    }
                }

                return canWrite;
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("DirectoryCanCreate -Not able to create a directory", ex);
                MELRILIX.CommonUIFramework.Controls.PFXMessageBoxN.Show(localizationService.GetString("DLM_Invalid_Location"),
                                     IUManagerFields.IUM_ApplicationTitle,
                                     PFXMessageBoxButtons.Ok, PFXMessageBoxImage.Error);
                return false;
            }
        }

        /// <summary>
        /// Identifies the free downlading queue and adds product to the queue
        /// </summary>
        /// <param name="systemProductInfo"></param>
        private void QueueDownload(SystemProductInfo systemProductInfo)
        {
            // The first call creates the 500 ms DispatcherTimer with Timer_Tick and starts that
            // product at once without starting the timer. Each later call only queues. If
            // _sequenceNo is N, the first product gets order N and the next ones get N+1, N+2 and
            // so on.
            if (_timer == null)
            {
                ShowDownloadFields = true;
                systemProductInfo.DownloadOrder = _sequenceNo;
                _timer = new DispatcherTimer();
                _timer.Interval = TimeSpan.FromMilliseconds(500);
                _timer.Tick += Timer_Tick;
                // Only the status text is set here. DownloadStatus itself is not changed in this
                // branch.
                systemProductInfo.DownloadStatusText = DownloadStatus.Inprogress.ToString();
                _selectedrecord = systemProductInfo;
                PerformDownload(systemProductInfo);
            }
            else
            {
                ShowDownloadFields = false;
                _sequenceNo++;
                systemProductInfo.DownloadOrder = _sequenceNo;
                systemProductInfo.DownloadStatus = systemProductInfo.DownloadStatusText = DownloadStatus.Queued.ToString();
                // _restartTimer makes sure the timer is started only by the first queued addition.
                if (_restartTimer == false)
                {
                    _restartTimer = true;
                    _timer.Start();
                }
            }
            // In DLM auto-update mode DownloadRelease is set once, on the first queued product,
            // and it is never cleared here.
            if (_IUClientType == "DLMDownLoadClient" && SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode && !SystemTrayHelper.SystemTrayHelperInstance.DownloadRelease)
            {
                SystemTrayHelper.SystemTrayHelperInstance.DownloadRelease = true;
            }
        }

        /// <summary>
        /// Cancels downloading product and deletes product source
        /// </summary>
        /// <param name="systemProductInfo">Product to be downloaded</param>
        public void StopDownload(SystemProductInfo systemProductInfo)
        {
            // Asks for confirmation before doing anything. Only an in-progress product has its
            // transfer cancelled and its data deleted, but any product that is confirmed is marked
            // Cancel. The timer is then restarted so the rest of the queue can continue.
            if (systemProductInfo != null)
            {
                MessageBoxResult result = MessageBox.Show(localizationService.GetString("PFXIUM_CancelDownloadQstn"), IUManagerFields.IUM_ApplicationTitle, MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.Yes)
                {
                    if (systemProductInfo.DownloadStatus == DownloadStatus.Inprogress.ToString())
                    {
                        // With no timer, the transfer is not cancelled, but DeleteDownloadData
                        // still runs.
                        if (_timer != null)
                        {
                            _timer.Stop();
                            FileStreamClient.Instance.Cancel();
                            Thread.Sleep(500);
                        }
                        DeleteDownloadData(systemProductInfo);
                    }
                    systemProductInfo.DownloadStatus = systemProductInfo.DownloadStatusText = DownloadStatus.Cancel.ToString();
                    if (_timer != null)
                    {
                        _timer.Start();
                        _restartTimer = true;
                    }
                }
            }
        }

        /// <summary>
        /// Uninstalls product using MSI Interface
        /// </summary>
        /// <param name="isSilent">Installation mode defined by the user</param>
        /// <returns></returns>
        public bool Uninstall(bool isSilent)
        {
            string MethodName = "InstallProductService.Uninstall";
            int exitCode = 0;
            bool returnValue = false;

            // These flags are cleared after the try/catch block, so they are reset whether the
            // uninstall succeeds or throws an exception.
            IsInProgress = true;
            IsInstallInProgress = true;

            // Only products that are both selected and installed are removed. An empty result
            // skips the try body and returns false.
            var UninstallDataInfo = InstallDataInfo.Where(a => a.IsSelected == true && a.InstalledInSystem == true).ToList();

            try
            {
                if (UninstallDataInfo != null && UninstallDataInfo.Count > 0)
                {
                    //Prepare software repository XML
                    var UninstallProductXmls = new List<string>();
                    foreach (var productInfo in UninstallDataInfo)
                    {
                        LogHelper.LogHelperInstance.WriteAuditLog("Selected uninstalled product", productInfo.Title);
                        // Example: InstallLocation "C:\Program Files\App" and ShortName "Tax" give
                        // "C:\Program Files\App\Tax.xml".
                        var productSetupFolder = Path.Combine(productInfo.ProductCode.GetStringFromProductInfo("InstallLocation"), productInfo.ShortName + ".xml");
                        UninstallProductXmls.Add(productSetupFolder);
                    }

                    UpdateWcfServiceProxy.UpdateWcfServiceClient updateServiceClient = new UpdateWcfServiceProxy.UpdateWcfServiceClient();
                    // The combined XML is saved as "AllProductsXML" under the first product's
                    // install location. Setup later receives that name as AllProductsXML.xml.
                    updateServiceClient.SaveMultiProductXMLs(UninstallProductXmls, "AllProductsXML", UninstallDataInfo[0].ProductCode.GetStringFromProductInfo("InstallLocation"));
                    updateServiceClient.Close();

                    // Only copyFileList is used afterwards, and downloadFileList is filled but not
                    // consumed by this method.
                    PrepareMissingSourceList(UninstallDataInfo);

                    // The null check covers a failed preparation, because PrepareMissingSourceList
                    // sets the list to null on failure.
                    if (copyFileList != null && copyFileList.Count > 0)
                    {
                        UpdateWcfServiceProxy.UpdateWcfServiceClient svcInstallSourceUpdate = new UpdateWcfServiceProxy.UpdateWcfServiceClient();
                        svcInstallSourceUpdate.CopyLocalPacakgeToInstallCache(copyFileList);
                        // Clearing the list keeps entries that were already copied out of the
                        // shared field before its next use.
                        copyFileList.Clear();
                        svcInstallSourceUpdate.Close();

                    }
                    string command = "/u AllProductsXML.xml";

                    if (isSilent)
                    {
                        command = "/q /u AllProductsXML.xml";
                    }
                    // A single setup run removes all selected products, and it is launched with
                    // the first product's data. The exit code is used only for error reporting
                    // below.
                    exitCode = LaunchSetup(UninstallDataInfo[0], command, isSilent);

                    foreach (var systemProductInfo in UninstallDataInfo)
                    {
                        // returnValue is overwritten for each product, so the result reflects the
                        // last product only. Example: if the first of two products is removed and
                        // the second remains, the method returns false.
                        returnValue = !MsiHelper.IsProductInstalled(systemProductInfo.ProductCode);
                        if (returnValue)
                        {
                            using (var waitCursor = new WaitCursorIndicator(Application.Current.MainWindow))
                            {
                                IUManagerHelper hlpr = new IUManagerHelper();

                                LogHelper.LogHelperInstance.WriteTraceLog("Uninstall", "Calling UnregisterOfficeNodeRelease with the systemProductInfo : " + systemProductInfo.Title);
                                hlpr.UnregisterOfficeNodeRelease(systemProductInfo.ProductToken);
                            }
                            // The install source is regenerated after each product that was
                            // successfully removed.
                            InstallSourceManager.CreateInstallSource(_installedProductsInfoList);
                        }
                        else
                        {
                            UpdateError(MethodName, systemProductInfo, null, true, exitCode);
                        }
                        UpdateInstallStatus();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception makes the result false and is logged under the first product's
                // title.
                returnValue = false;
                if (UninstallDataInfo != null && UninstallDataInfo.Count > 0)
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("InstallProductService.Uninstall-" + UninstallDataInfo[0].Title, ex);
                }
            }
            IsInProgress = false;
            IsInstallInProgress = false;
            return returnValue;
        }

        /// <summary>
        /// Open download folder of the selected product in explorer
        /// </summary>
        /// <param name="systemProductInfo"></param>
        /// <returns></returns>
        public bool OpenDownloadFolder(SystemProductInfo systemProductInfo)
        {
            // Returns true whenever a product is given, regardless of whether the folder actually
            // opened.
            bool returnValue = false;
            if (systemProductInfo != null)
            {
                ExternalLinkLauncher.ExternalLinkLauncherInstance.OpenFolder(systemProductInfo.FolderPath);
                returnValue = true;
            }
            return returnValue;
        }

        /// <summary>
        /// Invoke server webservice api 
        /// </summary>
        /// <param name="isNewAccountSetUp"></param>
        /// <returns></returns>
        public bool UpdateLicensingInfo(bool isNewAccountSetUp)
        {
            bool returnValue = false;
            string accountNumber = IUManagerHelper.AccountNo;
            // Delegates to the overload using the account number held by IUManagerHelper.
            returnValue = UpdateLicensingInfo(isNewAccountSetUp, accountNumber);
            return returnValue;
        }

        /// <summary>
        /// Invoke server webservice api 
        /// </summary>
        /// <param name="isNewAccountSetUp"></param>
        /// <param name="accountNo"></param>
        /// <returns></returns>
        public bool UpdateLicensingInfo(bool isNewAccountSetUp, string accountNo)
        {
            // Returns true even when no preference data exists and no service call is made. Only
            // an exception gives false, and that exception goes to the audit log.
            bool returnValue = false;
            try
            {
                LogHelper.LogHelperInstance.WriteAuditLog("InsatllProductService:UpdateLicensingInfo ", "OP_AccountSetupServiceContractClientClent creation");

                OP_AccountSetupServiceContractClient OP_AccountSetupServicesServiceClient = new OP_AccountSetupServiceContractClient();

                //OPPreference Data
                OPPreferencesData Preferencedata = OPServerPreferenceManger.GetPreferencesData();

                if (Preferencedata != null)
                {
                    LogHelper.LogHelperInstance.WriteAuditLog("InsatllProductService:UpdateLicensingInfo ", "AccountSetupOnPremise Start");
                    LogHelper.LogHelperInstance.WriteAuditLog("InsatllProductService:UpdateLicensingInfo ", "AccountSetupOnPremise(" + accountNo + "," + Preferencedata.AdminEmailAddress + ")");
                    OP_AccountSetupServicesServiceClient.AccountSetupOnPremise(accountNo, Preferencedata.AdminEmailAddress);
                    LogHelper.LogHelperInstance.WriteAuditLog("InsatllProductService:UpdateLicensingInfo ", "AccountSetupOnPremise Completed");
                }


                returnValue = true;

            }
            catch (Exception ex)
            {
                returnValue = false;
                LogHelper.LogHelperInstance.WriteAuditLog("InsatllProductService:UpdateLicensingInfo ", ex.ToString());
            }
            return returnValue;
        }

        public int GetMultiSiteAccountInfo()
        {
            // Any service failure returns 0, so callers cannot tell a failure apart from an
            // account with no remote sites.
            int remoteSiteCount = 0;
            try
            {
                LogHelper.LogHelperInstance.WriteAuditLog("InsatllProductService:GetMultiSiteAccountInfo ", "AccountLicenseInfoClientClent creation");

                AccountLicenseInfoClient AccountLicenseInfoServicesServiceClient = new AccountLicenseInfoClient();

                LogHelper.LogHelperInstance.WriteAuditLog("InsatllProductService:GetMultiSiteAccountInfo ", "GetMultiSiteAccountInfo Start");
                remoteSiteCount = AccountLicenseInfoServicesServiceClient.GetMultiSiteAccountInfo(IUManagerHelper.AccountNo);
                LogHelper.LogHelperInstance.WriteAuditLog("InsatllProductService:GetMultiSiteAccountInfo ", "No of remote sites : " + remoteSiteCount.ToString());
                LogHelper.LogHelperInstance.WriteAuditLog("InsatllProductService:GetMultiSiteAccountInfo ", "GetMultiSiteAccountInfo Completed");

            }
            catch (Exception ex)
            {
                remoteSiteCount = 0;
                LogHelper.LogHelperInstance.WriteAuditLog("InsatllProductService:GetMultiSiteAccountInfo ", ex.ToString());
            }
            return remoteSiteCount;
        }


    }
}
