/*
 * Moves a repository folder to a new location and repoints the services that use it, while showing
 * progress in a window whose close box is removed. The saved preferences decide which path runs.
 * On a central server, a background task copies the source tree into the emptied target while a
 * one-second DispatcherTimer compares folder sizes to drive the progress bar. It then updates the
 * IIS configuration, the database path and the variable-list XML in that order, and the timer
 * closes the window once the task clears _isinProgress. On a remote server, the local repository
 * WCF service is told the new root and asked to sync missing releases, and it reports progress
 * back through NotifyProgessToClient. Only the two-argument constructor sets the folders and
 * starts any work, which begins on Loaded.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.ServiceModel;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Interop;
using System.Windows.Threading;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NGDeploy.Shared.Helper.Msi;
using Melrilix.Pfx.NgDeploy.Client.CommonServices;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.Helper;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.LocalRepositoryServiceProxy;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.UpdateWcfServiceProxy;
using MELRILIX.CommonUIFramework.Controls;
using MethodInvoker = System.Windows.Forms.MethodInvoker;

namespace Melrilix.Pfx.NgDeploy.Client.OPServerCommon
{
    /// <summary>
    /// Interaction logic for NewRepositoryCopy.xaml
    /// </summary>
    public partial class NewRepositoryCopy : Window, ILocalRepositoryServiceCallback
    {
        #region Private properties

        private static string IUMANAGER_VARIABLELIST_FILENAME = "IUVariablelist.xml";
        /// <summary>
        /// Passed to MsiHelper as a product code to look up that product's "InstallLocation", which
        /// the variable-list paths below are combined with.
        /// </summary>
        private static string IUSERVER_PRODUCTCODE = "{F20877D3-4157-4EC8-B879-DB1093656D86}";
        /// <summary>
        /// Compared with the first attribute of each ConfigVariable node; the node that matches
        /// gets its second attribute set to the target folder.
        /// </summary>
        private static string _repositoryLocationVariable = "{REPOSITORY_NGSHARE_FOLDER}";
        private static string _iuvariableListXmlPath = "NGDeployInjectionRoot\\IUManagerServerSetup\\VariableListXml";
        private static string _iuManagerIngectionSetupPath = "NGDeployInjectionRoot\\IUManagerServerSetup\\Setup";

        #endregion

        #region Constructor
        private IULocalizationService localizationService = new IULocalizationService();
        /// <summary>
        /// Set true only on the central path. The background task sets it false when the central
        /// work finishes, the timer tick then closes the window, and OnClosing reads it to decide
        /// whether to cancel and clean up.
        /// </summary>
        private bool _isinProgress = false;
        private bool _isCentralServer = false;
        private DispatcherTimer _timer, _remoteTimer;
        /// <summary>
        /// Together with WS_SYSMENU, used in the Loaded handler to clear the system-menu bit from
        /// the window style.
        /// </summary>
        private const int GWL_STYLE = -16;
        private const int WS_SYSMENU = 0x00080000;
        /// <summary>
        /// Total size of the source tree in bytes, used both as the progress bar maximum and as the
        /// denominator of the percentage.
        /// </summary>
        private double repositorySize = 0;
        private CancellationTokenSource tokenSource;
        /// <summary>
        /// Set when copying throws, so that OnClosing also empties the partially written target.
        /// </summary>
        private bool exceptionOccurred = false;
        private bool _remoteServerRepositoryConfigurationinProgress = false;
        string sourceDir = string.Empty;
        string targetDir = string.Empty;

        /// <summary>
        /// Only builds the XAML. It sets no folders, no flags and no Loaded handler, so no work
        /// starts from this constructor.
        /// </summary>
        public NewRepositoryCopy()
        {
            InitializeComponent();
        }

        public NewRepositoryCopy(string sourceDirectory, string targetDirectory)
        {
            InitializeComponent();
            sourceDir = sourceDirectory;
            targetDir = targetDirectory;

            // Without preference data _isCentralServer stays false, so the remote path is taken.
            OPPreferencesData data = OPServerPreferenceManger.GetPreferencesData();
            if (data != null)
            {
                _isCentralServer = data.ISPrimaryServer;
            }

            // The size is measured only for a non-empty source. For example, a source totaling
            // 2,000,000 bytes sets prbbox.Maximum to 2000000, so bar values are byte counts.
            if (String.Empty != sourceDir)
            {
                repositorySize = GetDirectorySize(sourceDir);
                prbbox.Maximum = repositorySize;
            }
            this.Title = IUManagerFields.IUM_ApplicationTitle;

            // Every run after the first carries a leading space, so the runs join into one spaced
            // sentence when added in order.
            Inline completing = new Run(localizationService.GetString("PFXIUM_Completing"));
            Inline proSystem = new Run(" " + localizationService.GetString("PFXIU_UI_ProSystem"));
            Inline italicFix = new Italic(new Run(" " + localizationService.GetString("PFXIU_UI_fx")));
            Inline completenewRep = new Run(" " + localizationService.GetString("PFXIUM_CompleteNewRepConfig"));
            Inline MELRILIX = new Run(" " + localizationService.GetString("PFXIU_UI_MELRILIX"));

            // Clearing first keeps any inlines defined in the XAML from being shown ahead of the
            // built message.
            if (MessageLbl.Inlines.Count > 0)
                MessageLbl.Inlines.Clear();

            // The German message uses the PFXIU_UI_MELRILIX text in place of the two product-name
            // runs.
            if (IULocalizationService.CultureName == IUCultureName.de_DE)
            {
                MessageLbl.Inlines.Add(completing);
                MessageLbl.Inlines.Add(MELRILIX);
                MessageLbl.Inlines.Add(completenewRep);
            }
            else
            {
                MessageLbl.Inlines.Add(completing);
                MessageLbl.Inlines.Add(proSystem);
                MessageLbl.Inlines.Add(italicFix);
                MessageLbl.Inlines.Add(completenewRep);
            }
            SecondMessageLbl.Text = localizationService.GetString("PFXIUM_SYNC_MSGINFO");
            // Converts the Win32 exclamation icon handle into a WPF bitmap for the image control.
            imgsync.Source = Imaging.CreateBitmapSourceFromHIcon(SystemIcons.Exclamation.Handle, Int32Rect.Empty, null);
            // The timer is created here but not started. CopyFilesToNewRepositoryLocation starts
            // it after the target has been emptied, and the remote path creates no timer.
            if (_isCentralServer)
            {
                _isinProgress = true;
                _timer = new DispatcherTimer();
                _timer.Interval = TimeSpan.FromMilliseconds(1000);
                _timer.Tick += _timer_Tick;
            }
            else
            {
                _remoteServerRepositoryConfigurationinProgress = true;
            }
            // Work starts on Loaded so the window handle exists when the style is changed.
            this.Loaded += NewRepositoryCopy_Loaded;
        }

        /// <summary>
        /// Set by SyncMissingReleasesToLocalRepository and kept beyond that call, because the
        /// service's progress callbacks arrive later. NotifyProgessToClient closes it on completion
        /// or error.
        /// </summary>
        private LocalRepositoryServiceClient LocalRepositoryServiceClientProxy { get; set; }

        private void NewRepositoryCopy_Loaded(object sender, RoutedEventArgs e)
        {
            var interopHelper = new WindowInteropHelper(this);
            var privateHwnd = interopHelper.Handle;
            // Reads the current style and ANDs it with the complement of WS_SYSMENU. For example,
            // 0x16CF0000 becomes 0x16C70000, which removes the title-bar close box.
            ManagedWrapper.ManagedWrapperInstance.ManagedSetWindowLong(privateHwnd,
                GWL_STYLE, ManagedWrapper.ManagedWrapperInstance.ManagedGetWindowLong(privateHwnd, GWL_STYLE) & ~WS_SYSMENU);
            // The token is given to StartNew, so the task is skipped if cancelled before it runs.
            // The worker also checks it inside ClearFolder and CopyAll.
            tokenSource = new CancellationTokenSource();
            CancellationToken token = tokenSource.Token;
            Task.Factory.StartNew(() =>
            {
                UpdateRepositoryLoation(token);
            }, token);
        }

        /// <summary>
        /// Cancelling only takes effect at the next check, which happens at the start of each
        /// directory in CopyAll. ClearFolder then empties the target but keeps the folder itself.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (_isinProgress)
            {
                _timer.Stop();
                tokenSource.Cancel();
                ClearFolder(targetDir);
                LogHelper.LogHelperInstance.WriteAuditLog("NewRepositoryCopy.OnClosing",
                    "Copying files to new repository location is in Progress failed");
            }
            if (exceptionOccurred)
            {
                ClearFolder(targetDir);
            }
            base.OnClosing(e);
        }

        /// <summary>
        /// Runs every second on the UI thread. Once the background task has cleared _isinProgress,
        /// the window closes, and OnClosing skips its in-progress cleanup.
        /// </summary>
        private void _timer_Tick(object sender, EventArgs e)
        {
            UpdateProgressStatus();
            if (!_isinProgress)
            {
                _timer.Stop();
                Close();
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, so each dialog or control update it reaches is marshalled
        /// through the Dispatcher.
        /// </summary>
        private void UpdateRepositoryLoation(CancellationToken cts)
        {
            if (_isCentralServer)
            {
                cts = ConfigureCentralOfficeRepository(cts);
                // Cleared whether the central steps succeeded or failed, so the next timer tick
                // closes the window in both cases.
                _isinProgress = false;
            }
            else
            {
                cts = ConfigureRemoteOfficeRepository(cts);
                _remoteServerRepositoryConfigurationinProgress = false;
            }
        }

        /// <summary>
        /// Syncing releases is requested only after the service accepts the new root. A refusal
        /// shows the failure message and closes the window.
        /// </summary>
        private CancellationToken ConfigureRemoteOfficeRepository(CancellationToken cts)
        {
            bool configCurrentRepository = ConfigureCurrentOfficeLocalRepository();
            if (configCurrentRepository)
            {
                SyncMissingReleasesToLocalRepository();
            }
            else
            {
                ShowRemoteConfigurationFailure();
            }
            return cts;
        }

        private void ShowRemoteConfigurationFailure()
        {
            // Dispatcher.Invoke is synchronous, so the background thread waits here until the
            // message box is dismissed and the window closes.
            this.Dispatcher.Invoke(DispatcherPriority.Render, (MethodInvoker)delegate
            {
                PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_NewRepository_Failure"), IUManagerFields.IUM_ApplicationTitle,
                    PFXMessageBoxButtons.OK, PFXMessageBoxImage.Information);
                Close();
            });
        }

        private void SyncMissingReleasesToLocalRepository()
        {
            InstanceContext uiContext = null;
            try
            {
                // The window itself is the callback instance, because it implements
                // ILocalRepositoryServiceCallback, so the service's progress reports land in
                // NotifyProgessToClient.
                uiContext = new InstanceContext(this);
                LocalRepositoryServiceClientProxy = new LocalRepositoryServiceClient(uiContext);
                Guid referenceId = new Guid();
                // The returned info is passed unchanged into the sync request on the same proxy.
                OfficeLocalRepositoryInfo mydata = LocalRepositoryServiceClientProxy.GetCurrentOfficeLocalRepositoryInfo(referenceId);
                LocalRepositoryServiceClientProxy.SyncMissingReleasesToLocalRepository(mydata);

            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("OPServerHelper.GetRepositoryRootPath", ex);
                if (LocalRepositoryServiceClientProxy != null)
                {
                    // Abort tears the channel down without a graceful close, which works even when
                    // the channel has faulted.
                    LocalRepositoryServiceClientProxy.Abort();
                }
                ShowRemoteConfigurationFailure();
            }
        }

        /// <summary>
        /// Uses its own CallbackHandler and a local proxy in a using block, separate from the
        /// LocalRepositoryServiceClientProxy property. It returns the service's answer, or false if
        /// any exception is thrown.
        /// </summary>
        private bool ConfigureCurrentOfficeLocalRepository()
        {
            bool configrationStatus = false;
            try
            {
                CallbackHandler handler = new CallbackHandler();
                var uiContext = new InstanceContext(handler);
                using (LocalRepositoryServiceClient LocalRepositoryServiceClientProxy = new LocalRepositoryServiceClient(uiContext))
                {
                    OfficeLocalRepositoryInfo _officeLocalRepositoryInfo = new OfficeLocalRepositoryInfo();
                    _officeLocalRepositoryInfo.LocalRepositoryRootPath = targetDir;

                    if (_officeLocalRepositoryInfo != null)
                    {
                        configrationStatus = LocalRepositoryServiceClientProxy.ConfigureCurrentOfficeLocalRepository(_officeLocalRepositoryInfo);
                    }
                    LocalRepositoryServiceClientProxy.Close();
                    return configrationStatus;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("OPServerHelper.GetRepositoryRootPath", ex);
                return false;
            }
        }


        /// <summary>
        /// Each step runs only if the previous one returned true. A failure at any step logs which
        /// step failed and shows the same failure message, and the later steps are not attempted.
        /// </summary>
        private CancellationToken ConfigureCentralOfficeRepository(CancellationToken cts)
        {
            //Copy the files to new repository location
            if (CopyFilesToNewRepositoryLocation(sourceDir, targetDir, cts))
            {
                if (UpdateIISConfiguration(sourceDir, targetDir))
                {
                    //update the DB and IUVariableListXML with new location
                    if (UpdateNewRepositoryLocationInDB())
                    {
                        LogHelper.LogHelperInstance.WriteErrorLog("UpdateNewRepositoryLocation", "Update database with new location successfull");
                        //update IUManager IUVariableList XML
                        if (UpdateIUVariableListXML())
                        {
                            LogHelper.LogHelperInstance.WriteErrorLog("UpdateNewRepositoryLocation", "Updated IUVariableListXML with new location successfull");
                            // Reached only when the copy, IIS, database and XML steps have all
                            // succeeded.
                            OPServerHelper.RegisterPendingMaintenanceTask();
                        }
                        else
                        {
                            LogHelper.LogHelperInstance.WriteErrorLog("UpdateNewRepositoryLocation", "IUVariableListXML update with new repository location failed.");
                            this.Dispatcher.Invoke(DispatcherPriority.Render, (MethodInvoker)delegate
                            {
                                PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_NewRepository_Failure"), IUManagerFields.IUM_ApplicationTitle,
                                    PFXMessageBoxButtons.OK, PFXMessageBoxImage.Information);
                            });
                        }
                    }
                    else
                    {
                        LogHelper.LogHelperInstance.WriteErrorLog("UpdateNewRepositoryLocation", "Database update with new repository location failed.");
                        this.Dispatcher.Invoke(DispatcherPriority.Render, (MethodInvoker)delegate
                        {
                            PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_NewRepository_Failure"), IUManagerFields.IUM_ApplicationTitle,
                                PFXMessageBoxButtons.OK, PFXMessageBoxImage.Information);
                        });
                    }
                }
                else
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("UpdateNewRepositoryLocation", "IIS Configuration with new repository location failed.");
                    this.Dispatcher.Invoke(DispatcherPriority.Render, (MethodInvoker)delegate
                    {
                        PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_NewRepository_Failure"), IUManagerFields.IUM_ApplicationTitle,
                            PFXMessageBoxButtons.OK, PFXMessageBoxImage.Information);
                    });
                }
            }
            else
            {
                LogHelper.LogHelperInstance.WriteErrorLog("UpdateNewRepositoryLocation", "Copy files to new location failed");
                this.Dispatcher.Invoke(DispatcherPriority.Render, (MethodInvoker)delegate
                {
                    PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_NewRepository_Failure"), IUManagerFields.IUM_ApplicationTitle,
                        PFXMessageBoxButtons.OK, PFXMessageBoxImage.Information);
                });
            }

            return cts;
        }

        /// <summary>
        /// Any exception from the service call is logged and reported as false.
        /// </summary>
        private bool UpdateIISConfiguration(string sourceDir, string targetDir)
        {
            bool result = false;
            try
            {
                UpdateWcfServiceClient serviceClient = new UpdateWcfServiceClient();
                result = serviceClient.UpdateIISConfiguration(sourceDir, targetDir);
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("UpdateIISConfiguration", ex.ToString());
            }

            return result;
        }

        /// <summary>
        /// Edits a temporary copy of the variable-list XML and has the update service copy it over
        /// the original, then deletes the files in the setup injection folder through the same
        /// service. It returns true only when the install location and the XML folder are found and
        /// every step completes without throwing.
        /// </summary>
        private bool UpdateIUVariableListXML()
        {
            bool xmlUpdatestatus = false;
            try
            {
                //Read IU server install location
                string iuServerInstallLocation = MsiHelper.GetStringFromProductInfo(new Guid(IUSERVER_PRODUCTCODE), "InstallLocation");
                string orignalFilePath = string.Empty;
                // The file name is fixed, so each run reuses and overwrites the same file in the
                // user's temp folder.
                string tempFilePath = Path.Combine(Path.GetTempPath(), IUMANAGER_VARIABLELIST_FILENAME);

                // An empty install location or a missing XML folder leaves the status false
                // without any log entry.
                if (!string.IsNullOrEmpty(iuServerInstallLocation))
                {
                    string vrListXmlDir = Path.Combine(iuServerInstallLocation, _iuvariableListXmlPath);
                    string injectedPath = Path.Combine(iuServerInstallLocation, _iuManagerIngectionSetupPath);
                    if (Directory.Exists(vrListXmlDir))
                    {
                        orignalFilePath = Path.Combine(vrListXmlDir, IUMANAGER_VARIABLELIST_FILENAME);
                        XmlDocument xmlDocument = new XmlDocument();
                        if (File.Exists(orignalFilePath))
                        {
                            File.Copy(orignalFilePath, tempFilePath, true);
                            xmlDocument.Load(tempFilePath);
                        }
                        else
                        {
                            LogHelper.LogHelperInstance.WriteErrorLog("UpdateIUVariableListXML() Error:", IUMANAGER_VARIABLELIST_FILENAME + " is not found to load.");
                            return false;
                        }

                        // Matching relies on attribute order, with the name first and the value
                        // second. Only the first match is changed, and if none matches, the file
                        // is saved unchanged and still reported as updated.
                        foreach (XmlNode xmlNode in xmlDocument.SelectNodes("ConfigVariables/ConfigVariable"))
                        {
                            if (xmlNode.Attributes[0].Value.Equals(_repositoryLocationVariable))
                            {
                                xmlNode.Attributes[1].Value = targetDir;
                                LogHelper.LogHelperInstance.WriteTraceLog("UpdateIUVariableListXML()",
                                    string.Format("Updated the node {0} with the value {1}", _repositoryLocationVariable, targetDir));
                                break;
                            }
                        }
                        xmlDocument.Save(tempFilePath);

                        using (UpdateWcfServiceClient clientService = new UpdateWcfServiceClient())
                        {
                            Dictionary<string, string> dicFileInfo = new Dictionary<string, string>();
                            // The key is the edited temp file and the value is the original path
                            // it replaces, so the original is rewritten through the service rather
                            // than written directly here.
                            dicFileInfo.Add(tempFilePath, orignalFilePath);
                            clientService.CopyLocalPacakgeToInstallCache(dicFileInfo);
                            //Clean-up folder
                            if (Directory.Exists(injectedPath))
                            {
                                // Only files directly in the setup folder are deleted; subfolders
                                // are left.
                                string[] files = Directory.GetFiles(injectedPath);
                                if (files.Length > 0)
                                {
                                    foreach (var filePath in files)
                                    {
                                        clientService.DeleteFileWithPrivilege("FileSystem", filePath, IUManagerHelper.GetEnviornmentContext());
                                    }
                                }
                            }
                        }
                        xmlUpdatestatus = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("ReplaceIUManagerTokens", ex);
                xmlUpdatestatus = false;
            }
            return xmlUpdatestatus;
        }

        /// <summary>
        /// Delegates to OPServerHelper.SetRepositoryRootPath. A false result or an exception is
        /// logged, and the method returns false.
        /// </summary>
        private bool UpdateNewRepositoryLocationInDB()
        {
            bool isDBUpdateSuccess = false;
            try
            {
                bool isUpdateSuccess = OPServerHelper.SetRepositoryRootPath(targetDir);
                if (isUpdateSuccess)
                {
                    isDBUpdateSuccess = true;
                    LogHelper.LogHelperInstance.WriteTraceLog("UpdateNewRepositoryLocationInDB",
                        "Updated the new repository path in database");
                }
                else
                {
                    LogHelper.LogHelperInstance.WriteTraceLog("UpdateNewRepositoryLocationInDB",
                    "Failed to Update the new repository path in database");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("UpdateNewRepositoryLocationInDB", ex.Message);
            }

            return isDBUpdateSuccess;
        }


        /// <summary>
        /// Empties the folder but keeps the folder itself. DirectoryInfo.GetFiles throws if the
        /// folder does not exist.
        /// </summary>
        private void ClearFolder(string folderPath)
        {
            DirectoryInfo _Dir = new DirectoryInfo(folderPath);
            // Delete to file
            foreach (FileInfo _file in _Dir.GetFiles())
            {
                _file.Delete();
            }
            // Delete to Directory
            foreach (DirectoryInfo _subDirectory in _Dir.GetDirectories())
            {
                _subDirectory.Delete(true);
            }
        }


        /// <summary>
        /// Cancellation is checked once before deleting starts; the deletion itself is not
        /// interrupted.
        /// </summary>
        private void ClearFolder(string folderPath, CancellationToken cts)
        {
            if (cts.IsCancellationRequested)
            {
                cts.ThrowIfCancellationRequested();
            }
            DirectoryInfo _Dir = new DirectoryInfo(folderPath);
            // Delete to file
            foreach (FileInfo _file in _Dir.GetFiles())
            {
                _file.Delete();
            }
            // Delete to Directory
            foreach (DirectoryInfo _subDirectory in _Dir.GetDirectories())
            {
                _subDirectory.Delete(true);
            }
        }


        /// <summary>
        /// Creating the folder is harmless if it already exists. Emptying it before starting the
        /// timer makes the first size reading start near zero, so leftover files cannot inflate the
        /// percentage. Any exception, including cancellation, is logged, sets exceptionOccurred and
        /// returns false.
        /// </summary>
        private bool CopyFilesToNewRepositoryLocation(string sourceDirectory, string targetDirectory, CancellationToken cts)
        {
            bool copyStatus = false;
            try
            {
                Directory.CreateDirectory(targetDirectory);
                ClearFolder(targetDirectory, cts);
                _timer.Start();
                DirectoryInfo source = new DirectoryInfo(sourceDirectory);
                DirectoryInfo target = new DirectoryInfo(targetDirectory);

                CopyAll(source, target, cts);
                copyStatus = true;
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("CopyFilesToNewRepositoryLocation", ex.Message);
                exceptionOccurred = true;
            }
            return copyStatus;
        }

        /// <summary>
        /// Recursive copy with overwrite. For a source holding file f and subfolder B with file g,
        /// it copies f into the target, creates target\B, then recurses to copy g. Cancellation is
        /// checked on entry to each directory, not between files.
        /// </summary>
        private void CopyAll(DirectoryInfo source, DirectoryInfo target, CancellationToken cts)
        {
            if (cts.IsCancellationRequested)
            {
                cts.ThrowIfCancellationRequested();
            }

            if (Directory.Exists(target.FullName) == false)
            {
                Directory.CreateDirectory(target.FullName);
            }

            // Copy each file into it’s new directory.
            foreach (FileInfo fi in source.GetFiles())
            {
                Console.WriteLine(@"Copying {0}\{1}", target.FullName, fi.Name);
                fi.CopyTo(Path.Combine(target.ToString(), fi.Name), true);
            }

            // Copy each subdirectory using recursion
            foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
            {
                    DirectoryInfo nextTargetSubDir = target.CreateSubdirectory(diSourceSubDir.Name);
                    CopyAll(diSourceSubDir, nextTargetSubDir, cts);
            }
           

        }

        /// <summary>
        /// Rounds the target's share of the source size to a whole percent. For example, 1,500,000
        /// of 2,000,000 bytes gives 75. Any ratio that rounds to 100 (99.5% and up) sets the bar to
        /// exactly the maximum.
        /// </summary>
        private void UpdateProgressStatus()
        {
            double sizeOfNewRepository = GetDirectorySize(targetDir);
            double progressPercentage = Math.Round(sizeOfNewRepository / repositorySize * 100);
            if (progressPercentage == 100)
            {
                sizeOfNewRepository = repositorySize;
            }
            this.Dispatcher.Invoke(DispatcherPriority.Render,
     (System.Windows.Forms.MethodInvoker)delegate
     {
         lblPercentage.Content = progressPercentage.ToString() + "%";
         prbbox.Value = sizeOfNewRepository;
     });
            // Pauses the calling thread for 100 ms after each update.
            System.Threading.Thread.Sleep(100);
        }

        /// <summary>
        /// Recursively sums file lengths in bytes over all nested folders. An empty folder gives 0,
        /// and a missing path throws.
        /// </summary>
        public double GetDirectorySize(string path)
        {
            string[] files = Directory.GetFiles(path);
            string[] dirs = Directory.GetDirectories(path);

            double size = files.Sum(x => new FileInfo(x).Length);

            foreach (var directory in dirs)
            {
                size += GetDirectorySize(directory);
            }
            return size;
        }

        /// <summary>
        /// Callback from the local repository service during the sync. The verification and
        /// IIS-reset phases switch the bar to indeterminate, and other phases switch it back.
        /// Completed triggers the IIS update with both folders, and every report sets the bar to
        /// the reported progress.
        /// </summary>
        public void NotifyProgessToClient(MissingReleasesSyncStatus CallBackStatus)
        {
            try
            {
                if (CallBackStatus.ReleaseSyncStatus == ReleaseSyncStatus.StaticSiteVerification
                    || CallBackStatus.ReleaseSyncStatus == ReleaseSyncStatus.Iis_Reset)
                {
                    this.Dispatcher.Invoke(DispatcherPriority.Render,
             (System.Windows.Forms.MethodInvoker)delegate
             {
                 prbbox.IsIndeterminate = true;
             });
                }
                else
                {
                    this.Dispatcher.Invoke(DispatcherPriority.Render,
       (System.Windows.Forms.MethodInvoker)delegate
       {
           prbbox.IsIndeterminate = false;
       });
                }
                if (CallBackStatus.ReleaseSyncStatus == ReleaseSyncStatus.Error)
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("NewRepostoryCopy-NotifyProgessToClient",
                        string.Format(CallBackStatus.Message));
                }
                if (CallBackStatus.ReleaseSyncStatus == ReleaseSyncStatus.Completed)
                {
                    UpdateIISConfiguration(sourceDir, targetDir);
                }
                this.Dispatcher.Invoke(DispatcherPriority.Render,
                    (DispatcherOperationCallback)delegate(object arg)
                    {
                        prbbox.Value = CallBackStatus.Progress;
                        return CallBackStatus.ReleaseSyncStatus;
                    }, this);
            }
            finally
            {
                // Being in a finally block, the window is hidden rather than closed and the stored
                // proxy is closed on Completed or Error, even if an earlier UI update threw.
                if (CallBackStatus.ReleaseSyncStatus == ReleaseSyncStatus.Completed ||
                    CallBackStatus.ReleaseSyncStatus == ReleaseSyncStatus.Error)
                {
                    this.Dispatcher.Invoke(DispatcherPriority.Render,
                    (MethodInvoker)delegate { Hide(); });
                    LocalRepositoryServiceClientProxy.Close();

                }
            }
        }
        #endregion
    }
}
