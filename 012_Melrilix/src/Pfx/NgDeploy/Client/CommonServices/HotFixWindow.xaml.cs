/*
 * Runs a modal progress window that downloads the eligible hotfixes, has the update service
 * execute them, and then reports the outcome. Once the window has loaded, a BackgroundWorker does
 * the work in order. It builds a download list, queues each item on the file-streaming client and
 * polls until it completes. It then persists each hotfix's state through the WCF client, starts
 * server-side execution and blocks on a named pipe until the server stops sending status lines. On
 * completion the UI thread shows failures or a reboot prompt and clears eligibility. On error it
 * offers a retry that reuses the same download list.
 */
using System;
using System.Threading;
using System.Windows;
using System.ComponentModel;
using System.Windows.Documents;
using System.Windows.Interop;
using System.Windows.Media;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.IO.Pipes;
using System.Reflection;
using System.Security.Principal;
using System.ServiceModel.Channels;
using System.Text;
using System.Windows.Controls;

using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.Common.Helpers;
using Melrilix.Pfx.NGDeploy.Shared.HotfixInterface;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming;
using MELRILIX.CommonUIFramework.Controls;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.Helper;

using Melrilix.Pfx.NgDeploy.Client.CommonServices.UpdateWcfServiceProxy;
using Melrilix.ProSystemFx.Security.Licensing.Proxy;
using System.ServiceModel.Configuration;
using Utility = Melrilix.Pfx.NGDeploy.Shared.HotfixInterface.Utility;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    /// <summary>
    /// Interaction logic for HotFixWindow.xaml
    /// </summary>
    public partial class HotFixWindow : Window
    {
        #region private variables

        /// <summary>
        /// Supplies every user-visible string on this window; the keys are looked up when the
        /// labels and message boxes are built.
        /// </summary>
        private IULocalizationService localizationService = new IULocalizationService();
        /// <summary>
        /// Replaced with a new worker on every run of DownloadAndInstallAllHotfixes, so handlers
        /// from an earlier run never fire on the current one.
        /// </summary>
        private BackgroundWorker bgWorker = new BackgroundWorker();
        /// <summary>
        /// Shared by every queued download; the DoWork polling loop reads its Status to decide when
        /// each item is finished. The parameterless constructor leaves it unset.
        /// </summary>
        private FileStreamingClient _fileStreamingClient;

        /// <summary>
        /// Set by either start-download method after a successful queue call, and reset when the
        /// user chooses retry.
        /// </summary>
        private bool _downloadStarted;

        /// <summary>
        /// Input to CalculateALLAvailableHotFix; the server-side step instead reads eligible
        /// hotfixes from HotFixManager.
        /// </summary>
        private IEnumerable<Hotfix> _eligibleHotFixList;

        /// <summary>
        /// Assigned here and again in each constructor; both give the same CommonApplicationData
        /// path.
        /// </summary>
        readonly string appDataDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        /// <summary>
        /// Root under which every download lands; it is built with a trailing backslash, so
        /// relative repository paths are combined under it.
        /// </summary>
        readonly string _localInstallCacheFolder;
        /// <summary>
        /// Written by StartDownloadFile or CreateLocalDownloadFolder and then read by
        /// DownloadCurrentHotFix, so it always holds the folder of the most recently queued item.
        /// </summary>
        private string localAbsoluteFolderPath;
        /// <summary>
        /// Decides whether a reboot prompt or a cancelled retry shuts the application down
        /// (ApplyDownload, ApplyManually) or only closes this window.
        /// </summary>
        private CurrentActivity _currentActivity;
        /// <summary>
        /// Win32 GetWindowLong/SetWindowLong index for the window style, used with WS_SYSMENU to
        /// strip the system menu.
        /// </summary>
        private const int GWL_STYLE = -16;
        private const int WS_SYSMENU = 524288;

        /// <summary>
        /// Static, so it is shared by all instances; it is set to the download list count at the
        /// start of each DoWork run.
        /// </summary>
        private static int _totalcount = 0;
        /// <summary>
        /// Filled by CalculateALLAvailableHotFix and kept across a retry so the same items are
        /// downloaded again without being recalculated.
        /// </summary>
        private List<DownloadHotFix> _hotFixDownloadList;
        /// <summary>
        /// Set true by the silent constructor and false when a silent run closes without retry, so
        /// other code can see that a silent run is active.
        /// </summary>
        public static bool HotFIXExecutionIsRunning = false;

        #endregion

        /// <summary>
        /// While true, Window_Closing cancels every close request; it is cleared before any path
        /// that closes the window.
        /// </summary>
        private bool isHotfixExecutionInProcess = false;
        /// <summary>
        /// Field rather than local so the finally block in WaitForHotfixExecution can close it even
        /// when Connect or reading throws.
        /// </summary>
        NamedPipeClientStream pipeClient;
        
        /// <summary>
        /// Sets up only the UI text and the cache path; the download client, lists and activity
        /// stay unset.
        /// </summary>
        public HotFixWindow()
        {
            InitializeComponent();
            SetPropertyCheckUpdateProgressWindow();
            appDataDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            _localInstallCacheFolder = appDataDirectory + @"\ELDETEC\" + IUManagerFields.InstallCacheFolder + @"\InstallCache\";
        }

        /// <summary>
        /// Interactive constructor: builds the progress UI, removes the system menu and prepares an
        /// empty download list for the run started in Window_Loaded.
        /// </summary>
        public HotFixWindow(IEnumerable<Hotfix> eligibleHotFixList, CurrentActivity currentActivity)
        {
            InitializeComponent();
            SetPropertyCheckUpdateProgressWindow();

            // Reads the current window style, clears the WS_SYSMENU bit (value & ~524288) and
            // writes it back, which removes the title bar menu and close box.
            IntPtr windowHandle = new System.Windows.Interop.WindowInteropHelper(this).Handle;
            int r = ManagedWrapper.ManagedWrapperInstance.ManagedGetWindowLong(windowHandle, GWL_STYLE);
            ManagedWrapper.ManagedWrapperInstance.ManagedSetWindowLong(windowHandle, GWL_STYLE, r & ~WS_SYSMENU);

            // The page size read here is used again per file in StartDownloadFile.
            _fileStreamingClient = new FileStreamingClient(new ServiceProxy(), FileStreamingUtility.GetPageSize());

            appDataDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            _localInstallCacheFolder = appDataDirectory + @"\ELDETEC\" + IUManagerFields.InstallCacheFolder + @"\InstallCache\";
            _currentActivity = currentActivity;
            // Cleared before any hotfix runs so ProcessAllHotfixExecutionInfo alone decides
            // whether a reboot is flagged for this run.
            MsiExecHelper.rebootRequired = false;

            _eligibleHotFixList = eligibleHotFixList;
            _hotFixDownloadList = new List<DownloadHotFix>();
            
        }

        /// <summary>
        /// Silent variant: it does not call SetPropertyCheckUpdateProgressWindow or change the
        /// window style, and it marks the static silent and running flags.
        /// </summary>
        public HotFixWindow(IEnumerable<Hotfix> eligibleHotFixList, CurrentActivity currentActivity, bool IsSilent)
        {
            InitializeComponent();

            _fileStreamingClient = new FileStreamingClient(new ServiceProxy(), FileStreamingUtility.GetPageSize());

            appDataDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            _localInstallCacheFolder = appDataDirectory + @"\ELDETEC\" + IUManagerFields.InstallCacheFolder + @"\InstallCache\";
            _currentActivity = currentActivity;
            MsiExecHelper.rebootRequired = false;

            _eligibleHotFixList = eligibleHotFixList;
            _hotFixDownloadList = new List<DownloadHotFix>();
            // Stays true until RunWorkerCompleted finishes a silent run without a retry.
            HotFIXExecutionIsRunning = true;
            _isSielent = IsSilent;
        }

        #region Window Events

        /// <summary>
        /// The flag is raised before the worker starts, so the window cannot be closed until the
        /// worker's completion handler clears it.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            isHotfixExecutionInProcess = true;
            DownloadAndInstallAllHotfixes();
        }

        /// <summary>
        /// Setting e.Cancel while execution is in progress keeps the user from closing the window
        /// mid-download or mid-install.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (isHotfixExecutionInProcess)
            {
                e.Cancel = true;
            }
            else
            {
                e.Cancel = false;
            }
        }

        #endregion


        /// <summary>
        /// Sleeps 10 ms per step between start and end and reports the value end at each step, so
        /// it both delays and pushes one fixed value. For example, (50, 60) gives ten reports of 60
        /// over about 100 ms. When start equals end nothing happens; for index below 50, index/50
        /// is 0, so the call inside the download loop reports nothing.
        /// </summary>
        private void ReportProgress(int start, int end)
        {
            if(start < end)
            {
                for (int i = start; i < end; i++)
                {
                    Thread.Sleep(10);
                    bgWorker.ReportProgress(end);
                }            
            }
            else if(end < start)
            {
                for (int j = start; j > end; j--)
                {
                    Thread.Sleep(10);
                    bgWorker.ReportProgress(end);
                }
            }
        }

        /// <summary>
        /// Builds and starts the background run. DoWork runs off the UI thread; ProgressChanged and
        /// RunWorkerCompleted run on the thread that started the worker, here the UI thread from
        /// Window_Loaded or ShowErrorMessage.
        /// </summary>
        private void DownloadAndInstallAllHotfixes()
        {
            string thisAPI = "DownloadAndInstallAllHotfixes";
            // A fresh worker each time, so a retry does not attach a second set of handlers to the
            // old worker.
            bgWorker = new BackgroundWorker();
            bgWorker.WorkerSupportsCancellation = true;
            bgWorker.WorkerReportsProgress = true;
            bgWorker.DoWork += delegate(object s, DoWorkEventArgs args)
            {
                // On a retry the list from the previous run is reused; recalculating would append
                // every item again, because CalculateALLAvailableHotFix never clears it.
                if (ISRetry == false)
                {
                    this.CalculateALLAvailableHotFix();
                }
                // A count of 0 skips downloads entirely but still persists state and starts
                // server-side execution.
                _totalcount = this._hotFixDownloadList.Count;

                #region Download all the Eligible Hotfix Files/Folders

                if (_totalcount > 0)
                {
                    for (int index = 0; index < _totalcount; index++)
                    {
                        // Integer division, so the reported end value only grows past 0 once index
                        // reaches 50.
                        ReportProgress(0, index/50);
                        // Only queues the download; completion is detected by the polling loop
                        // below.
                        this.DownloadCurrentHotFix(this._hotFixDownloadList[index]);
                        try
                        {
                            //This while loop is required to wait till current download get completed
                            //Its due to asynchronous download mechanism before download of next hotfix
                            bool CheckDownloadStaus = false;
                            // Polls once per second with no time limit: Failed throws, Completed
                            // ends the loop, and any other status keeps waiting.
                            do
                            {
                                Thread.Sleep(1000);
                                if (_fileStreamingClient.Status == FileStreamingClientStatusEnum.Failed)
                                {
                                    CheckDownloadStaus = false;
                                    LogHelper.LogHelperInstance.WriteErrorLog("HotFixWindow.StartDownloadFolder", "Unable to download file");
                                    throw new ApplicationException("Unable to download");
                                }
                                else CheckDownloadStaus = FileStreamingClientStatusEnum.Completed != _fileStreamingClient.Status ? true : false;    
                            } while (CheckDownloadStaus);
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogHelperInstance.WriteErrorLog("HotFixWindow.StartDownloadFolder", ex.ToString());
                            // Wrapping rethrows out of DoWork, so RunWorkerCompleted receives it
                            // in args.Error and shows the retry prompt.
                            throw new System.ApplicationException(ex.ToString());
                        }
                    }
                }
                #endregion
                // Cleared once downloads succeed, so a later failure in execution or in the pipe
                // wait still leads to a full recalculation next time.
                ISRetry = false;

                #region Execute Installation/Execution of Hotfixes at Server Side

                // Five property records per eligible hotfix; empty strings replace the two
                // location values when InputArguments is null.
                var hotfixInfoList = new List<Melrilix.Pfx.NGDeploy.Shared.Helper.SaveHotfixInfo>();
                // Uses HotFixManager's eligible list, not _eligibleHotFixList. Each item's
                // in-memory status is reset to NotAttempted before being persisted.
                foreach (var elig in HotFixManager.GetHotFixManager().GetEligibleHotfixes())
                {
                    elig.CurrentExecutionStatus = ExecutionStatus.NotAttempted;

                    //Add in-memory instances to the SaveHotfixInfo sendable object
                    hotfixInfoList.Add(new Melrilix.Pfx.NGDeploy.Shared.Helper.SaveHotfixInfo
                    {
                        EligibleHotfixName = elig.Name,
                        PropertyToBeSaved = "CurrentExecutionStatus",
                        ValueToBeSaved = ExecutionStatus.NotAttempted.ToString()
                    });

                    hotfixInfoList.Add(new Melrilix.Pfx.NGDeploy.Shared.Helper.SaveHotfixInfo
                    {
                        EligibleHotfixName = elig.Name,
                        PropertyToBeSaved = "IsEligible",
                        ValueToBeSaved = "true"
                    });

                    hotfixInfoList.Add(new Melrilix.Pfx.NGDeploy.Shared.Helper.SaveHotfixInfo
                    {
                        EligibleHotfixName = elig.Name,
                        PropertyToBeSaved = "DownloadRootLocation",
                        ValueToBeSaved = elig.InputArguments != null ? elig.InputArguments.DownloadRootLocation : string.Empty
                    });

                    hotfixInfoList.Add(new Melrilix.Pfx.NGDeploy.Shared.Helper.SaveHotfixInfo
                    {
                        EligibleHotfixName = elig.Name,
                        PropertyToBeSaved = "InstallLocation",
                        ValueToBeSaved = elig.InputArguments != null ? elig.InputArguments.InstallLocation : string.Empty
                    });

                    hotfixInfoList.Add(new Melrilix.Pfx.NGDeploy.Shared.Helper.SaveHotfixInfo
                    {
                        EligibleHotfixName = elig.Name,
                        PropertyToBeSaved = "ProcessorArchitecture",
                        ValueToBeSaved = elig.ProcessorArchitecture
                    });
                }
                // State must be saved before ExecuteHotfix, so the server starts from NotAttempted
                // records. Any WCF failure here ends DoWork with an error.
                using (var client = new UpdateWcfServiceClient())
                {
                    LogHelper.LogHelperInstance.WriteTraceLog(thisAPI, "Persist the HotfixInfo XML with ExecutionStatus = NotAttempted before starting the timer to execute");
                    client.SaveHotfixInfo(hotfixInfoList);
                    LogHelper.LogHelperInstance.WriteTraceLog(thisAPI, "Start time for overall Hotfix execution = " + DateTime.Now.ToShortTimeString());
                    // Starts execution on the server side; the pipe wait below is how this window
                    // learns when it ends.
                    client.ExecuteHotfix();
                    client.Close();    
                }

                #endregion
                ReportProgress(50, 60);
                // Marks cached hotfix info as invalid, then WaitForHotfixExecution blocks this
                // worker thread until the server closes the pipe.
                HotFixManager.GetHotFixManager().SetHotfixInfoValidity(false);
                //Wait for the Hotfix execution to complete
                WaitForHotfixExecution();
                LogHelper.LogHelperInstance.WriteTraceLog(thisAPI, "End time for overall Hotfix execution = " + DateTime.Now.ToShortTimeString());
                // WorkerSupportsCancellation is set, so a pending cancel is reported as Cancelled
                // instead of a normal result.
                if (this.bgWorker.CancellationPending)
                {
                    args.Cancel = true;
                }
            };

            // Runs on the UI thread, so prbbox can be updated directly.
            bgWorker.ProgressChanged += delegate(object s, ProgressChangedEventArgs args)
            {
                this.prbbox.Value = args.ProgressPercentage;
            };

            // Chooses between the error path with its retry prompt and the success path that
            // reports results and clears eligibility; a window is closed only when no retry was
            // started.
            bgWorker.RunWorkerCompleted += delegate(object s, RunWorkerCompletedEventArgs args)
            {
                if (args.Error != null)
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("DownloadAndInstallAllHotfixes() Error :", args.Error.ToString());
                    // Cleared before ShowErrorMessage, because its Cancel branch closes the window
                    // and Window_Closing would otherwise block that close.
                    isHotfixExecutionInProcess = false;
                    ISRetry = false;
                    ShowErrorMessage();
                }
                else
                {
                    //Logic if hotfix made eligible is not downloaded/installed properly
                    HotFixManager.GetHotFixManager().SetHotfixInfoValidity(false);
                    // Invalidated first so the list read next reflects the results of the
                    // server-side execution.
                    var installedHotfixList = HotFixManager.GetHotFixManager().GetEligibleHotfixes();
                    // May show a failure list or a reboot prompt; for ApplyDownload or
                    // ApplyManually the reboot prompt is followed by Utility.Reboot.
                    ProcessAllHotfixExecutionInfo(installedHotfixList);
                    //Workaround: To address the issue, minimize the usage of client agent as ARP is detecting the hotfix installation
                    List<Melrilix.Pfx.NGDeploy.Shared.Helper.SaveHotfixInfo> hotfixInfoList = new List<Melrilix.Pfx.NGDeploy.Shared.Helper.SaveHotfixInfo>();
                    // Each hotfix is set not eligible in memory and in the persisted records, so
                    // later detection can pick it up again.
                    foreach (var installedHotfix in installedHotfixList)
                    {
                        installedHotfix.IsEligible = false;
                        hotfixInfoList.Add(new Melrilix.Pfx.NGDeploy.Shared.Helper.SaveHotfixInfo
                        {
                            EligibleHotfixName = installedHotfix.Name,
                            PropertyToBeSaved = "IsEligible",
                            ValueToBeSaved = installedHotfix.IsEligible.ToString()
                        });
                    }
                    using (var client = new UpdateWcfServiceClient())
                    {
                        LogHelper.LogHelperInstance.WriteTraceLog(thisAPI, "Set Is Eligible false to get detected for later installations if uninstalled manually from ARP");
                        client.SaveHotfixInfo(hotfixInfoList);
                        client.Close();
                    }
                    LogHelper.LogHelperInstance.WriteTraceLog(thisAPI, "Reset IsEligible false to get detected for later installations if uninstalled manually from ARP");
                }

                // ShowErrorMessage sets ISRetry when the user retries; a new worker is then
                // already running and this window must stay open.
                if (ISRetry == false)
                {
                    // Only a silent run owns the static running flag, so only it clears it.
                    if (_isSielent)
                    {
                        HotFIXExecutionIsRunning = false;
                    }
                    isHotfixExecutionInProcess = false;
                    bgWorker.Dispose();
                    this.Close();
                    
                }
            };
            // Returns at once; Window_Loaded completes while the worker runs.
            bgWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Blocks the calling worker thread until the server closes its end of the pipe, keeping
        /// the last status line received. Any failure is logged and rethrown so DoWork ends with an
        /// error.
        /// </summary>
        private void WaitForHotfixExecution()
        {
            string thisApi = "DownloadAndInstallAllHotfixes";
            try
            {
                string line;
                ExecutionStatus status = ExecutionStatus.NotAttempted;
                // Local machine, read-only client; TokenImpersonationLevel.Identification lets the
                // server identify this client but not impersonate it.
                using (pipeClient = new NamedPipeClientStream(".", "HOTFIXSERVERPIPE", System.IO.Pipes.PipeDirection.In, PipeOptions.None, TokenImpersonationLevel.Identification))
                {
                    LogHelper.LogHelperInstance.WriteTraceLog(thisApi, "Attempting to connect to pipe...");
                    // Connect with no timeout waits indefinitely for the server pipe to become
                    // available.
                    pipeClient.Connect();

                    LogHelper.LogHelperInstance.WriteTraceLog(thisApi, "PIPECLIENT:Connected to pipe.");
                    LogHelper.LogHelperInstance.WriteTraceLog(thisApi, string.Format("PIPECLIENT:There are currently {0} pipe server instances open.",
                       pipeClient.NumberOfServerInstances));
                    using (StreamReader sr = new StreamReader(pipeClient))
                    {
                        // ReadLine returns null only when the server closes the pipe, which ends
                        // the wait.
                        while ((line = sr.ReadLine()) != null)
                        {
                            // Each line must be an ExecutionStatus member name; any other text
                            // makes Enum.Parse throw, which fails the whole run.
                            status = (ExecutionStatus)Enum.Parse(typeof(ExecutionStatus), line);
                            LogHelper.LogHelperInstance.WriteTraceLog(thisApi, string.Format("PIPECLIENT:Received from server: {0}", line));
                        }
                    }
                }
                LogHelper.LogHelperInstance.WriteTraceLog(thisApi, String.Format("PIPECLIENT:Hotfix Execution Status: {0}", status.ToString().ToUpper()));
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog(thisApi, "Error in PipeClient. " + ex.ToString());
                // Rethrown unchanged so RunWorkerCompleted sees the pipe error and offers a retry.
                throw;
            }
            finally
            {
                // Runs after success or failure; the reference stays set after the using block, so
                // Close is called on the disposed stream.
                if (pipeClient != null)
                    pipeClient.Close();
                LogHelper.LogHelperInstance.WriteTraceLog(thisApi, "PIPECLIENT:Closed");
            }
        }

        /// <summary>
        /// Fills the title, message labels and icon and sets the progress bar to indeterminate.
        /// Only the two non-silent constructors call it.
        /// </summary>
        private void SetPropertyCheckUpdateProgressWindow()
        {
            this.Title = IUManagerFields.IUM_ApplicationTitle;
            MessageLbl.Text = localizationService.GetString("PFXIUM_PleaseWait");
            MessageLbl.FontSize = 16;
            // Each hex string is converted separately, for example Convert.ToByte("99", 16) is
            // 153, giving RGB(0, 51, 153) for both the label and the window foreground.
            MessageLbl.Foreground = this.Foreground = new SolidColorBrush(Color.FromRgb(Convert.ToByte("00", 16),
                                      Convert.ToByte("33", 16), Convert.ToByte("99", 16)));

            // All variants start with a newline so the second label begins on its own line.
            var headerInfo   = new Run("\n" + localizationService.GetString("PFXIUM_HotFix_Installing"));
            var iu_ProSystem = new Run(" " + localizationService.GetString("PFXIU_UI_ProSystem"));
            var iu_fx        = new Italic(new Run(" " + localizationService.GetString("PFXIU_UI_fx")));
            var iu_Suite     = new Run(" " + localizationService.GetString("PFXIUM_Suite") + "...");

            var iu_MELRILIXSuite = new Run(" " + localizationService.GetString("PFXIU_UI_MELRILIXSuite") + "...");
            var iu_MELRILIXPracticePath = new Run(" " + localizationService.GetString("MELRILIX_IUM_Title") + "...");           

            // Cleared so repeated calls do not append a second set of runs.
            if (SecondMessageLbl.Inlines.Count > 0)
            {
                SecondMessageLbl.Inlines.Clear();
            }
            // In the fr_CA culture the MELRILIX suite text is always used, whatever _IUClientType
            // holds.
            if (IULocalizationService.CultureName == IUCultureName.fr_CA)
            {
                SecondMessageLbl.Inlines.Add(headerInfo);
                SecondMessageLbl.Inlines.Add(iu_MELRILIXSuite);
            }
            else
            {
                // _IUClientType comes from app settings when the class is first used; any other
                // value falls through to the three-part suite text with an italic middle run.
                if (_IUClientType == "SAASClient")
                {
                    SecondMessageLbl.Inlines.Add(headerInfo);
                    SecondMessageLbl.Inlines.Add(iu_MELRILIXPracticePath);
                }
                else
                {
                    SecondMessageLbl.Inlines.Add(headerInfo);
                    SecondMessageLbl.Inlines.Add(iu_ProSystem);
                    SecondMessageLbl.Inlines.Add(iu_fx);
                    SecondMessageLbl.Inlines.Add(iu_Suite);
                }
            }


            
            // Uses the system asterisk icon, converted from its native handle to a WPF bitmap.
            this.MessageIcon.Source = Imaging.CreateBitmapSourceFromHIcon(System.Drawing.SystemIcons.Asterisk.Handle, Int32Rect.Empty, null);
            this.MessageIcon.Visibility = Visibility.Visible;
            // Indeterminate mode is set here; the ReportProgress values change Value, but the bar
            // stays indeterminate on these windows.
            this.prbbox.IsIndeterminate = true;
            this.Topmost = true;
        }

        /// <summary>
        /// Expects every hotfix to carry InputArguments with ExecutionInfo; a null there throws.
        /// Failures take priority: when any exist, no reboot check is made.
        /// </summary>
        private void ProcessAllHotfixExecutionInfo(IEnumerable<Hotfix> eligibleHotfixes)
        {
            // Deferred query; Count enumerates eligibleHotfixes, and the loop below enumerates it
            // again.
            var failedHotfixes = eligibleHotfixes.Where((hotfix) => { return hotfix.InputArguments.ExecutionInfo.Status == false; });
            int hotfixFailedCount = 0;

            if (failedHotfixes != null)
            {
                hotfixFailedCount = failedHotfixes.Count();
            }

            // The message lists every hotfix with one of the four known names, not only the failed
            // ones.
            if (hotfixFailedCount > 0)
            {
                #region logic for msg
                var inlinelist = new List<Inline>();
                var message1 = new Run(localizationService.GetString("PFXIUM_HOTFIX_FAILURE") + ".\n\n");
                var hotfixListU1 = localizationService.GetString("PFXIUM_HOTFIX_Notification_Body_U1") + ".\n";
                var hotfixListU2 = localizationService.GetString("PFXIUM_HOTFIX_Notification_Body_U2") + ".\n";
                var hotfixListU3 = localizationService.GetString("PFXIUM_HOTFIX_Notification_Body_U3") + ".\n";
                var hotfixListU4 = localizationService.GetString("PFXIUM_HOTFIX_Notification_Body_U4") + ".\n";

                inlinelist.Add(message1);

                // Incremented for every hotfix, listed or not, so numbers follow list position.
                // For example, mshotfix, an unknown name, then vstohotfix show as 1. and 3.
                int index = 1;
                foreach (var hotfixinfo in eligibleHotfixes)
                {
                    // Names are compared in lower case, so MSHotfix matches mshotfix; unknown
                    // names add nothing.
                    switch (hotfixinfo.Name.ToLowerInvariant())
                    {
                        case "mshotfix":
                            inlinelist.Add(new Run(index + ". " + hotfixListU1));
                            break;
                        case "piahotfix":
                            inlinelist.Add(new Run(index + ". " + hotfixListU2));
                            break;
                        case "docpiahotfix":
                            inlinelist.Add(new Run(index + ". " + hotfixListU3));
                            break;
                        case "vstohotfix":
                            inlinelist.Add(new Run(index + ". " + hotfixListU4));
                            break;
                        default:
                            break;
                    }
                    index += 1;
                }

                inlinelist.Add(new Run(Environment.NewLine));

                PFXMessageBoxN.Show(this, inlinelist, IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Warning);

                #endregion

            }
            else
            {
                // Any single hotfix exiting with the reboot-required success code flags a reboot
                // for the whole run.
                if (eligibleHotfixes.Count(hotfix => { return hotfix.InputArguments.ExecutionInfo.ExitCode == (int)MsiExecHelper.MsiExitCodes.RebootRequiredSuccessError; }) > 0)
                {
                    MsiExecHelper.rebootRequired = true;
                    // Only these two activities reboot right away after the prompt; others just
                    // leave rebootRequired set.
                    if ((_currentActivity == CurrentActivity.ApplyDownload) || (_currentActivity == CurrentActivity.ApplyManually))
                    {
                        PFXMessageBoxN.Show(this, localizationService.GetString("PFXIUM_HOTFIX_REBOOT_REQD"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Question);
                        Utility.Reboot();
                    }
                }
            }

        }

        /// <summary>
        /// Queues one item, then records the local download folder on its hotfix and marks it
        /// eligible. This relies on the start method having set localAbsoluteFolderPath first.
        /// </summary>
        private void DownloadCurrentHotFix(DownloadHotFix downloadHotFix)
        {
            if (downloadHotFix.CurrentDownloadType == DownloadType.File)
            {
                this.StartDownloadFile(downloadHotFix.RepositoryRelativeFilePath);
            }
            else
            {
                this.StartDownloadFolder(downloadHotFix.RepositoryRelativeFilePath);
            }
            // If the start method threw before assigning the path, the value from the previous
            // item is recorded instead.
            downloadHotFix.CurrentHotFix.InputArguments.DownloadRootLocation = this.localAbsoluteFolderPath;
            downloadHotFix.CurrentHotFix.IsEligible = true;

        }
        
        /// <summary>
        /// Appends one download entry per streaming operation of each eligible hotfix and never
        /// clears the list, so repeated calls add duplicates.
        /// </summary>
        private void CalculateALLAvailableHotFix()
        {
            string api = "CalculateALLAvailableHotFix";
            foreach (var hotfix in _eligibleHotFixList)
            {
                // Each key/value pair describes one operation; only the key decides between file
                // and folder.
                var relativeFileOrFolderPath = HotFixManager.GetHotFixManager().GetHotfixFileStreamingOperationList(hotfix);
                foreach (var pair in relativeFileOrFolderPath)
                {
                    // Any key containing FileDownload is a file download of the path in its value.
                    if (pair.Key.Contains("FileDownload"))
                    {
                        LogHelper.LogHelperInstance.WriteServerTraceLog(api, string.Format("{0} to be downloaded is: {1}", DownloadType.File.ToString(), pair.Value));
                        this._hotFixDownloadList.Add(new DownloadHotFix
                        {
                            RepositoryRelativeFilePath = pair.Value,
                            CurrentDownloadType = DownloadType.File,
                            CurrentHotFix = hotfix
                        });
                    }
                    else
                    {
                        LogHelper.LogHelperInstance.WriteServerTraceLog(api, string.Format("{0} to be downloaded is: {1}", DownloadType.Folder.ToString(), pair.Value));
                        // For folder entries the path comes from the hotfix's
                        // FileOperation.RepositoryRelativePath, not from the pair's value.
                        this._hotFixDownloadList.Add(new DownloadHotFix
                        {
                            RepositoryRelativeFilePath = hotfix.InputArguments.FileOperation.RepositoryRelativePath,
                            CurrentDownloadType = DownloadType.Folder,
                            CurrentHotFix = hotfix
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Creates the local folder (which also sets localAbsoluteFolderPath) and queues the folder
        /// download. Errors are logged and shown, not rethrown, so the polling loop still waits on
        /// the client status.
        /// </summary>
        private void StartDownloadFolder(string repositoryRelativePath)
        {
            try
            {
                this.CreateLocalDownloadFolder(repositoryRelativePath);
                // Queued asynchronously; DoWork polls the client status for completion.
                _fileStreamingClient.QueueFolderDownload(localAbsoluteFolderPath, repositoryRelativePath, true);
                LogHelper.LogHelperInstance.WriteAuditLog("HotFixWindow:StartDownloadFolder", "Local path:" + localAbsoluteFolderPath);
                _downloadStarted = true;
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("HotFixWindow.StartDownloadFolder", ex.ToString());
                PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_DownloadException"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Sets the local folder from the directory part of the path and queues the file into the
        /// same relative layout. For example, hf\a.msi gives folder InstallCache\hf and target
        /// InstallCache\hf\a.msi.
        /// </summary>
        private void StartDownloadFile(string repositoryRelativeFilePath)
        {
            try
            {
                // Only the directory part is kept, because DownloadCurrentHotFix records a folder,
                // not a file, as the download root.
                localAbsoluteFolderPath = Path.Combine(this._localInstallCacheFolder, Path.GetDirectoryName(repositoryRelativeFilePath));
                _fileStreamingClient.QueueFileDownload(Path.Combine(this._localInstallCacheFolder, repositoryRelativeFilePath), repositoryRelativeFilePath, "",
                    FileStreamingUtility.GetPageSize(), true);
                LogHelper.LogHelperInstance.WriteAuditLog("HotFixWindow:StartDownloadFile", "Local path:" + localAbsoluteFolderPath);
                _downloadStarted = true;
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("HotFixWindow.StartDownloadFile", ex.ToString());
                PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_DownloadException"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Warning);
            }
        }


        /// <summary>
        /// Maps the repository path under the cache and creates it if it is missing. An existing
        /// folder is left untouched; only a trace entry is written.
        /// </summary>
        private void CreateLocalDownloadFolder(string repositoryRelativePath)
        {
            // Set before any file system call, so the path is recorded even if creation throws.
            this.localAbsoluteFolderPath = Path.Combine(this._localInstallCacheFolder, repositoryRelativePath);
            if (!Directory.Exists(localAbsoluteFolderPath))
            {
                Directory.CreateDirectory(localAbsoluteFolderPath);
                // Waits 100 ms before checking again that the folder now exists, and logs either
                // result.
                Thread.Sleep(100);
                if (Directory.Exists(localAbsoluteFolderPath)) LogHelper.LogHelperInstance.WriteTraceLog("HotFixWindow.StartDownloadFile", "Successfully created folder " + localAbsoluteFolderPath);
                else LogHelper.LogHelperInstance.WriteTraceLog("HotFixWindow.StartDownloadFile", "Failed to created folder " + localAbsoluteFolderPath);
            }
            else LogHelper.LogHelperInstance.WriteTraceLog("HotFixWindow.StartDownloadFile", "Cleaned folder " + localAbsoluteFolderPath);
        }


        /// <summary>
        /// Static, so the flag from the latest silent constructor applies to every instance.
        /// </summary>
        private static bool _isSielent = false;
        /// <summary>
        /// Static and shared: set by the retry choice, read at the start of DoWork and in
        /// RunWorkerCompleted, and cleared after downloads or on error.
        /// </summary>
        private static bool ISRetry = false;
        /// <summary>
        /// Read once when the class is first used; a missing IUInsatllType key makes ToString throw
        /// on null, which fails the class's type initialization.
        /// </summary>
        private static string _IUClientType = System.Configuration.ConfigurationManager.AppSettings["IUInsatllType"].ToString();

        /// <summary>
        /// Shows a modal connection error with Retry and Cancel buttons and either restarts the
        /// whole run or ends it. It runs inside RunWorkerCompleted on the UI thread.
        /// </summary>
        private void ShowErrorMessage()
        {

            // Retry is added first and Cancel second; the two boolean arguments differ between
            // them.
            List<PFXMessageBoxCustomButtons> listMessageBoxBtn = new List<PFXMessageBoxCustomButtons>();
            PFXMessageBoxCustomButtons btnRetry = new PFXMessageBoxCustomButtons(localizationService.GetString("PFXIUMRetry"), true, false);
            PFXMessageBoxCustomButtons btnCancel = new PFXMessageBoxCustomButtons(localizationService.GetString("PFXIUMCancel"), false, false);


            listMessageBoxBtn.Add(btnRetry);
            listMessageBoxBtn.Add(btnCancel);


            var lstMessage = new List<Inline>();
            var run1 = new Run(localizationService.GetString("PXMIUM_NoConnectUpdateSrvr") + Environment.NewLine);
            run1.FontSize = 18;
            run1.Foreground = new SolidColorBrush(Color.FromRgb(Convert.ToByte("00", 16), Convert.ToByte("33", 16), Convert.ToByte("99", 16)));
            var run2 = new Run(localizationService.GetString("PFXIUM_CheckInternetRetryMSUpdate"));

            lstMessage.Add(run1);
            lstMessage.Add(run2);

            IPFXMessageBoxResult result;

            if (this != null)
            {
                // Owned by this window so the prompt stays in front of a topmost progress window.
                result = PFXMessageBoxN.Show(this, lstMessage, IUManagerFields.IUM_ApplicationTitle, listMessageBoxBtn, PFXMessageBoxImage.Warning);
            }
            else if (Application.Current.MainWindow != null)
            {
                result = PFXMessageBoxN.Show(Application.Current.MainWindow, lstMessage, IUManagerFields.IUM_ApplicationTitle, listMessageBoxBtn, PFXMessageBoxImage.Warning);
            }
            else
            {
                result = PFXMessageBoxN.Show(lstMessage, IUManagerFields.IUM_ApplicationTitle, listMessageBoxBtn, PFXMessageBoxImage.Warning);
            }
            // The custombtn2 result takes the retry branch; any other result takes the shutdown or
            // close branch.
            if (result.customSelectedButton == PFXMessageBoxSelectedCustomButton.custombtn2)
            {
                ISRetry = true;
                if (_downloadStarted)
                {
                    _downloadStarted = false;
                }
                // Cancels whatever the streaming client still has queued before the new run queues
                // the same items again.
                _fileStreamingClient.Cancel();
                isHotfixExecutionInProcess = true;
                // ISRetry is already true, so the new run skips recalculation and reuses
                // _hotFixDownloadList.
                DownloadAndInstallAllHotfixes();
            }
            else
            {
                // During ApplyDownload or ApplyManually a cancel removes the tray icon and shuts
                // the whole application down; otherwise only this window closes.
                if ((_currentActivity == CurrentActivity.ApplyDownload) || (_currentActivity == CurrentActivity.ApplyManually))
                {
                    SystemTrayHelper.SystemTrayHelperInstance.RemoveNotifyIcon();
                    IUManagerHelper.ApplicationShutDown();
                }
                else
                {
                    this.Close();
                }
            }

        }
    }
}
