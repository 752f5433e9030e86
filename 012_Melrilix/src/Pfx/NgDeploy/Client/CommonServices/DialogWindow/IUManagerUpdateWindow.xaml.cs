/*
 * Runs the update check for the IU Manager client, prompts the user to download a newer client
 * setup when one exists, and otherwise hands off to the next startup window. The constructor sets
 * up the progress display and starts a 500 ms DispatcherTimer; all of the work happens in its Tick
 * handler. On the first tick the handler checks for maintenance and updates. If the user accepts
 * an update, StartDownloadClientSetup queues the download, sets _downloadStarted and restarts the
 * timer. Later ticks then poll the streaming client until it is no longer busy, and either run the
 * setup or report the failure and shut down.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.ServiceModel;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Threading;
using MELRILIX.CommonUIFramework.Controls;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.Helper;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.UpdateWcfServiceProxy;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming;
using System.Windows.Interop;
using System.Drawing;
using Melrilix.Pfx.NGDeploy.Shared.HotfixInterface;
using System.Collections.Generic;
using System.Windows.Media;
using Infrastructure.Interfaces;
using System;
using System.Threading;
using System.Configuration;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.DialogWindow
{
    /// <summary>
    /// Interaction logic for IUManagerUpdateWindow.xaml
    /// </summary>
    public partial class IUManagerUpdateWindow : Window
    {
        /// <summary>
        /// Created once in the constructor and shared by StartDownloadClientSetup, which queues the
        /// download, and the Tick handler, which polls its IsBusy and Status.
        /// </summary>
        private FileStreamingClient _fileStreamingClient;
        private DispatcherTimer _timer;
        /// <summary>
        /// Switches the Tick handler between its two jobs: false means the update check still has
        /// to run, and true means it is polling a download that StartDownloadClientSetup queued.
        /// </summary>
        private bool _downloadStarted;
        /// <summary>
        /// Set by StartDownloadClientSetup and later passed to RunClientSetup once the download
        /// completes, so both must agree on the same temp path.
        /// </summary>
        private string _localSetupFilePath;
        /// <summary>
        /// The install-type setting is read when the window is constructed and compared against
        /// ApplicationType names throughout, so it decides which branches run.
        /// </summary>
        private string _iuClientType = ConfigurationManager.AppSettings["IUInsatllType"].ToString();
        IULocalizationService localizationService = new IULocalizationService();
        #region constructor

        public IUManagerUpdateWindow()
        {
            InitializeComponent();
            SetPropertyCheckUpdateProgressWindow();

            // The page size comes from FileStreamingUtility both here and for each queued
            // download.
            _fileStreamingClient = new FileStreamingClient(new ServiceProxy(), FileStreamingUtility.GetPageSize());

            // The first tick fires about 500 ms after construction, which lets the progress window
            // appear before the update check starts on the UI thread.
            _timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(500) };
            _timer.Tick += _timer_Tick;
            _timer.Start();
        }

        #endregion

        #region method

        private void _timer_Tick(object sender, EventArgs e)
        {
            // Stopping the timer first keeps ticks from piling up while modal message boxes or
            // service calls run; each path that needs another tick restarts it explicitly.
            _timer.Stop();

            if (_downloadStarted)
            {
                LogHelper.LogHelperInstance.WriteTraceLog("IUManagerUpdateWindow", "Download in progress");
                // While the download is still running, the handler restarts the timer and returns,
                // so the status is polled about every 500 ms until IsBusy turns false.
                if (_fileStreamingClient.IsBusy)
                {
                    _timer.Start();
                    return;
                }

                if (_fileStreamingClient.Status == FileStreamingClientStatusEnum.Completed)
                {
                    LogHelper.LogHelperInstance.WriteTraceLog("IUManagerUpdateWindow", "Download Completed");

                    // The window is hidden before the downloaded setup is launched.
                    Hide();
                    IUManagerUpdateHelper.RunClientSetup(_localSetupFilePath);
                }
                else if (_fileStreamingClient.Status == FileStreamingClientStatusEnum.Failed)
                {
                    PFXMessageBoxN.Show(
                        localizationService.GetString("PFXIU_UI_ErrorDownloading") + _fileStreamingClient.RuntimeInfo.ErrorMessage);
                    IUManagerHelper.ApplicationShutDown();
                }
                else
                {
                    // Once IsBusy is false, only Completed and Failed are handled; any other
                    // status throws here.
                    throw new ApplicationException("Should never hit this line");
                }                
            }
            else
            {
                var isUpdateAvalaible = false;
                var isMaintenanceInProgress = false;

                // The maintenance check runs only for OpServer installs whose isolated-storage
                // mode is primary server; every other install type goes straight to the update
                // check.
                if (_iuClientType == ApplicationType.OpServer.ToString())
                {
                    IsolatedStorageHelper.SetOPIUManagerModes();
                    if (IsolatedStorageHelper.IsPrimaryServerMode)
                    {
                        LogHelper.LogHelperInstance.WriteTraceLog("IUManagerUpdateWindow", "Check for Maintenance In progress in Central Server.");
                        var maintenaceService = new MaintenanceService();
                        var maintenance = maintenaceService.GetCurrentInProgressActiveMaintenance();
                        // All three conditions are needed: a non-null maintenance record with
                        // status InProgress that is also active. When they hold, the update check
                        // is skipped and the user-account window opens directly.
                        if (maintenance != null && maintenance.MaintenanceStatus == ScheduleMaintenanceInfo.MaintenanceScheduleStatus.InProgress && maintenance.IsActive)
                        {
                            isMaintenanceInProgress = true;
                            LogHelper.LogHelperInstance.WriteTraceLog("IUManagerUpdateWindow", "Central Server Maintenance is In progress");
                        }
                    }
                }

                if (!isMaintenanceInProgress)
                {
                    // In auto-update or auto-run mode no check is made, so isUpdateAvalaible stays
                    // false and the flow goes to the "no updates" branch.
                    if (!AutoUpdateSingleton.IsAutoUpdate && !SystemTrayHelper.SystemTrayHelperInstance.AutoRunMode)
                    {
                        bool isRetry;
                        // When a RetryRequiredException is thrown, the whole check, including the
                        // SaaS account and POD lookup, is repeated. The loop continues until one
                        // attempt finishes without that exception.
                        do
                        {
                            try
                            {
                                var hasCustomerNumber = true;
                                // SaaS clients without a stored account number skip the update
                                // check altogether, which leaves isUpdateAvalaible false.
                                if (_iuClientType == ApplicationType.SAASClient.ToString())
                                {
                                    var accountNumber = PreferenceManager.GetAccountNumber();
                                    if (string.IsNullOrEmpty(accountNumber))
                                        hasCustomerNumber = false;
                                    else
                                    {
                                        //check if the POD changed from store value from what we read new.
                                        var activePODName = PreferenceManager.ReadPreferences().PODName;
                                        // The endpoint is set from the account number and the
                                        // stored POD name before the update check, so that
                                        // IsNewIUManagerAvailable queries the POD that was just
                                        // resolved.
                                        PodHelper.PodHelperInstance.SetEndpoint(accountNumber, activePODName);
                                        // IsPODChanged is raised only when the helper's POD name
                                        // differs from a non-null stored name.
                                        if (PodHelper.PodHelperInstance.PODName != activePODName && activePODName != null)
                                        {
                                            IUManagerHelper.IsPODChanged = true;
                                        }

                                    }


                                }
                                if (hasCustomerNumber)
                                {
                                    isUpdateAvalaible = IUManagerUpdateHelper.IsNewIUManagerAvailable();
                                }

                                isRetry = false;
                            }
                            catch (RetryRequiredException)
                            {
                                isRetry = true;
                            }
                        } while (isRetry);
                    }
                    if (isUpdateAvalaible)
                    {
                        var run1 = new Run("\n" + localizationService.GetString("PFXIU_UI_ProSystem"));
                        var italicpfx = new Italic(new Run(" " + localizationService.GetString("PFXIU_UI_fx")));
                        var run2 = new Run( " " + localizationService.GetString("PFXIUM_DetectedIUUpdate"));
                        var run3 = new Run(" " + localizationService.GetString("PFXIU_UI_MELRILIX"));
                        var run4 = new Run(" " + localizationService.GetString("MELRILIX_IUM_Title"));
                        var run5 = new Run( " " +localizationService.GetString("PFXDLM_DetectedIUUpdate"));
                        List<Inline> inlines = new List<Inline>();
                        // The checks are ordered so that Italian culture wins over the client
                        // type. For example, an Italian SaaS client shows run3 followed by run2,
                        // not run4 followed by run2. DLM clients show run5 alone, and all other
                        // types show run1, the italic run and run2.
                        if (IULocalizationService.CultureName == IUCultureName.Ita)
                        {
                            inlines.Add(run3);
                            inlines.Add(run2);
                        }
                        else if(_iuClientType == ApplicationType.SAASClient.ToString())
                        {
                            inlines.Add(run4);
                            inlines.Add(run2);
                        }
                        else if(_iuClientType == ApplicationType.DLMDownLoadClient.ToString())
                        {
                            inlines.Add(run5);
                        }
                        else {
                            inlines.Add(run1);
                            inlines.Add(italicpfx);
                            inlines.Add(run2);
                        }
                        if (PFXMessageBoxN.Show(inlines, IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.YesNo, PFXMessageBoxImage.Question).resultType == PFXMessageBoxResult.Yes)
                        {
                            // DLM clients skip the privileged delete and only change the status
                            // text before the download starts.
                            if (_iuClientType == ApplicationType.DLMDownLoadClient.ToString())
                            {
                                SecondMessageLbl.Text = "\n" + localizationService.GetString("PFX_IUM_DLM_DownLoad_Updates");
                            }
                            else
                            {
                                try
                                {
                                    using (UpdateWcfServiceClient updateWcfServiceClient = new UpdateWcfServiceClient())
                                    {
                                        // The update service deletes HotfixInfo.xml from the
                                        // Updates storage before the new setup is downloaded.
                                        updateWcfServiceClient.DeleteFileWithPrivilege(IsolatedStorageHelper.FileTypeEnum.Updates.ToString(), "HotfixInfo.xml", IUManagerHelper.GetEnviornmentContext());
                                        updateWcfServiceClient.Close();
                                    }
                                }
                                catch (CommunicationException commEx)
                                {
                                    // If the update service cannot be reached, the user is
                                    // prompted to restart it and the error is logged, but the
                                    // download still goes ahead below.
                                    IUManagerUpdateHelper.ShowRestartUpdateService();
                                    LogHelper.LogHelperInstance.WriteErrorLog("IUManagerUpdateWindow.Timer-CommunicationException", commEx.ToString());
                                }

                                SecondMessageLbl.Text = "\n" + localizationService.GetString("PFXIUM_DOWNLOADUPDATE");
                            }

                            StartDownloadClientSetup();
                        }
                        else
                        {
                            IUManagerHelper.ApplicationShutDown();
                        }
                    }
                    else
                    {
                        // When a shutdown is already under way, the handler returns here; the
                        // timer stays stopped and the Tick handler stays attached.
                        if (IUManagerHelper.ISShutdown)
                        {
                            return;
                        }
                        LogHelper.LogHelperInstance.WriteTraceLog("IUManagerUpdateWindow", "Updates are not available");
                        //since not updates are available, we want to close this window and initialize the user account window.
                        Hide();
                        if (Application.Current != null)
                        {
                            if (_iuClientType == ApplicationType.DLMDownLoadClient.ToString())
                            {
                                LogHelper.LogHelperInstance.WriteTraceLog("IUManagerUpdateWindow", "Launch Gfx Start");
                                IGFXService gFXServiceproxy = new GFXService();
                                // For DLM clients a failed GFX authentication shuts the
                                // application down. In auto-update mode this happens only when
                                // AutoDeleteOption is NoOption; in any other mode it always
                                // happens. A successful authentication leads to no further action
                                // here.
                                if (!gFXServiceproxy.Authenticate())
                                {
                                    if (SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode)
                                    {
                                        if (PreferenceManager.ReadPreferences().AutoDeleteOption == AutoDeleteOptions.NoOption)
                                        {
                                            LogHelper.LogHelperInstance.WriteTraceLog("IUManagerUpdateWindow", "Gfx Start Authenticate failed");
                                            IUManagerHelper.ApplicationShutDown();
                                        }
                                    }
                                    else
                                    {
                                        IUManagerHelper.ApplicationShutDown();
                                    }
                                }
                            }
                            else
                            {
                                var userAccount = new UserAccount();
                                // For non-DLM clients the user-account window becomes the
                                // application's main window.
                                Application.Current.MainWindow = userAccount;
                            }
                        }
                        // With no update to download, the handler is detached; the timer is
                        // already stopped, so it will not tick again.
                        _timer.Tick -= _timer_Tick;
                    }
                }
                else
                {
                    Hide();
                    if (Application.Current != null)
                    {
                        UserAccount userAccount = new UserAccount();
                        Application.Current.MainWindow = userAccount;
                    }
                    // This maintenance path mirrors the no-update path for non-DLM clients, except
                    // that it runs whatever the install type is.
                    _timer.Tick -= _timer_Tick;
                }
            }
        }


        void StartDownloadClientSetup()
        {
            try
            {
                // The string cases match the ApplicationType names. For example, "OpClient"
                // downloads IUManagerClientSetup\ClientSetup.exe to
                // %TEMP%\NGDeploy\IUManagerClientSetup\ClientSetup.exe, while "OpServer" uses the
                // IUManagerServerSetup folder for both paths.
                switch (_iuClientType)
                {
                    case "SAASClient":
                    case "OpClient":
                    case "DLMDownLoadClient":
                        _localSetupFilePath = Path.Combine(Path.GetTempPath(), @"NGDeploy\IUManagerClientSetup\ClientSetup.exe");
                        _fileStreamingClient.QueueFileDownload(_localSetupFilePath, @"IUManagerClientSetup\ClientSetup.exe", "", FileStreamingUtility.GetPageSize(), true);
                        break;
                    case "OpServer":
                        _localSetupFilePath = Path.Combine(Path.GetTempPath(), @"NGDeploy\IUManagerServerSetup\ClientSetup.exe");
                        _fileStreamingClient.QueueFileDownload(_localSetupFilePath, @"IUManagerServerSetup\ClientSetup.exe", "", FileStreamingUtility.GetPageSize(), true);
                        break;
                    default:
                        throw new ApplicationException(string.Format(localizationService.GetString("PFXIUM_TypeNotSupported"), _iuClientType));
                }
                // Both steps run only after a download has been queued. They make the next tick
                // poll the download, not repeat the update check.
                _downloadStarted = true;
                _timer.Start();
            }
            catch (Exception ex)
            {
                // An unsupported type, or a queueing error, lands here. _downloadStarted stays
                // false and the timer is not restarted, so no further ticks run.
                LogHelper.LogHelperInstance.WriteErrorLog("IUManagerUpdateWindow.StartDownloadClientSetup", ex);
                PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_DownloadException"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.YesNo, PFXMessageBoxImage.Error);
            }
        }

        #region SetPropertyCheckUpdateProgressWindow

        /// <summary>
        /// Sets the required properties of this check for updates progress window.
        /// </summary>
        private void SetPropertyCheckUpdateProgressWindow()
        {
            //Set IU Manager Title
            Title = IUManagerFields.IUM_ApplicationTitle;
            MessageLbl.Text = localizationService.GetString("PFXIUM_PleaseWait");
            btnCancel.Content = localizationService.GetString("PFXIUMCancel");
            MessageLbl.FontSize = 16;
            // Each two-character hex string is parsed with base 16 into one byte of the RGB
            // colour; the same colour is used for the label and for the window foreground.
            MessageLbl.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte("00", 16), System.Convert.ToByte("33", 16), System.Convert.ToByte("99", 16)));
            Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte("00", 16), System.Convert.ToByte("33", 16), System.Convert.ToByte("99", 16)));
            if (_iuClientType == ApplicationType.DLMDownLoadClient.ToString())
            {
                SecondMessageLbl.Text = "\n" + localizationService.GetString("PFXIUM_DLM_CheckingUpdates");
            }
            else
            {
                SecondMessageLbl.Text = "\n" + localizationService.GetString("PFXIUM_CheckingUpdates");
            }
            // The stock system Asterisk icon is converted from its Win32 handle into a WPF image
            // source.
            MessageIcon.Source = Imaging.CreateBitmapSourceFromHIcon(SystemIcons.Asterisk.Handle, Int32Rect.Empty, null);
            MessageIcon.Visibility = System.Windows.Visibility.Visible;
            // The progress bar stays indeterminate because the check gives no progress figure.
            prbbox.IsIndeterminate = true;

        }

        #endregion

        /// <summary>
        /// To Close The Check For The Updates Once The Cancel Button is pressed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel shuts down the whole application, not just this window.
            IUManagerHelper.ApplicationShutDown();
        }

        #endregion
    }
}
