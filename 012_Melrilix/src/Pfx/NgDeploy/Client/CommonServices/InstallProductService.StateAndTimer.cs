/*
 * Holds the static state shared by every instance of the install service, and the timer callback
 * that polls the file-streaming download of the selected record. Timer_Tick stops the timer, reads
 * the FileStreamClient singleton, and then does one of four things: reports progress, finalizes a
 * finished download, starts the next queued record by DownloadOrder, or handles a failure.
 * Finalizing runs UpdateVariableListPOD, copies the download to staging, and then either builds a
 * single-media executable or, for the DLM download client, registers the node release. The finally
 * block restarts the timer only while _restartTimer is still true, so any branch that clears it
 * ends the polling.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Windows;
using System.Threading;
using System.Windows.Threading;
using Melrilix.Prosystemfx.Common.Core.Helper;
using Melrilix.Prosystemfx.Common.Service;
using Melrilix.Prosystemfx.Osd;
using Melrilix.Prosystemfx.Osd.Common;
using Melrilix.Prosystemfx.Osd.Common.Helper;
using Melrilix.Prosystemfx.Osd.DataContracts;
using Melrilix.Pfx.NGDeploy.Shared.Enums;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming;
using Melrilix.Pfx.NGDeploy.Shared.HotfixInterface;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.Common.Helper;
using Melrilix.Pfx.NGDeploy.Client.Common.Enums;
using static Melrilix.Pfx.NGDeploy.Client.Common.Constants;
using Melrilix.Pfx.NGDeploy.Client.Services.Helper;
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.Helper;
using Melrilix.Prosystemfx.Osd.Proxy;
using Melrilix.Pfx.NGDeploy.Client.Common.Helper.FileStreaming;
using Infrastructure.Data.Interfaces.ClientHealth;
using Melrilix.Pfx.NGDeploy.Client.Enitities.OSDStateModels;
using Melrilix.Pfx.NGDeploy.Client.ExceptionHandler;
using Microsoft.Deployment.WindowsInstaller;
using Melrilix.Prosystemfx.Osd.Proxy.O365APIEndpointService;
using Melrilix.Pfx.Common.Proxy.PerfLogging;
using Melrilix.Pfx.NGDeploy.Client.Common.PerfLogging;
using Infrastructure.Interfaces;
using Melrilix.Pfx.Common.Proxy.SystemNotificationServiceProxy;
using Melrilix.Pfx.MDS.Proxies;
using Melrilix.Pfx.Common.Proxy.ClientHealthServicesProxy;
using Application = System.Windows.Application;
using Product = Melrilix.Pfx.NGDeploy.Shared.Helper.Product;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    public partial class InstallProductService : IInstallProductService
    {
        /// <summary>
        /// To check whether librarian data is availabe or not
        /// if availabe false else true
        /// it will updated in the function UpdateInstallStatus based on Installstatuscode
        /// </summary>
        /// <see cref="LibrarianFieldsEnums"/>
        public static bool IsErrorDisplayed = false;

        /// <summary>
        /// To check whether download/install  is in progress
        /// if installation is in progress value is true
        /// else false
        /// </summary>
        public static bool IsInProgress = false;

        /// <summary>
        /// To check whether downloadspeed,timeremaining field needs to be displayed in UI
        /// </summary>
        public static bool ShowDownloadFields = false;

        public delegate void SilentInstallDelegate();
        /// <summary>
        /// To check whether installation is in progress 
        /// it gets updated in InstallProduct and during UI Responds
        /// to cancel installation it will set to false
        /// </summary>
        public static bool IsInstallInProgress = false;
        /// <summary>
        /// if product is Server and
        /// UpgradeInstallLocation has path update the WKServerInstallLocation in the register
        /// </summary>
        public static string UpgradeInstallLocation = string.Empty;
        /// <summary>
        /// its For dependent DocServer.
        /// the location should be saved after installtion gets completed 
        /// so that you will no prompt for linklocation
        /// </summary>
        public static string UpgradeServerInstallLocation = string.Empty;
        /// <summary>
        /// To check whether Reboot is required or not and to set reboot status in case of silent install
        /// </summary>
        public static bool RebootRequired = false;
        /// <summary>
        /// To Check User  has denied to the Reboot Message Box
        /// Used in SilientError Dialog
        /// </summary>
        public static bool IsSilentErrorDisplayed = false;

        private static IEnumerable<Hotfix> eligibleHotFixList = null;

        /// <summary>
        /// Used to Download Products from GUI
        /// </summary>
        private static string stagingDirectory = string.Empty;

        /// <summary>
        /// Used to Check whether the patch is running or not
        /// </summary>
        private static bool _isHotFixRunning = false;

        /// <summary>
        /// To Check Whether we have to show the messageBox ER0065
        /// Setting this variable value as true will prevent the messageBox 
        /// </summary>
        public static bool IsDocServerInstalled = false;
        
        /// <summary>
        /// To Check Whether database Installed is sucessfull or not 
        /// </summary>
        public static bool IsSQLServer2008Installed = false;
        
        /// <summary>
        /// To Check Whether SSRS Server Sucessfully installed or not 
        /// </summary>
        public static bool IsSSRS2008Installed = false;

        /// <summary>
        /// To check whether Silentinstall process is completed
        /// </summary>
        private static bool _isSlientInstallCompleted = false;

        /// <summary>
        /// To check whether Silentinstall process started.
        /// This values resets after Silent installation
        /// </summary>
        private static bool _isSlientInstallStarted = false;

        /// <summary>
        /// Handle iu Repaired Status for current product / hot fix not for dependency products 
        /// </summary>
        public static bool ISRepairScucess = false;

        public static bool sycnedOfficeNodeRelease = false;

        private static string[] additionalTaxMSIs = new string[] { "word2007editorclient.msi", "word2010editorclient.msi", "word2010editorclient_x64.msi" };

        private static int _slientErrorMessage = 0;

        private static bool _supressmultidownloadoverwrite = false;

        /// <summary>
        /// Get UIClientType
        /// </summary>
        private static string _IUClientType = ConfigurationManager.AppSettings["IUInsatllType"].ToString();

        /// <summary>
        /// Read while the type is initialized, and ToString is called on the looked-up value, so
        /// this appSetting has to be present in the configuration.
        /// </summary>
        private static string DLMFreeDiskSpace = ConfigurationManager.AppSettings["DLMFreeDiskSpace"].ToString();

        /// <summary>
        /// Upper bound for the forward scan in Timer_Tick, which checks download orders from the
        /// current record's order plus one up to and including this value.
        /// </summary>
        private static int _sequenceNo = 0;

        /// <summary>
        /// Guards the UpdateDownloadStatus call on the completed path of Timer_Tick so that it runs
        /// once; this file only ever sets it to true.
        /// </summary>
        private static bool _statusUpdated = false;

        /// <summary>
        /// Hotfix Installed products list
        /// </summary>
        private static Dictionary<string, string> _installedProductsInfoList = new Dictionary<string, string>();

        /// <summary>
        /// To check whether MultPart Products are Tax and Cs
        /// Used In Download Tax and CS
        /// </summary>
        /// 
        private static bool _isMultiProduct = false;

        /// <summary>
        /// To check whether Silent Repair is running or not
        /// </summary>
        private static bool _isSlientRepairrunning = false;

        /// <summary>
        /// Check whether HotFix Window message is open or not
        /// to Show the RepairNeeded messgae
        /// </summary>
        private static bool _isHotFixWindowMessageOpen = false;

        /// <summary>
        /// To getInstall cache location
        /// </summary>
        private static string _installCacheLocation = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                                                    + @"\ELDETEC\" + IUManagerFields.InstallCacheFolder + @"\InstallCache\";

        private static string OfficeFramworkPluginGuid = "4B890947-BA88-4324-8B9B-1B9999CBB598";

        /// <summary>
        /// Timer control the download and silent installation process
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Timer_Tick(object sender, EventArgs e)
        {
            // The timer stops on entry and is restarted in finally, so the next interval counts
            // from the end of this tick, which can include sleeps of six or ten seconds and modal
            // dialogs. _restartTimer starts as true, and any branch that sets it false leaves the
            // timer stopped.
            _timer.Stop();
            _restartTimer = true;
            try
            {

                // When the stream client is not busy, only the Completed and Error statuses are
                // acted on; any other idle status does nothing, and the timer is simply restarted.
                if (!FileStreamClient.Instance.IsBusy)
                {
                    if (FileStreamClient.Instance.Status == FileStreamingClientStatusEnum.Completed)
                    {
                        // The progress branch sets the status to Initializing, and finalizing sets
                        // it to Completed, so a record is finalized on only one completed tick and
                        // later ticks skip this block.
                        if (_selectedrecord.DownloadStatus == DownloadStatus.Initializing.ToString())
                        {
                            var fullPath = Path.Combine(_installCacheLocation, ((ProductInfo)_selectedrecord).SetupFolderUri);
                            // Clients other than the DLM download client delete any existing
                            // AllProductsXML.xml in the product's cache folder before
                            // UpdateProductXML is called for the selected record.
                            if (_IUClientType != "DLMDownLoadClient")
                            {
                                var AllProductsFS_XMLpath = Path.Combine(fullPath, "AllProductsXML.xml");
                                if (File.Exists(AllProductsFS_XMLpath))
                                {
                                    File.Delete(AllProductsFS_XMLpath);
                                }
                                IUManagerHelper.UpdateProductXML(_selectedrecord, fullPath, string.Empty, true);
                            }

                            Console.WriteLine("Finalizing, please wait...");
                            LogHelper.LogHelperInstance.WriteAuditLog("Timer_Tick() in InstallProductService.cs", "Finalizing, please wait...");

                            // Outside download mode, the tick waits six seconds before finalizing;
                            // the console download mode goes straight on.
                            if (!SystemTrayHelper.SystemTrayHelperInstance.DownloadMode) { Thread.Sleep(6000); }

                            // This call only does work for the SAASClient install type; for other
                            // types UpdateVariableListPOD returns without change.
                            UpdateVariableListPOD(_selectedrecord);
                            // The executable is named after the product's short name. For example,
                            // a ShortName of Tax gives Tax.exe inside DownloadFolderPath.
                            string exeFileName = Path.Combine(DownloadFolderPath, ((Product)_selectedrecord).ShortName + ".exe");

                            // Copy downloaded folder to staging folder 
                            Console.WriteLine("Copying downloaded product to staging");
                            LogHelper.LogHelperInstance.WriteAuditLog("Timer_Tick() in InstallProductService.cs", "Copying downloaded product to staging");
                            // The staging copy runs before packaging because CreateSingleMedia is
                            // given stagingDirectory as its source.
                            CopyDownloadedFoldertoStaging(_selectedrecord.LocalTargetFolderMapping, ((ProductInfo)_selectedrecord).PrerequsiteProductList);

                            Console.WriteLine("Repackaging and creating single media");
                            LogHelper.LogHelperInstance.WriteAuditLog("Timer_Tick() in InstallProductService.cs", "Repackaging and creating single media");

                            if (_IUClientType != "DLMDownLoadClient")
                            {
                                SingleMediaHelper.CreateSingleMedia(stagingDirectory, ((ProductInfo)_selectedrecord).SetupFolderUri, exeFileName);
                            }
                            else
                            {
                                //Register Office Node release for Download status
                                IUManagerHelper iuManagerHelper = new IUManagerHelper();
                                LogHelper.LogHelperInstance.WriteTraceLog("UpdateInstallStatus", "Calling RegisterOfficeNodeRelease for DLM download status" + ((Product)_selectedrecord).Title);
                                // The DLM client registers the release instead of building media.
                                // The source is the cache folder, the install date is today's date
                                // without a time, and the status is InstalledInSameVersion. new
                                // Version throws if ProductVersion is not a valid version string,
                                // which lands in the catch block and stops the timer.
                                NodeReleaseInfo nodereleaseinfo = new NodeReleaseInfo();
                                nodereleaseinfo.InstallSourceLocation = fullPath;
                                nodereleaseinfo.InstallDate = DateTime.Now.Date;
                                nodereleaseinfo.ProductVersion = new Version(((ProductInfo)_selectedrecord).ProductVersion.ToString());
                                nodereleaseinfo.IUProductKey = ((Product)_selectedrecord).ProductKey;
                                nodereleaseinfo.InstallStatusCode = InstallStatusCodeEnum.InstalledInSameVersion;
                                iuManagerHelper.RegisterDLMOfficeNodeRelease(nodereleaseinfo);
                            }

                            // Finalizing sets the record to 100 percent, which lifts it from the
                            // 90 percent ceiling that the progress branch applies.
                            _selectedrecord.DownloadPercentage = 100;
                            _selectedrecord.DownloadStatusText = DownloadStatus.Completed.ToString();
                            _selectedrecord.DownloadStatus = DownloadStatus.Completed.ToString();
                            if (SystemTrayHelper.SystemTrayHelperInstance.DownloadMode)
                            {
                                Console.WriteLine("Downloaded " + ((Product)_selectedrecord).Title + " successfully at path : " + DownloadFolderPath);
                                LogHelper.LogHelperInstance.WriteAuditLog("DownloadMode", "Downloaded " + ((Product)_selectedrecord).Title + " successfully at path : " + DownloadFolderPath);
                            }
                            if (!_statusUpdated)
                            {
                                UpdateDownloadStatus(_selectedrecord);
                                _statusUpdated = true;
                                IsInProgress = false;
                            }
                        }
                        // IsInProgress is cleared on every completed tick, even when the record
                        // was already finalized, so the queue scan below decides whether work
                        // continues.
                        IsInProgress = false;
                        // In console download mode, once every product reports complete, the timer
                        // is stopped and the application and tray icon are shut down.
                        if (SystemTrayHelper.SystemTrayHelperInstance.DownloadMode && AreAllProductsDownloadComplete())
                        {
                            _timer.Stop();
                            System.Threading.Thread.Sleep(100);
                            Console.WriteLine("Download of all products is completed. Press any key to close the window.");
                            LogHelper.LogHelperInstance.WriteAuditLog("DownloadMode", "Download of all products is completed.");
                            IUManagerHelper.ApplicationShutDown();
                            SystemTrayHelper.SystemTrayHelperInstance.RemoveNotifyIcon();
                        }
                        // This scans forward through the queue. For example, with a current
                        // DownloadOrder of 2 and _sequenceNo of 5, it checks orders 3, 4 and 5.
                        // The first queued item found is started and the loop breaks.
                        // ShowDLMAutoDownloadRelease runs once for each order that has no queued
                        // item. DownloadOrder must have a value here, or .Value throws.
                        for (int downloadOrder = _selectedrecord.DownloadOrder.Value + 1; downloadOrder < _sequenceNo + 1; downloadOrder++)
                        {
                            SystemProductInfo productInfo = this.GetNextQueuedItem(downloadOrder);
                            if (productInfo != null)
                            {
                                IsInProgress = true;
                                // The download starts before _selectedrecord is switched, and the
                                // status is set to Initializing afterwards, so the next Completed
                                // tick finalizes this new record.
                                this.PerformDownload(productInfo);
                                _selectedrecord = productInfo;
                                productInfo.DownloadStatusText = DownloadStatus.Initializing.ToString();
                                break;
                            }
                            ShowDLMAutoDownloadRelease();
                        }

                        // If the scan found nothing, a paused selected record is resumed.
                        // Otherwise polling ends, because _restartTimer is cleared, and the auto
                        // download release is shown.
                        if (!IsInProgress)
                        {
                            if (_selectedrecord.DownloadStatus == DownloadStatus.Paused.ToString())
                            {
                                IsInProgress = true;
                                this.PerformDownload(_selectedrecord);
                                _selectedrecord.DownloadStatusText = DownloadStatus.Initializing.ToString();

                            }
                            else
                            {
                                IsInProgress = false;
                                this._restartTimer = false;
                                ShowDLMAutoDownloadRelease();
                            }
                        }
                    }
                    else if (FileStreamClient.Instance.Status == FileStreamingClientStatusEnum.Error)
                    {
                        // In console download mode, an error ends the whole application with exit
                        // code 3 instead of showing a dialog.
                        if (SystemTrayHelper.SystemTrayHelperInstance.DownloadMode)
                        {
                            Console.WriteLine("Exception occured during download FileStreamClient.Instance.Status as Error. ");
                            Application.Current.Shutdown(3);
                        }
                        else
                        {
                            // The dialog result decides the retry: 1 restarts the same record
                            // through StartDownload after it has been marked Error at 0 percent
                            // and the status has been reported.
                            int message = this.ShowInternetFailureMessage();
                            _selectedrecord.DownloadStatus = DownloadStatus.Error.ToString();
                            _selectedrecord.DownloadStatusText = DownloadStatus.Error.ToString();
                            _selectedrecord.DownloadPercentage = 0;
                            FileStreamClient.Instance.Cancel();
                            this._restartTimer = false;
                            IsInProgress = false;
                            UpdateDownloadStatus(_selectedrecord);
                            if (message == 1)
                            {
                                StartDownload(_selectedrecord);
                            }

                        }
                    }
                }
                else
                {
                    if (FileStreamClient.Instance.Status == FileStreamingClientStatusEnum.Started)
                    {
                        // Streaming progress is scaled to 90 percent of the bar, keeping the last
                        // tenth for finalizing. For example, Progress 50 shows 45. Math.Round
                        // rounds halves to even, so 49.5 becomes 50 and 58.5 becomes 58.
                        int progressValue = (int)Math.Round((FileStreamClient.Instance.RuntimeInfo.Progress) * 0.9);
                        this._progressValue = progressValue;


                        // Keeping the status at Initializing is what lets the completed branch
                        // recognize this record for finalizing once streaming ends.
                        _selectedrecord.DownloadStatus = DownloadStatus.Initializing.ToString();
                        _selectedrecord.DownloadStatusText = string.Format("{0}{1}{2}{3}", FileStreamClient.Instance.Status, " ", progressValue, "%");
                        _selectedrecord.DownloadPercentage = progressValue;

                        // The localizationSvc fallback is only taken in download mode when
                        // localizationService is null. Outside download mode, localizationService
                        // is used directly.
                        if (SystemTrayHelper.SystemTrayHelperInstance.DownloadMode && localizationService == null)
                        {
                            // A scaled value of 90 or more, meaning raw progress of about 100,
                            // switches the text to the finalizing string.
                            if (_selectedrecord.DownloadPercentage >= 90)
                                _selectedrecord.DownloadingStatus = localizationSvc.GetString("PFXIU_UI_Status_Finalizing", null);
                            else
                                _selectedrecord.DownloadingStatus = string.Format("{0}{1}{2}{3}", localizationSvc.GetString("PFXIUM_Downloading", null), " ", _selectedrecord.DownloadPercentage, "%");
                        }
                        else if (_selectedrecord.DownloadPercentage >= 90)
                        {
                            _selectedrecord.DownloadingStatus = localizationService.GetString("PFXIU_UI_Status_Finalizing", null);
                            // This blocks the tick for ten seconds before the timer is restarted.
                            System.Threading.Thread.Sleep(10000); // Waiting for 10 seconds to let everything settle after download
                        }
                        else
                            _selectedrecord.DownloadingStatus = string.Format("{0}{1}{2}{3}", localizationService.GetString("PFXIUM_Downloading", null), " ", _selectedrecord.DownloadPercentage, "%");
                    }
                    else if (FileStreamClient.Instance.Status == FileStreamingClientStatusEnum.Error)
                    {
                        if (SystemTrayHelper.SystemTrayHelperInstance.DownloadMode)
                        {
                            Console.WriteLine("Exception occured during download FileStreamClient.Instance.Status as Error. ");
                            Application.Current.Shutdown(3);
                        }
                        else
                        {
                            // Unlike the idle error branch, this one leaves _restartTimer true, so
                            // the finally block restarts the timer. It also flags UnableToConnect
                            // on the system tray helper.
                            int message = this.ShowInternetFailureMessage();
                            _selectedrecord.DownloadStatus = DownloadStatus.Error.ToString();
                            _selectedrecord.DownloadStatusText = DownloadStatus.Error.ToString();
                            _selectedrecord.DownloadPercentage = 0;
                            SystemTrayHelper.SystemTrayHelperInstance.UnableToConnect = true;
                            FileStreamClient.Instance.Cancel();
                            UpdateDownloadStatus(_selectedrecord);
                            if (message == 1)
                            {
                                StartDownload(_selectedrecord);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and stops polling for good in this tick, because
                // _restartTimer is cleared before finally runs.
                LogHelper.LogHelperInstance.WriteErrorLog("InstallProductService._timer_Tick", ex);
                _restartTimer = false;
                _timer.Stop();
                Thread.Sleep(100);
            }
            finally
            {
                if (_restartTimer)
                    _timer.Start();
            }
        }


        /// <summary>
        /// Find productVariable List files from install folder and update to Product object
        /// </summary>
        /// <param name="systemProductInfo"></param>
        private void UpdateVariableListPOD(Melrilix.Pfx.NGDeploy.Client.Enitities.SystemProductInfo systemProductInfo)
        {
            // Only the SAASClient install type builds and applies variable lists; every other type
            // leaves the product untouched.
            if (_IUClientType == "SAASClient")
            {
                // Collects variable-list paths without duplicates. List.Contains compares strings
                // exactly, so the same file written with a different case or form counts as a new
                // entry.
                List<string> variableListXmlList = new List<string>();
                string variableListXmlFileName = IUManagerHelper.GetEnvSpecificVariableListFileName();
                string localTargetFolderPath;
                string variableListXml;

                //Get VariableListFiles(VariablesList*.xml) for the products
                foreach (ProductInfo info in systemProductInfo.ProductComponentList)
                {
                    // Every component contributes its environment-specific variable-list path
                    // whether or not the file exists; the existence checks, if any, are left to
                    // UpdatePOD.
                    localTargetFolderPath = CoreLocalSingleton.GetLocalFolderPath(info.SetupFolderUri, info.ShortName, info.PackageCode);
                    variableListXml = Path.Combine(localTargetFolderPath, variableListXmlFileName);
                    if (!variableListXmlList.Contains(variableListXml))
                        variableListXmlList.Add(variableListXml);
                }

                //Get VariablesList*.xml files if any exists in the product folder for DLM flow.
                if (SystemTrayHelper.SystemTrayHelperInstance.DownloadMode)
                {
                    foreach (ProductInfo info in systemProductInfo.ProductComponentList)
                    {
                        localTargetFolderPath = CoreLocalSingleton.GetLocalFolderPath(info.SetupFolderUri, info.ShortName, info.PackageCode);
                        // Directory.GetFiles returns paths that already include the folder, so
                        // when the folder is rooted, the Path.Combine below just yields vlFileName
                        // unchanged.
                        foreach (string vlFileName in Directory.GetFiles(localTargetFolderPath, "VariablesList*.xml"))
                        {
                            // The "org" check is case-sensitive and applies to the whole returned
                            // path, so a match anywhere in the folder path also skips the file.
                            if (!vlFileName.Contains("org"))
                            {
                                variableListXml = Path.Combine(localTargetFolderPath, vlFileName);
                                if (!variableListXmlList.Contains(variableListXml) && IsValidDownloadVariableList(variableListXml))
                                    variableListXmlList.Add(variableListXml);
                            }
                        }
                    }
                }

                //Add SP Variable List File
                localTargetFolderPath = CoreLocalSingleton.GetLocalFolderPath(systemProductInfo.SetupFolderUri, systemProductInfo.ShortName, systemProductInfo.PackageCode);
                // The system product's own folder is added after its components, so its
                // environment-specific list comes last in the order handed to UpdatePOD.
                variableListXml = Path.Combine(localTargetFolderPath, variableListXmlFileName);
                if (!variableListXmlList.Contains(variableListXml))
                    variableListXmlList.Add(variableListXml);

                if (SystemTrayHelper.SystemTrayHelperInstance.DownloadMode)
                {
                    // The scan of this folder applies only the underscore rule of
                    // IsValidDownloadVariableList, without the "org" check used for components.
                    foreach (string vlFileName in Directory.GetFiles(localTargetFolderPath, "VariablesList*.xml"))
                    {
                        variableListXml = Path.Combine(localTargetFolderPath, vlFileName);
                        if (!variableListXmlList.Contains(variableListXml) && IsValidDownloadVariableList(variableListXml)) variableListXmlList.Add(variableListXml);
                    }
                }
   
                // The count is logged before UpdatePOD, which is called with both flags false.
                LogHelper.LogHelperInstance.WriteTraceLog("variableListXmlList count", variableListXmlList.Count.ToString());

                //Update POD
                IUManagerHelper.UpdatePOD(variableListXmlList, false, false);
            }
        }

        private bool IsValidDownloadVariableList(string fileName)
        {
            // A file is rejected when its name, not its folder path, contains an underscore. For
            // example, VariablesList.xml passes and VariablesList_QA.xml is skipped.
            bool isValid = true;
            FileInfo fileInfo = new FileInfo(fileName);
            if (fileInfo.Name.Contains("_"))
                isValid = false;
            return isValid;
        }
    }
}
