/*
 * Tracks product download state, writes per-product download progress, copies downloaded media
 * into a staging folder, shows connection and prerequisite warning dialogs, and runs silent
 * upgrade, hotfix and repair work from timer ticks. Each product entry keeps its download state as
 * the string name of a DownloadStatus value, so the status checks compare against enum names
 * rather than enum values. Both tick handlers stop their timer on entry and restart it to keep
 * polling until DownloadWindow reports a completed or failed download, then hand off to install or
 * repair. They share _selectedUpgradeRecord, its setup path, and flags such as IsInProgress,
 * IsErrorDisplayed and IsSilentErrorDisplayed with the rest of the partial class.
 */
#region Using
using Melrilix.Pfx.NgDeploy.Client.CommonServices.Helper;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.RunAs;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NGDeploy.Shared.Helper.Msi;
using MELRILIX.CommonUIFramework.Controls;
using Melrilix.Pfx.NGDeploy.Shared.HotfixInterface;
using LaunchDarkly.Client;
using LaunchDarkly.Common;
using Infrastructure;
using Infrastructure.Events;
using Infrastructure.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows.Threading;
using System.Xml;
using System.Text;
using System.Xml.XPath;
using Melrilix.Prosystemfx.Osd.DataContracts;
using Melrilix.ProSystemFx.Security.Licensing.Proxy;
using System.Net.NetworkInformation;
using MELRILIX.Pfx.MDS.Proxies;
using Melrilix.Pfx.NGDeploy.Shared;
using DesktopSSOLib;
using Application = System.Windows.Application;
#endregion


namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    /// <summary>
    /// Wpf Service to Download Products
    /// </summary>
    public partial class InstallProductService : IInstallProductService
    {
        #region Public Methods
        /// <summary>
        /// Returns true if download status is 'InProgress'
        /// </summary>
        /// <returns></returns>
        private bool IsDownloadInProgress()
        {
            // Returns true on the first entry whose stored status string equals the enum name
            // InProgress; an empty collection falls through to false.
            foreach (SystemProductInfo systemProductInfo in InstallData)
            {
                if (systemProductInfo.DownloadStatus == DownloadStatus.InProgress.ToString())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// To check if download process has been paused
        /// </summary>
        public bool IsDownloadIsPaused()
        {
            // Same scan as IsDownloadInProgress but for the Paused name, so a single paused
            // product among completed ones is enough for true.
            foreach (SystemProductInfo systemProductInfo in InstallData)
            {
                if (systemProductInfo.DownloadStatus == DownloadStatus.Paused.ToString())
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// To write the product download progress to dummyium.download.status.xml file
        /// </summary>
        /// <param name="productinfo">Holds the Product Information </param>
        private void UpdateDownloadStatus(SystemProductInfo productinfo)
        {

            // Builds a fresh DownloadDetail snapshot from the product entry on each call;
            // LastUpdatedOn is stamped with the local time, formatted by the current culture.
            DownloadDetail currentdownloaddetail = new DownloadDetail();
            currentdownloaddetail.DownloadPath = productinfo.FolderPath;
            currentdownloaddetail.ProductName = productinfo.Title;
            currentdownloaddetail.ProductToken = productinfo.ProductToken;
            currentdownloaddetail.ReleaseGroupName = productinfo.ReleaseGroupName;
            currentdownloaddetail.LastUpdatedOn = DateTime.Now.ToString();
            currentdownloaddetail.ProductInstallType = productinfo.ProductInstallType;
            // Enum.Parse turns the stored status string back into the enum and throws for a string
            // it cannot map, so the status must have been written in a form DownloadStatus
            // accepts.
            currentdownloaddetail.DownloadStatus =
                (DownloadStatus)Enum.Parse(typeof(DownloadStatus), productinfo.DownloadStatus);
            currentdownloaddetail.ProductVersion = productinfo.ProductVersion.ToString();
            currentdownloaddetail.Description = productinfo.Description;
            currentdownloaddetail.ReleaseDate = productinfo.ReleaseDate.ToString();

            //if the file install is selected then it shows the overall status of installation while downlad itself.

            if (_viewPastDownloadService != null)
                this._viewPastDownloadService.WriteIntoDownloadStatusFile(currentdownloaddetail, productinfo.ProductInstallType);


            // The completed event is raised only for the DLMDownLoadClient client type and only
            // outside auto-update mode; every other case gets just the status file write.
            if ((_IUClientType == "DLMDownLoadClient") && (!SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode))
            {
                // Subscribers to the completed event receive the same DownloadDetail that was
                // written to the status file, passed in ActionCompletedEventArgs.Data.
                if (productinfo.DownloadStatus == DownloadStatus.Completed.ToString())
                {
                    ActionCompletedEventArgs args = new ActionCompletedEventArgs();
                    args.Data = currentdownloaddetail;
                    this.OnDownloadCompleted(args);
                }
            }
        }

        /// <summary>
        /// Reads the product variable list from application variable file
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        private Dictionary<string, string> ReadProductVariableList(string filepath)
        {
            // The dictionary is returned in every case. It is empty when the file is missing or
            // fails to load, and only partly filled if an exception is thrown midway through the
            // loop.
            Dictionary<string, string> returndictionary = new Dictionary<string, string>();

            try
            {
                if (File.Exists(filepath))
                {
                    var document = new XmlDocument();
                    document.Load(filepath);

                    // Selects every ConfigVariable element at any depth. The Name attribute
                    // becomes the key and the lower-case value attribute becomes the value, and
                    // GetAttribute gives an empty string for a missing attribute.
                    foreach (XPathNavigator nav in document.CreateNavigator().Select("//ConfigVariable"))
                    {
                        // Dictionary.Add throws on a repeated Name. That exception lands in the
                        // catch below and stops reading, so only the variables before the
                        // duplicate are kept.
                        returndictionary.Add(nav.GetAttribute("Name", string.Empty), nav.GetAttribute("value", string.Empty));
                    }
                }
                else
                    LogHelper.LogHelperInstance.WriteErrorLog("InstallProductService:ReadProductVariableList ", string.Format("{0} file does not exist", filepath));
            }
            catch (Exception e)
            {
                // Load and parse failures are logged and swallowed rather than rethrown, so
                // callers can get an empty result.
                LogHelper.LogHelperInstance.WriteErrorLog("InstallProductService:ReadProductVariableList ", e);
            }
            return returndictionary;
        }

        /// <summary>
        /// Gets the Release Group Info of the installed products
        /// </summary>
        private static void GetReleaseGroupInfo()
        {
            // Maps each installed product's key to its parsed install version, which is the input
            // the release group lookup takes.
            Dictionary<IUProductKeyEnum, Version> dictionary = new Dictionary<IUProductKeyEnum, Version>();

            foreach (SystemProductInfo systemProductInfo in _installDataCol.Where(systemProductInfo => systemProductInfo.InstalledInSystem))
            {
                // new Version throws on a null or malformed InstallVersion string, and Add throws
                // if two installed entries share a ProductKey; neither exception is caught here.
                dictionary.Add(systemProductInfo.ProductKey, new Version(systemProductInfo.InstallVersion));
            }

            if (dictionary.Count > 0)
            {
                // The lookup is skipped entirely when nothing is installed. Its result maps
                // product keys to release group names.
                Dictionary<IUProductKeyEnum, string> dReturnValues = CoreLocalSingleton.Instance.GetReleaseGroupList(dictionary);

                if (dReturnValues != null && dReturnValues.Count > 0)
                {
                    foreach (SystemProductInfo systemProductInfo in _installDataCol)
                    {
                        // Entries whose key is absent from the result keep their existing
                        // InstalledReleaseGroup.
                        if (dReturnValues.ContainsKey(systemProductInfo.ProductKey))
                            systemProductInfo.InstalledReleaseGroup = dReturnValues[systemProductInfo.ProductKey];
                    }
                }
            }
        }

        /// <summary>
        /// Checks if All products are downloaded or not 
        /// </summary>
        /// <returns></returns>
        private bool AreAllProductsDownloadComplete()
        {
            // Starts as true and is only ever cleared, so an empty InstallData counts as all
            // downloaded. Only the Pending status makes it false; InProgress, Paused or any other
            // status does not.
            bool returnfalue = true;

            // SDK products are excluded only when download mode is on and the SDKSwitch
            // application property holds non-blank text. For example, with the switch set, entries
            // [SDK: Pending, other: Completed] give true, while without it the same entries give
            // false.
            if (SystemTrayHelper.SystemTrayHelperInstance.DownloadMode && ((Application.Current.Properties.Contains("SDKSwitch") && Application.Current.Properties["SDKSwitch"] != null &&
                    !string.IsNullOrWhiteSpace(Application.Current.Properties["SDKSwitch"].ToString()))))
            {
                foreach (SystemProductInfo productInfo in InstallData)
                {
                    if (productInfo.ProductType != "SDK")
                    {
                        if (productInfo.DownloadStatus == DownloadStatus.Pending.ToString())
                        {
                            returnfalue = false;
                        }
                    }
                }
            }
            else
            {
                // Without the SDK switch, every product, SDK or not, must have left the Pending
                // state.
                foreach (SystemProductInfo productInfo in InstallData)
                {
                    if (productInfo.DownloadStatus == DownloadStatus.Pending.ToString())
                    {
                        returnfalue = false;
                    }
                }
            }
            return returnfalue;
        }

        /// <summary>
        /// Showes the Internet connection failure message and returns whether to restart or cancel the Web Exception.
        /// return 1 - Restart
        /// return 0 - Cancel
        /// </summary>
        private int ShowInternetFailureMessage()
        {
            // InstallData is cleared on both paths, so the product list is empty after this call
            // whether the user retries or not.
            int retVal = 0;
            if (InstallData != null)
                InstallData.Clear();

            // Unattended auto-update runs of the download client show no dialog. Instead the tray
            // is flagged as unable to connect, there is a three second pause, and then the tray
            // icon is removed and the application shut down.
            if (SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode && _IUClientType == "DLMDownLoadClient")
            {
                SystemTrayHelper.SystemTrayHelperInstance.UnableToConnect = true;
                Thread.Sleep(3000);
                SystemTrayHelper.SystemTrayHelperInstance.RemoveNotifyIcon();
                IUManagerHelper.ApplicationShutDown();
            }
            else
            {
                // The dialog text is a larger header run followed by the retry hint.
                // Convert.ToByte with base 16 parses each two-character hex string into one colour
                // component.
                List<Inline> messages = new List<Inline>();
                messages.Add(new Run(localizationService.GetString("PXMIUM_NoConnectSrvr", null) + Environment.NewLine) { FontSize = 18, Foreground = new SolidColorBrush(Color.FromRgb(Convert.ToByte("00", 16), Convert.ToByte("33", 16), Convert.ToByte("99", 16))) });
                messages.Add(new Run(localizationService.GetString("PFXIUM_CheckInternetRetry", null)));
                List<PFXMessageBoxCustomButtons> lstPFXMessageBoxCustomButtons = new List<PFXMessageBoxCustomButtons>();
                PFXMessageBoxCustomButtons btnRetry = new PFXMessageBoxCustomButtons(localizationService.GetString("PFXIUMRetry"), true, false);
                PFXMessageBoxCustomButtons btnCancel = new PFXMessageBoxCustomButtons(localizationService.GetString("PFXIUMCancel"), false, false) { IsCancel = true };
                lstPFXMessageBoxCustomButtons.Add(btnRetry);
                lstPFXMessageBoxCustomButtons.Add(btnCancel);
                // Blocks until the user closes the dialog; customSelectedButton then decides the
                // return value.
                switch (PFXMessageBoxN.Show(messages, IUManagerFields.IUM_ApplicationTitle, lstPFXMessageBoxCustomButtons, PFXMessageBoxImage.Warning).customSelectedButton)
                {
                    case PFXMessageBoxSelectedCustomButton.btnOption1:
                        // The first and third buttons map to 1; the second and no selection give
                        // -1, so the 0 initial value is returned only from the auto-update
                        // shutdown path.
                        retVal = 1;
                        break;
                    case PFXMessageBoxSelectedCustomButton.btnOption2:
                        retVal = -1;
                        break;
                    case PFXMessageBoxSelectedCustomButton.btnOption3:
                        retVal = 1;
                        break;
                    case PFXMessageBoxSelectedCustomButton.None:
                        retVal = -1;
                        break;

                }
            }
            return retVal;
        }

        /// <summary>
        /// Shows the Message related to the Tax not being Installed
        /// </summary>
        private void ShowTaxNotInstalledMessage()
        {
            List<Inline> messages = new List<Inline>();
            // Builds a header run and then two message lines, each followed by the same
            // ErrorItem1_2 string, and shows them with a single OK button and a warning icon.
            messages.Add(new Run(localizationService.GetString("PFXIUM_UI_RptMgrSrvr_ErrorHeader") + Environment.NewLine) { FontSize = 18, Foreground = new SolidColorBrush(Color.FromRgb(Convert.ToByte("00", 16), Convert.ToByte("33", 16), Convert.ToByte("99", 16))) });
            messages.Add(new Run(Environment.NewLine + localizationService.GetString("PFXIUM_UI_TaxNotInstalled_ErrorItem1_1")));
            messages.Add(new Run(" " + localizationService.GetString("PFXIUM_UI_TaxNotInstalled_ErrorItem1_2")));
            messages.Add(new Run(Environment.NewLine + localizationService.GetString("PFXIUM_UI_TaxNotInstalled_ErrorItem1_3")));
            messages.Add(new Run(" " + localizationService.GetString("PFXIUM_UI_TaxNotInstalled_ErrorItem1_2")));
            PFXMessageBoxN.Show(messages, IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Warning);
        }

        /// <summary>
        /// Shows the SSRS Pre-requisite not present message.
        /// </summary>
        private void ShowSSRSErrorMessage()
        {
            // The header and general description are always shown. Each missing prerequisite then
            // adds its own line, so the list names only what is absent.
            List<Inline> messages = new List<Inline>();
            messages.Add(new Run(localizationService.GetString("PFXIUM_UI_RptMgrSrvr_ErrorHeader") + Environment.NewLine) { FontSize = 18, Foreground = new SolidColorBrush(Color.FromRgb(Convert.ToByte("00", 16), Convert.ToByte("33", 16), Convert.ToByte("99", 16))) });
            messages.Add(new Run(Environment.NewLine + localizationService.GetString("PFXIUM_UI_RptMgrSrvr_ErrorDesc")));

            // IsSQLServer2008Installed, IsSSRS2008Installed and IsDocServerInstalled are read as
            // already set; this method does no detection of its own.
            if (!IsSQLServer2008Installed)
                messages.Add(new Run(Environment.NewLine + localizationService.GetString("PFXIUM_UI_RptMgrSrvr_ErrorItem1")));

            if (!IsSSRS2008Installed)
                messages.Add(new Run(Environment.NewLine + localizationService.GetString("PFXIUM_UI_RptMgrSrvr_ErrorItem2")));

            if (!IsDocServerInstalled)
            {
                messages.Add(new Run(Environment.NewLine + localizationService.GetString("PFXIUM_UI_RptMgrSrvr_ErrorItem3_1")));
                // The italic fragment is inserted only for the en_US culture. Other cultures go
                // straight from the first to the second part of the document server line.
                if (IULocalizationService.CultureName == IUCultureName.en_US)
                {
                    messages.Add(new Italic(new Run(" " + localizationService.GetString("PFXIU_UI_fx"))));
                }
                messages.Add(new Run(" " + localizationService.GetString("PFXIUM_UI_RptMgrSrvr_ErrorItem3_2")));
            }

            // The closing instruction puts the Close label in bold between the click prompt and
            // the footer text.
            messages.Add(new Run(Environment.NewLine + localizationService.GetString("PFX_IU_UI_Click")));
            messages.Add(new Bold(new Run(" " + localizationService.GetString("PFXIU_UI_Close"))));
            messages.Add(new Run(" " + localizationService.GetString("PFXIUM_UI_RptMgrSrvr_ErrorFooter")));
            PFXMessageBoxN.Show(messages, IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Warning);
        }

        /// <summary>
        /// Copy the downloaded folder name to staging directory.
        /// </summary>
        /// <param name="downloadedFolderList"></param>
        /// <param name="prereqFileList"></param>
        private void CopyDownloadedFoldertoStaging(Dictionary<string, string> downloadedFolderList, List<PrerequisiteProduct> prereqFileList)
        {
            // Stores the staging path in the stagingDirectory field as a fixed SingleMedia-Staging
            // folder under the user temp path. Its files are force-cleaned first, so content from
            // an earlier run does not carry over.
            stagingDirectory = Path.Combine(Path.GetTempPath(), "SingleMedia-Staging");
            Utils.ForceCleanDirectoryFiles(stagingDirectory);
            // Each key is a source folder and each value is the folder name it gets under staging.
            // For example, a key of C:\Cache\A with value ProdA is copied recursively to
            // <temp>\SingleMedia-Staging\ProdA.
            foreach (KeyValuePair<string, string> downloadedFolder in downloadedFolderList)
            {
                // Source folders that do not exist are skipped without logging.
                if (Directory.Exists(downloadedFolder.Key))
                    CopyFolder(downloadedFolder.Key, Path.Combine(stagingDirectory, downloadedFolder.Value));
            }
            if (prereqFileList != null && prereqFileList.Count > 0)
            {
                foreach (PrerequisiteProduct prereqFile in prereqFileList)
                {
                    // Each prerequisite file keeps its StoragePath-relative layout. It is copied
                    // from the install cache into the same relative path under staging,
                    // overwriting any file already there.
                    string sourceDirectory = Path.Combine(_installCacheLocation, prereqFile.StoragePath);
                    string destDirectory = Path.Combine(stagingDirectory, prereqFile.StoragePath);
                    if (!Directory.Exists(destDirectory))
                        Directory.CreateDirectory(destDirectory);
                    File.Copy(Path.Combine(sourceDirectory, prereqFile.FileName), Path.Combine(destDirectory, prereqFile.FileName), true);
                }
            }
            // In download mode, two fixed files from the cache's Prerequisite folder are also
            // copied. File.Copy throws if either source is absent, and nothing here catches that.
            if (SystemTrayHelper.SystemTrayHelperInstance.DownloadMode)
            {
                string prereqsourceFolder = Path.Combine(_installCacheLocation, "Prerequisite");
                string prereqDestDirectory = Path.Combine(stagingDirectory, "Prerequisite");
                if (!Directory.Exists(prereqDestDirectory))
                    Directory.CreateDirectory(prereqDestDirectory);
                LogHelper.LogHelperInstance.WriteTraceLog("CopyDownloadedFoldertoStaging -prereqsourceFolder", prereqsourceFolder);
                File.Copy(Path.Combine(prereqsourceFolder, "AvailablePodsInfo.xml"), Path.Combine(prereqDestDirectory, "AvailablePodsInfo.xml"), true);
                File.Copy(Path.Combine(prereqsourceFolder, "PODConfigurator.exe"), Path.Combine(prereqDestDirectory, "PODConfigurator.exe"), true);
            }

        }

        /// <summary>
        /// Copies a folder tree depth first. Files at the current level are copied with overwrite,
        /// then each subfolder is copied recursively under the same name, with destination folders
        /// created as needed. Destination files that are not in the source are left in place.
        /// </summary>
        public static void CopyFolder(string sourceFolder, string destFolder)
        {
            if (!Directory.Exists(destFolder))
                Directory.CreateDirectory(destFolder);
            string[] files = Directory.GetFiles(sourceFolder);
            foreach (string file in files)
            {
                string name = Path.GetFileName(file);
                string dest = Path.Combine(destFolder, name);
                File.Copy(file, dest, true);
            }
            string[] folders = Directory.GetDirectories(sourceFolder);
            foreach (string folder in folders)
            {
                string name = Path.GetFileName(folder);
                string dest = Path.Combine(destFolder, name);
                CopyFolder(folder, dest);
            }
        }

        /// <summary>
        /// Check if the client machine requires updating Office Framwork Plug In
        /// </summary>
        private void UpdateOfficeFrameWorkPluginFramwork()
        {
            //FB#198498 - In case of Download client the property should always be set to false.

            if (_IUClientType != "DLMDownLoadClient")
            {
                // Only the 3px product or its academic variant triggers the check. If both are
                // present, FirstOrDefault takes whichever comes first in InstallDataInfo as the
                // source of the available plug-in version.
                if (InstallDataInfo.Any(a => a.ProductKey == IUProductKeyEnum.ProSystem3px || a.ProductKey == IUProductKeyEnum.ProSystem3px_Academic))
                {
                    SystemProductInfo pro3 = InstallDataInfo.FirstOrDefault(a => a.ProductKey == IUProductKeyEnum.ProSystem3px || a.ProductKey == IUProductKeyEnum.ProSystem3px_Academic);
                    string availableFramworkVersion = pro3.OfficeFrameWorkPluginVersion;
                    string installedVersion = null;

                    // When the plug-in MSI is installed, the decision is a plain string comparison
                    // of the available version against the installed VersionString. Equal strings
                    // mean no update; any difference, including 1.0 against 1.0.0, means an
                    // update.
                    if (
                        MsiHelper.IsProductInstalled(
                            new Guid(OfficeFramworkPluginGuid)))
                    {
                        installedVersion = MsiHelper.GetVersionFromProductInfo(new Guid(OfficeFramworkPluginGuid), "VersionString").ToString();

                        LogHelper.LogHelperInstance.WriteTraceLog("InstallProductService:UpdateOfficeFrameWorkPluginFramwork  ", string.Format("{0} - availableframworkVersion", availableFramworkVersion));
                        LogHelper.LogHelperInstance.WriteTraceLog("InstallProductService:UpdateOfficeFrameWorkPluginFramwork  ", string.Format("{0} - installedVersion", installedVersion));
                        if (availableFramworkVersion == installedVersion)
                        {
                            ISOfficeFrameworkPlugInUpdateRequired = false;
                            return;
                        }

                        ISOfficeFrameworkPlugInUpdateRequired = true;
                        return;

                    }

                    //If framwork plugin is not installed - check if Ms Office is installed on machine - Installs only in the MsOffice is installed on the computer 
                    string isOfficeInstalled = Melrilix.Pfx.NGDeploy.Shared.HotfixInterface.Utility.GetInstalledMsOfficeString();

                    // When the plug-in is absent, it is marked for install only if an Office
                    // installation is detected; an empty result or the NoOffice name means no
                    // update.
                    if (string.IsNullOrEmpty(isOfficeInstalled) || isOfficeInstalled == OfficeType.NoOffice.ToString())
                    {
                        ISOfficeFrameworkPlugInUpdateRequired = false;
                        return;
                    }

                    ISOfficeFrameworkPlugInUpdateRequired = true;

                }
            }
        }

        /// <summary>
        /// Silent Timer Even Handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SilentTimer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped on entry so that work done in this tick cannot overlap the next
            // tick; each branch that still has work restarts it to poll again.
            _silentTimer.Stop();
            //Wait for the Download to complete and also for the Install is getting started.
            if (_isSlientInstallStarted)
            {
                //Since the _isSlientInstallStarted is set to true first and then the install progress will be tracked, adding this check to whether install is completed in order to proceed.
                if (_isSlientInstallCompleted)
                {
                    // Only a finished silent install ends this polling. UpdateInstallStatus is
                    // then called with the selected record and true, and the timer is not
                    // restarted.
                    UpdateInstallStatus(_selectedUpgradeRecord, true);
                }
                else
                    _silentTimer.Start();
            }
            else if (_isHotFixRunning)
            {
                // While the hotfix window still reports execution running, the tick only
                // reschedules itself.
                if (HotFixWindow.HotFIXExecutionIsRunning)
                    _silentTimer.Start();
                else
                {
                    _silentTimer.Stop();

                    RunAs.RunAs runas = new RunAs.RunAs();
                    _selectedUpgradeRecord.DownloadStatusText = localizationService.GetString("PFXIUM_Installing") + "...";
                    _selectedUpgradeRecord.DownloadStatus = localizationService.GetString("PFXIUM_Installing");
                    // The install location is wrapped in quotes so that a path with spaces stays
                    // one argument. For a record with ShortName Foo and location C:\Apps\My App,
                    // the arguments become /q Foo.xml TARGETDIR="C:\Apps\My App".
                    var quotedInstallLocation = string.Format("\"{0}\"", UpgradeInstallLocation);
                    var upgradeArgs = "/q " + _selectedUpgradeRecord.ShortName + ".xml" + " TARGETDIR=" + quotedInstallLocation;
                    runas.RunApplication(_selectedUpgradeRecordSetupPath, upgradeArgs);

                    //Add some delay to ensure install is complete and AP table is updated, then check result
                    Thread.Sleep(500);
                    // Success is judged by whether the record's MSI product code is registered as
                    // installed after the pause, not by any return value from the launched setup.
                    bool installComplete = MsiHelper.IsProductInstalled(_selectedUpgradeRecord.ProductCode);
                    IsInstallInProgress = false;
                    if (installComplete)
                    {
                        // On success, the office node release is registered as Success under a
                        // wait cursor on the main window, and the record then shows the upgrade
                        // complete text; otherwise it shows the incomplete text.
                        using (new WaitCursorIndicator(Application.Current.MainWindow))
                        {
                            var iuMngrHelper = new IUManagerHelper();
                            LogHelper.LogHelperInstance.WriteTraceLog("SilentTimer_Tick", "Calling RegisterOfficeNodeRelease with the _selectedUpgradeRecord : " + _selectedUpgradeRecord.Title);
                            iuMngrHelper.RegisterOfficeNodeRelease(_selectedUpgradeRecord.ProductCode, _selectedUpgradeRecord.ProductKey, InstallStatusCodeEnum.Success);
                        }
                        _selectedUpgradeRecord.DownloadStatusText = localizationService.GetString("PFXIU_UI_Status_UpgradeComplete");
                        _selectedUpgradeRecord.DownloadStatus = localizationService.GetString("PFXIU_UI_Status_UpgradeComplete");
                    }
                    else
                    {
                        _selectedUpgradeRecord.DownloadStatusText = localizationService.GetString("PFXIU_UI_Status_Incomplete");
                        _selectedUpgradeRecord.DownloadStatus = localizationService.GetString("PFXIU_UI_Status_Incomplete");
                    }

                    UpdateInstallStatus();

                    _silentTimer.Stop();
                    _isHotFixRunning = false;
                    // Setting _silentTimer to null ends hotfix polling for good; any later use of
                    // _silentTimer needs a new instance assigned first.
                    _silentTimer = null;

                }
            }
            else
            {
                // With neither an install nor a hotfix under way, the tick waits on
                // DownloadWindow's result. Completed starts the install, Failed ends the silent
                // run with an error, and any other result keeps polling.
                if (DownloadWindow.CurrentDownloadStatus == DownloadResultEnum.Completed)
                {
                    LogHelper.LogHelperInstance.WriteAuditLog("SilentTimer_Tick", "CurrentDownloadStatus = Complete for _selectedUpgradeRecord = " + _selectedUpgradeRecord.ShortName);
                    // A record that already shows the localized incomplete text is not installed;
                    // the run is flagged as a displayed error instead and the timer stays stopped.
                    if (_selectedUpgradeRecord.DownloadStatus != localizationService.GetString("PFXIU_UI_Status_Incomplete"))
                    {
                        _selectedUpgradeRecord.DownloadStatus = localizationService.GetString("PFXIUM_Installing");
                        _selectedUpgradeRecord.DownloadStatusText = localizationService.GetString("PFXIUM_Installing") + "...";
                        Thread.Sleep(500); // This is to make sure that previous stock application install is finished when FOR stock is also being upgraded simultaneously. It may get into conflict.
                        bool executeImmediately = false;

                        // Install receives the selected record and its setup path. The timer is
                        // then restarted so that later ticks can check the silent-install flags.
                        executeImmediately = Install(_selectedUpgradeRecord, true, executeImmediately, _selectedUpgradeRecordSetupPath);

                        _silentTimer.Start();
                    }
                    else
                    {
                        // IsSilentErrorDisplayed is set together with IsErrorDisplayed in every
                        // error exit of both tick handlers.
                        IsErrorDisplayed = true;
                        IsSilentErrorDisplayed = true;
                    }
                }
                else if (DownloadWindow.CurrentDownloadStatus == DownloadResultEnum.Failed)
                {
                    // On a failed download, the error flags are set, progress is cleared and
                    // ForceUpgradeManager is given the -2 run-app message; the timer is left
                    // stopped.
                    IsErrorDisplayed = true;
                    IsSilentErrorDisplayed = true;
                    IsInProgress = false;
                    _silentTimer.Stop();
                    ForceUpgradeManager.SetRunAppMessage("ForceUpgradeRunApp: -2");
                }

                else
                {
                    _silentTimer.Start();
                }
            }
        }

        /// <summary>
        /// Polls the download in the same way as SilentTimer_Tick but ends in a repair rather than
        /// an install. After a completed download it picks the repair arguments, runs the repair
        /// and records the outcome in ISRepairScucess.
        /// </summary>
        private void SilentRepairTimer_Tick(object sender, EventArgs e)
        {
            string FmThisMethodName = "InstallProductService.SilentRepairTimer_Tick";
            _silentRepairTimer.Stop();

            if (DownloadWindow.CurrentDownloadStatus == DownloadResultEnum.Completed)
            {
                if (_selectedUpgradeRecord.DownloadStatus != localizationService.GetString("PFXIU_UI_Status_Incomplete"))
                {
                    _selectedUpgradeRecord.DownloadStatus = localizationService.GetString("PFXIUM_Installing");
                    _selectedUpgradeRecord.DownloadStatusText = localizationService.GetString("PFXIUM_Installing") + "...";
                    Thread.Sleep(500); // This is to make sure that previous stock application install is finished when FOR stock is also being upgraded simultaneously. It may get into conflict.

                    int repairReturn;
                    string args;
                    // Arguments normally target the selected record's own XML. The combined
                    // AllProductsXML.xml is used only when the POD has changed and more than one
                    // selected, installed product exists, none of them ADSComponent, DocumentDSP
                    // or DataMigration. For example, two such products give /q /r
                    // AllProductsXML.xml, and one gives /q /r Foo.xml.
                    if (IUManagerHelper.IsPODChanged)
                    {
                        var installedProds = InstallDataInfo.Where(a => a.IsSelected && a.InstalledInSystem).ToList();

                        if (installedProds.Any(a => a.ShortName == "ADSComponent" || a.ShortName == "DocumentDSP" || a.ShortName == "DataMigration"))
                        {
                            args = "/q /r " + _selectedUpgradeRecord.ShortName + ".xml";
                        }
                        else if (installedProds != null && installedProds.Count > 1)
                        {
                            args = "/q /r AllProductsXML.xml";
                        }
                        else
                        {
                            args = "/q /r " + _selectedUpgradeRecord.ShortName + ".xml";
                        }
                    }
                    else
                    {
                        args = "/q /r " + _selectedUpgradeRecord.ShortName + ".xml";
                    }

                    // When a setup launch is needed, the repair runs through the setup with the
                    // chosen arguments and its return code decides the outcome. Otherwise the
                    // product code goes to OperatorRepairProduct and the arguments are not used.
                    if (IsSetupLaunchRequired(_selectedUpgradeRecord))//FB-223390
                    {
                        repairReturn = LaunchSetupForSilentRepair(_selectedUpgradeRecord, args);

                        //FB 135203 - releasing Maintainance mode lock
                        Thread.Sleep(1000);

                        // The progress flags are cleared after the one second pause and before the
                        // result is checked, for both success and failure.
                        IsInProgress = false;
                        IsInstallInProgress = false;

                        // A zero return marks success. Any other code is passed to UpdateError
                        // together with the record, and ISRepairScucess is cleared.
                        if (repairReturn == 0) //This is success condition
                        {
                            ISRepairScucess = true;
                        }
                        else
                        {
                            UpdateError(FmThisMethodName, _selectedUpgradeRecord, null, true, repairReturn);
                            ISRepairScucess = false;
                        }
                    }
                    else
                    {
                        LogHelper.LogHelperInstance.WriteAuditLog("SilentRepairTimer_Tick-Repair", "CoreLocalSingleton.Instance.OperatorRepairProduct  called" + _selectedUpgradeRecord.Title);
                        CoreLocalSingleton.Instance.OperatorRepairProduct(_selectedUpgradeRecord.ProductCode);
                    }

                }
                else
                {
                    // A completed download whose record already shows the incomplete text skips
                    // the repair, marks the error as displayed and sends the -2 run-app message.
                    IsInProgress = false;
                    IsErrorDisplayed = true;
                    IsSilentErrorDisplayed = true;
                    ForceUpgradeManager.SetRunAppMessage("ForceUpgradeRunApp: -2");
                }
            }
            else if (DownloadWindow.CurrentDownloadStatus == DownloadResultEnum.Failed)
            {
                IsInProgress = false;
                IsErrorDisplayed = true;
                IsSilentErrorDisplayed = true;
                ISRepairScucess = false;
                // The repair timer was stopped on entry and is not restarted here, so a failed
                // download ends the repair polling.
                _silentTimer.Stop();
                ForceUpgradeManager.SetRunAppMessage("ForceUpgradeRunApp: -2");
            }
            else
            {
                // Any other download result keeps polling by restarting the repair timer.
                _silentRepairTimer.Start();
            }
        }

        #endregion
    }
}
