/*
 * Main window code-behind that sends file opening, new documents, transfer commands, license
 * refresh, drag-and-drop and layout reset into document tabs held in the dock manager's tab group.
 * On its first load it saves the default dock layout, loads saved transfers, handles command-line
 * arguments and applies stored license values. It then starts a server license refresh five
 * seconds later, and from then on a 24-hour timer keeps refreshing. Files from the Open dialog,
 * the recent-file list, drops, the command line and completed transfers all go through OpenFile,
 * which picks a document window type from the extension or the contents, loads the file and adds
 * it as a tab. Closing is cancelled unless pending transfers are settled and every pane except the
 * transfers pane closes; transfers are saved just before the close is allowed.
 */
using Common;
using Fenrevel.Core.Extensions;
using Fenrevel.Registration;
using RallaVel.Oem;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Infragistics.Windows.DataPresenter;
using Microsoft.Practices.Composite.Presentation.Events;
using System.IO;

namespace RallaVel
{
    partial class WindowMain : System.Windows.Window
    {
        /// <summary>
        /// Static routed commands for the toolbar and menus. The Download, Upload, History, Status
        /// and Clear DCR handlers below each pass the matching transfer type to
        /// AddTransferForToolbarCommand.
        /// </summary>
        public static RoutedCommand cmdDownload = new RoutedCommand();
        public static RoutedCommand cmdUpload = new RoutedCommand();
        public static RoutedCommand cmdHistory = new RoutedCommand();
        public static RoutedCommand cmdStatus = new RoutedCommand();
        public static RoutedCommand cmdClearDCR = new RoutedCommand();
        public static RoutedCommand cmdResetWindowLayout = new RoutedCommand();
        public static RoutedCommand cmdFileConvert = new RoutedCommand();
        public static RoutedCommand cmdCreateDacrReport = new RoutedCommand();

        #region timer

        /// <summary>
        /// Periodic license refresh timer. Null means it is not running, and StartLicenseTimer and
        /// StopLicenseTimer both test for that before acting.
        /// </summary>
        System.Windows.Threading.DispatcherTimer LicenseTimer;
        /// <summary>
        /// Set when the timer starts and on every tick. LicenseTimerRemaining measures from this
        /// value to estimate the next tick.
        /// </summary>
        DateTime _LicenseTimerStarted;

        public void StartLicenseTimer()
        {
            // RefreshFeatures calls this each time it runs for a registered app. The guard keeps
            // those repeated calls from creating a second timer or restarting the countdown.
            if (LicenseTimer == null)
            {
                LicenseTimer = new System.Windows.Threading.DispatcherTimer
                {
                    Interval = new TimeSpan(hours: 24, minutes: 0, seconds: 0),
                };

                // Each tick asks the server for fresh features through RefreshFeatures.
                LicenseTimer.Tick += LicenseTimer_Tick;
                LicenseTimer.Start();

                _LicenseTimerStarted = DateTime.Now;
            }
        }

        /// <summary>
        /// Diagnostic text with a fixed prefix. When the timer is not running, only the prefix is
        /// returned and no time is added.
        /// </summary>
        public string LicenseTimerRemaining
        {
            get
            {
                string strRemaining = "LicenseTimerRemaining: ";
                TimeSpan t = new TimeSpan();
                if (LicenseTimer != null)
                {
                    // Remaining time = start + 24 h − now. For example, starting at 08:00 and
                    // checking at 20:00 gives 12:00:00. Each tick restarts the count.
                    t = (_LicenseTimerStarted + LicenseTimer.Interval) - DateTime.Now;
                    strRemaining += t.ToString();
                }

                return strRemaining;
            }
        }

        public void StopLicenseTimer()
        {
            if (LicenseTimer != null)
            {
                // The timer is disabled and unhooked before the reference is dropped. This stops
                // further ticks and lets a later StartLicenseTimer build a new timer.
                LicenseTimer.IsEnabled = false;
                LicenseTimer.Tick -= LicenseTimer_Tick;
                LicenseTimer = null;
            }
        }

        void LicenseTimer_Tick(object sender, EventArgs e)
        {
            // The start time is reset before the refresh, so LicenseTimerRemaining counts from
            // this tick even if RefreshFeatures throws.
            _LicenseTimerStarted = DateTime.Now;
            // Exceptions are swallowed so a failed refresh does not escape the dispatcher tick.
            // The timer keeps running and tries again on the next interval.
            try
            {
                RefreshFeatures();
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region license feature
        /// <summary>
        /// Startup path that uses only locally stored license values. When the app is not
        /// registered nothing happens here, and a pending command-line file is not opened either.
        /// </summary>
        void FeatureStartup()
        {
            //At Startup, if licensed and stored values, use them
            if (App.Current.FeatureService.IsAppRegistered)
            {
                App.Current.FeatureService.RefreshFeaturesFromStorage();
                UpdateFeatures();
                // The deferred command-line file is opened only after the stored features have
                // been applied to panel models and menus.
                CheckForCommandLineFileToOpen();
            }
        }

        /// <summary>
        /// This is called as the Success action of the Registration Dialog. Basically this
        /// is the same as startup, but we know now that we have valid Computer Id and Auth Key
        /// </summary>
        void RefreshFeatures(bool ignoreIsAppRegistered = false, RefreshFeatureCallBacks refreshFeatureCallBacks = null)
        {
            // ignoreIsAppRegistered lets the registration flow force a server refresh before the
            // registered flag is true. Otherwise an unregistered app makes no server call, and the
            // optional callbacks are never invoked.
            if (ignoreIsAppRegistered || App.Current.FeatureService.IsAppRegistered)
            {
                // Starting the timer here (it does nothing if already running) means every refresh
                // for a registered app keeps the 24-hour cycle going.
                StartLicenseTimer();

                // The server reply arrives through these two delegates. In both paths the caller's
                // optional callbacks run last, after the UI has been updated.
                LicenseServer.FeatureWebRequestCallBacks actions = new LicenseServer.FeatureWebRequestCallBacks(

                    //Success Action
                    delegate(LicenseServer.FeatureResponseDTO featureResponseDTO)
                    {
                        // If the server reports the computer as deleted, the local license is
                        // wiped and the UI is reapplied. Any other successful reply reapplies the
                        // refreshed features.
                        if (featureResponseDTO.WasComputerDeleted == true)
                        {
                            DisableAllFeatures();
                        }
                        else
                        {
                            UpdateFeatures();
                        }

                        if (refreshFeatureCallBacks != null)
                        {
                            refreshFeatureCallBacks.CallSuccess();
                        }
                    },

                    //Failure Action
                    delegate(Exception exception)
                    {
                        Exception ex = exception as Exception;
                        // During registration (ignoreIsAppRegistered true) the error is shown
                        // directly. On routine refreshes the locally stored features are reapplied
                        // instead, so a network failure keeps the previous license in effect. A
                        // message appears only when DoDUFNOENotifyUserCheck returns a non-empty
                        // string.
                        if (ignoreIsAppRegistered)
                        {
                            MessageBox.Show("Error getting License:" + Environment.NewLine + ex.Message);
                        }
                        else
                        {
                            UpdateFeatures();

                            //Show Offline Code expiration message
                            string notifyUserMessage = App.Current.FeatureService.DoDUFNOENotifyUserCheck();
                            if (!string.IsNullOrEmpty(notifyUserMessage))
                            {
                                MessageBox.Show(notifyUserMessage);
                            }
                        }

                        if (refreshFeatureCallBacks != null)
                        {
                            refreshFeatureCallBacks.CallFailure();
                        }
                    }
                );

                // Starts the server request. The result comes back through the success or failure
                // delegate above, not as a return value.
                App.Current.FeatureService.RefreshFeaturesFromServer(actions);
            }
        }

        /// <summary>
        /// This sets up the menu and the panel models to show/hide features depending on current license status.
        /// Preferably, no DateTime.Now or feature ExpirationDate checks are required here, because 
        /// App.Current.FeatureService.Features.IsFeatureEnabled() does that check for us.
        /// </summary>
        void UpdateFeatures()
        {
            //Check if the enumerated feature is *Enabled* based on the local copy of license
            var features = App.Current.FeatureService.Features;
            // Each flag gates one group. Feature1 controls the P-series panels, Feature2 the IPA
            // panels and the Clear DCR button, and Feature3 the 6500-series panels.
            bool feature1Enabled = features.IsFeatureEnabled(Feature.FeatureNames.Feature1);
            bool feature2Enabled = features.IsFeatureEnabled(Feature.FeatureNames.Feature2);
            bool feature3Enabled = features.IsFeatureEnabled(Feature.FeatureNames.Feature3);



            //Show panel models and menu items, if enabled
            App.Current.PanelModels.EnablePSeriesPanels(feature1Enabled);
            App.Current.PanelModels.EnableIPAPanels(feature2Enabled);
            ShowClearDCRError(feature2Enabled);
            App.Current.PanelModels.Enable6500SeriesPanels(feature3Enabled);

            // The network menu follows App.Current.AllowNetwork rather than any of the three
            // feature flags.
            NewNetworkMenu.Visibility = (App.Current.AllowNetwork ? Visibility.Visible : Visibility.Collapsed);
        }

        /// <summary>
        /// Called when the server reports the computer deleted, and also passed as an action to the
        /// registration dialogs. It always reports success to the optional callbacks.
        /// </summary>
        void DisableAllFeatures(RefreshFeatureCallBacks refreshFeatureCallBacks = null)
        {
            //e.g. computer was deleted on website, and we have to remove the existing (sensitive) license info
            App.Current.FeatureService.Features.DisableFeatures();
            // Reapplies the panel and menu visibility from the now-disabled feature set.
            UpdateFeatures();

            if (refreshFeatureCallBacks != null)
            {
                refreshFeatureCallBacks.CallSuccess();
            }
        }

        void CheckForCommandLineFileToOpen()
        {
            //this is for users that double-click a *.FPCF file. We set a string property when double-click, then open it here 
            if (!string.IsNullOrEmpty(this.CommandLineFileToOpenAfterStartupRegistrationCheck))
            {
                // The field is cleared before opening, so the file is opened at most once even if
                // this method runs again. Errors from opening are shown to the user, not
                // propagated.
                string filename = this.CommandLineFileToOpenAfterStartupRegistrationCheck;
                this.CommandLineFileToOpenAfterStartupRegistrationCheck = null;

                try
                {
                    OpenFile(filename);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        void ShowClearDCRError(bool feature2Enabled)
        {
            // The application-level flag is set together with the toolbar button's visibility, so
            // the two always match.
            App.Current.ShowClearDCRError = feature2Enabled;

            //Show All the Clear DCR items, or hide them all
            if (feature2Enabled)
            {
                btnClearDCR.Visibility = Visibility.Visible;
            }
            else
            {
                btnClearDCR.Visibility = Visibility.Collapsed;
            }
        }
        #endregion
        #region timer

        /// <summary>
        /// One-shot timer that delays the first server license refresh until five seconds after
        /// load.
        /// </summary>
        System.Windows.Threading.DispatcherTimer InitialLicenseRefreshTimer;
        public void StartInitialLicenseRefreshTimer()
        {
            // Stays null until the first call, so only one timer is ever created.
            if (InitialLicenseRefreshTimer == null)
            {
                InitialLicenseRefreshTimer = new System.Windows.Threading.DispatcherTimer
                {
                    Interval = new TimeSpan(hours: 0, minutes: 0, seconds: 5),
                };
                InitialLicenseRefreshTimer.Tick += InitialLicenseRefreshTimer_Tick;
                InitialLicenseRefreshTimer.Start();
            }
        }

        /// <summary>
        /// Guards against a second tick arriving before Stop takes effect, so this timer calls
        /// RefreshFeatures only once.
        /// </summary>
        bool InitialLicenseRefreshTimerHasRunOnce;

        void InitialLicenseRefreshTimer_Tick(object sender, EventArgs e)
        {
            if (InitialLicenseRefreshTimerHasRunOnce)
            {
                return;
            }
            InitialLicenseRefreshTimerHasRunOnce = true;

            // The timer is stopped but not unhooked or cleared. The flag above keeps any later
            // tick from doing anything.
            InitialLicenseRefreshTimer.Stop();

            // After this, the 24-hour LicenseTimer takes over, because RefreshFeatures starts it
            // whenever the app is registered.
            RefreshFeatures();
        }
        #endregion

        const string _layoutFilename = "mainlayout.xml";
        /// <summary>
        /// Set on the first Loaded event. It makes Window_Loaded run its startup work once, and the
        /// transfer-complete handler opens files only while it is true.
        /// </summary>
        bool _isloaded;
        /// <summary>
        /// Dock layout saved on the first load and restored by the reset-layout command. It stays
        /// empty if saving threw.
        /// </summary>
        string _defaultLayout = string.Empty;

        /// <summary>
        /// Command-line file path held until FeatureStartup has applied the stored license. Null or
        /// empty means nothing is pending.
        /// </summary>
        string CommandLineFileToOpenAfterStartupRegistrationCheck = null;

        #region Constructor
        public WindowMain()
        {
            this.InitializeComponent();

            // Recent-file clicks go through OpenFile, so the already-open check, window type
            // choice and recent-list update all apply.
            RecentFileList.MenuClick += ( s, e ) =>
            {
                this.OpenFile(e.Filepath);
            };

            // Every document tab gets the trimmed options menu.
            ((System.Collections.Specialized.INotifyCollectionChanged)tabgroup.Items).CollectionChanged += (s, e) =>
            {
                // NewItems is null for removals and resets, so an empty array is used instead. The
                // handler is removed before it is added, so a pane added to the group again is not
                // hooked twice.
                foreach (var pane in (e.NewItems ?? new object[0]).OfType<Infragistics.Windows.DockManager.ContentPane>())
                {
                    pane.OptionsMenuOpening -= ContentPane_OptionsMenuOpening;
                    pane.OptionsMenuOpening += ContentPane_OptionsMenuOpening;
                }
            };

            // Binding to the window itself makes its own properties, such as DownloadImage and
            // UploadImage, available as binding sources.
            this.DataContext = this; // this is to provide the DataContext  the ImageSource binding (e.g. opening a new window, only to open the EULA and exit)
        }
        #endregion

        
        /// <summary>
        /// Always returns true.
        /// </summary>
        public bool ShowConvertMenuItem
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Image path comes from OemResources rather than a fixed string; UploadImage below works
        /// the same way.
        /// </summary>
        public string DownloadImage
        {
            get
            {
                return OemResources.DownloadFile;
            }
        }

        public string UploadImage
        {
            get
            {
                return OemResources.UploadFile;
            }
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
        }

        protected override void OnClosed(System.EventArgs e)
        {
            base.OnClosed(e);
        }

        #region Default Layout

        /// <summary>
        /// WPF can raise Loaded more than once for a window. The _isloaded guard limits the startup
        /// work to the first time.
        /// </summary>
        void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (_isloaded)
            {
                return;
            }

            _isloaded = true;
            try
            {
                // The layout is saved before any command-line file is opened, so a reset returns
                // to the layout the window loaded with. If saving fails, _defaultLayout stays
                // empty.
                _defaultLayout = xamDockManager1.SaveLayout();
            }
            catch (Exception)
            {
            }

            App.Current.PanelModels.EnableDefaultPanelModels();

            #region Transfers - Load

            // Saved transfers are loaded before the registration and file steps, so the transfer
            // list exists for the completion handler and the exit check.
            App.Current.PDOTransfers.LoadFromFile();

            #endregion

            #region Application Startup Registration
            //Make sure we have an initial Feature Service
            if ((App.CommandLineArgs != null) && (App.CommandLineArgs.Length > 0))
            {
                //Never Registered
                if (App.CommandLineArgs.Where(n => !string.IsNullOrWhiteSpace(n)).Any(n => n.Trim() == "-regcheck"))
                {
                    //"-regcheck" is just to show the registration dialog, in case it's never been shown, like upon install/reboot/first time.
                    //If user just happened to double-click on a file while not registered, it goes back to the internal storage, and that's
                    //a way to force the reg once.

                    this.Activate();
                    // Toggling Topmost on and off raises the window above others without leaving
                    // it pinned. Together with Activate and Focus, this sequence runs twice before
                    // the registration dialog is shown.
                    this.Topmost = true;
                    this.Topmost = false;
                    this.Focus();

                    this.Activate();
                    this.Topmost = true;
                    this.Topmost = false;
                    this.Focus();

                    // In -regcheck mode the process always ends. A registered app shuts down at
                    // once. For an unregistered app, both actions given to the callbacks call
                    // Shutdown, so either one the dialog invokes ends the process.
                    if (!App.Current.FeatureService.IsAppRegistered)
                    {
                        Action failureAction = () =>
                        {
                            Application.Current.Shutdown();
                        };
                        Action shutdownAction = () =>
                        {
                            Application.Current.Shutdown();
                        };
                        RefreshFeatureCallBacks callbacks = new RefreshFeatureCallBacks(failureAction, shutdownAction);

                        RegistrationUI.RunAppropriateDialogRegistration(this, App.Current.FeatureService, RefreshFeatures, DisableAllFeatures, callbacks);
                    }
                    else
                    {
                        Application.Current.Shutdown();
                    }
                }
                else
                {
                    //(continue on with app startup) Open the file the user most likely double-clicked
                    try
                    {
                        // A registered app defers the first argument until FeatureStartup has
                        // applied the stored license. An unregistered app opens it at once,
                        // because FeatureStartup would skip the pending file when not registered.
                        if (App.Current.FeatureService.IsAppRegistered == true)
                        {
                            //NOTE: only do the first filename command arg. If someone double-clicks more than one file, we'll ignore the rest
                            this.CommandLineFileToOpenAfterStartupRegistrationCheck = App.CommandLineArgs[0];
                        }
                        else
                        {
                            OpenFile(App.CommandLineArgs[0]);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
            #endregion

            // Applies stored license values and opens any deferred command-line file when
            // registered. The timer started next then contacts the server five seconds later.
            FeatureStartup();

            //We will refresh the license 5 seconds from now, so we reduce server load during app startup
            StartInitialLicenseRefreshTimer();

            #region Transfer Pump

            //** register for portal messages
            TransferCompleteEvent.Instance.Subscribe(
                delegate(PDOTransfer t)
                {
                    // With ThreadOption.UIThread this runs on the UI thread. A completed transfer
                    // is opened as a document only after load, only if its file exists, and not
                    // for upload-and-add transfers. Errors, including OpenFile failures, are
                    // dropped.
                    try
                    {
                        if ((this._isloaded == true) &&
                            (File.Exists(t.Filename)) &&
                            (t.IsUploadAndAdd == false))
                        {
                            this.OpenFile(t.Filename);
                        }
                    }
                    catch (Exception)
                    {
                        // do nothing, we don't care.
                    }
                },
                ThreadOption.UIThread
            );

            #endregion
        }

        /// <summary>
        /// Only options, history and detector status panes get the changed menu; other panes keep
        /// the stock one.
        /// </summary>
        void ContentPane_OptionsMenuOpening(object sender, Infragistics.Windows.DockManager.Events.PaneOptionsMenuOpeningEventArgs e)
        {
            //Remove "Tabbed Document" and down/up menu options
            if ((e.Source is WindowOptions)
            || (e.Source is WindowHistory)
            || (e.Source is WindowDetectorStatus))
            {
                // Tabbed Document, hide, and auto hide
                var beginningItems = e.Items
                                      .OfType<MenuItem>()
                                      .Where(n => System.Object.Equals(n.Header, "Tabbed Document") ||
                                                  System.Object.Equals(n.Header, "Hide")            ||
                                                  System.Object.Equals(n.Header, "Auto Hide")
                                            );

                // Headers are matched against exact English strings, so a menu entry with
                // different header text is not hidden.
                beginningItems.ToList().ForEach(n => n.Visibility = Visibility.Collapsed);
                // Only the first separator is hidden. The new separator and the Save As item go at
                // the end of the menu, and their styles are set by dock manager resource
                // references so they match the built-in items.
                var sep = e.Items.OfType<Separator>().FirstOrDefault();
                if (sep != null)
                {
                    sep.Visibility = Visibility.Collapsed;
                }

                Separator separator = new Separator();
                separator.SetResourceReference(StyleProperty, Infragistics.Windows.DockManager.XamDockManager.MenuItemSeparatorStyleKey);
                e.Items.Add(separator);

                MenuItem menuItem = new MenuItem { Header = "Save As..." };
                menuItem.Command = ApplicationCommands.SaveAs;
                menuItem.SetResourceReference(StyleProperty, Infragistics.Windows.DockManager.XamDockManager.MenuItemStyleKey);
                e.Items.Add(menuItem);
            }
        }
        #endregion

        #region Execution Handlers
        /// <summary>
        /// Shared CanExecute handler that keeps its commands always enabled.
        /// </summary>
        void CanAlwaysExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        void OnFileNew(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                // The dialog opens at the mouse pointer, converted from window to screen
                // coordinates.
                var dlg = new DialogFileNew(App.Current.PanelModels)
                            {
                                Owner = App.Current.MainWindow,
                                WindowStartupLocation = WindowStartupLocation.Manual,
                                Top = PointToScreen(Mouse.GetPosition(this)).Y,
                                Left = PointToScreen(Mouse.GetPosition(this)).X
                            };
                dlg.ShowDialog();
                if (dlg.DialogResult == true)
                {
                    // The selected panel model's Default bytes become the new document, tagged
                    // with its software part number. The tab starts with the header Untitled.
                    var ms = new System.IO.MemoryStream(dlg.SelectedPanelModel.Default);
                    var w = new WindowOptions(false);
                    w.FileNew(ms, dlg.SelectedPanelModel.SoftwarePartNumber);
                    tabgroup.Items.Add(w);
                    w.Header = "Untitled";
                    w.Activate();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// Writes the panel into memory and opens it as a new untitled options document. It works
        /// like OnFileNew but uses the panel's model number.
        /// </summary>
        public void OpenPanelDocument( PDOPanel panel )
        {
            // Create the memory stream based on the currents definitions of the panel document.
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                panel.WriteToStream(ms, false);

                // Reset the stream so that it's loaded from the start.
                ms.Seek(0, System.IO.SeekOrigin.Begin);

                // First create the window.
                WindowOptions w = new WindowOptions(false);

                // Then call open stream.
                w.FileNew(ms, panel.ModelNumber);

                // Add the window to the current window.
                tabgroup.Items.Add(w);
                w.Header = "Untitled";
                w.Activate();
            }
        }

        /// <summary>
        /// Opens a network document from a stream that already holds its data. The tab header is
        /// taken from the window's FileName after OpenStream.
        /// </summary>
        public void OpenNetworkStream(System.IO.MemoryStream ms)
        {
            WindowNetwork w = new WindowNetwork();

            w.OpenStream(ms);

            tabgroup.Items.Add(w);
            // Doubling underscores stops WPF access-key handling from hiding them; for example
            // a_b.fpcf shows its underscore instead of underlining b.
            w.Header = System.IO.Path.GetFileName(w.FileName).Replace("_","__");
            w.Activate();
        }

        /// <summary>
        /// Picks the window for panel data. Network files need AllowNetwork, or an exception is
        /// thrown that OpenFile's catch shows to the user. Other panel files open as options
        /// documents.
        /// </summary>
        WindowDoc CreateWindowFromPanelFile(string filePath)
        {
            WindowDoc windowType = null;

            if (NetworkFileHelper.IsNetworkFile(filePath))
            {
                if (App.Current.AllowNetwork)
                {
                    windowType = new WindowNetwork();
                }
                else
                {
                    throw new Exception("This software is not licensed for network files.");
                }
            }
            else
            {
                windowType = new WindowOptions(false);
            }

            return windowType;
        }

        /// <summary>
        /// Returns false when the file is already open and the user does not reopen it, or when any
        /// step fails (a message is shown). Returns true after the tab is added and the path is
        /// added to the recent list.
        /// </summary>
        public bool OpenFile(string filename)
        {
            if (IsFileAlreadyOpen(filename))
            {
                return false;
            }

            try
            {
                WindowDoc windowType = null;

                // The switch on the extension is case-sensitive. For example, REPORT.FPCF does not
                // match ".fpcf"; it goes to the default branch and is classified by its contents.
                switch (System.IO.Path.GetExtension(filename))
                {
                    case ".fpsf":
                        windowType = new WindowDetectorStatus();
                        break;
                    case ".fphf":
                        windowType = new WindowHistory();
                        break;
                    case ".fpcf":
                        windowType = CreateWindowFromPanelFile(filename);
                        break;
                    case ".txt":
                        windowType = new WindowTextViewer();
                        break;
                    case ".csv":
                        windowType = WindowDoc.GetWindowTypeForCSVorTextFileBasedOnContents(filename);
                        break;
                    default:
                        //this is the "no extension" option.
                        if (Utils.IsFileBinary(filename))
                        {
                            windowType = CreateWindowFromPanelFile(filename);
                        }
                        else
                        {
                            windowType = WindowDoc.GetWindowTypeForCSVorTextFileBasedOnContents(filename);
                        }
                        break;
                }

                // The window loads the file before it is added, so a load failure leaves no empty
                // tab. The recent list is updated only after success.
                windowType.OpenFile(filename);

                tabgroup.Items.Add(windowType);
                windowType.Header = System.IO.Path.GetFileName(windowType.FileName).Replace("_","__");
                windowType.Activate();

                RecentFileList.InsertFile(filename);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Compares each tab's FileName with the path using ordinal string equality, so case and
        /// path form must match exactly. Yes closes the old document and the scan continues. No
        /// returns true, which makes OpenFile stop. False means a new copy can be opened.
        /// </summary>
        bool IsFileAlreadyOpen(string filename)
        {
            for (int i = 0; i < tabgroup.Items.Count; i++)
            {
                WindowDoc w = tabgroup.Items[i] as WindowDoc;
                if (w.FileName == filename)
                {
                    w.Activate();
                    MessageBoxResult msgResult = MessageBox.Show(App.Current.MainWindow,
                        filename + " is already open. Would you like to reopen it?",
                        "Reopen File",
                        MessageBoxButton.YesNo,
                        MessageBoxImage.Question);

                    if (msgResult == MessageBoxResult.Yes)
                    {
                        w.CloseDocument();
                    }
                    else
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        void OnFileOpen(object sender, ExecutedRoutedEventArgs e)
        {
            var dlg = new Microsoft.Win32.OpenFileDialog();
            // DefaultExt with AddExtension adds .fpcf when the user types a name without an
            // extension.
            dlg.DefaultExt = ".fpcf";
            dlg.AddExtension = true;
            dlg.InitialDirectory = App.Current.MRUFilePath;
            dlg.Title = "Open Panel File";
            dlg.CheckFileExists = true;
            dlg.Filter = OemResources.AnyFileFilter;

            Nullable<bool> result = dlg.ShowDialog(this);
            if (result == true)
            {
                // The chosen folder is saved in MRUFilePath before opening, so the next dialog
                // starts there even if the open fails.
                App.Current.MRUFilePath = (System.IO.Path.GetDirectoryName(dlg.FileName));

                OpenFile(dlg.FileName);
            }
        }

        void OnFileExit(object sender, ExecutedRoutedEventArgs e)
        {
            Close();
        }

        void OnOptionsCommunications(object sender, ExecutedRoutedEventArgs e)
        {
            // The dialog edits the options through its it property. Only on OK is the result
            // stored back on the application and written to the registry.
            var dlg = new DialogCommunicationOptions
            {
                Owner = App.Current.MainWindow,
                it = App.Current.PDOCommunicationOptions,
                WindowStartupLocation = WindowStartupLocation.Manual,
                Top = PointToScreen(Mouse.GetPosition(this)).Y,
                Left = PointToScreen(Mouse.GetPosition(this)).X
            };
            dlg.ShowDialog();
            if (dlg.DialogResult == true)
            {
                App.Current.PDOCommunicationOptions = dlg.it;
                App.Current.PDOCommunicationOptions.WriteToRegistry();
            }
        }

        void OnHelpAbout(object sender, ExecutedRoutedEventArgs e)
        {
            var dlg = new DialogHelpAbout()
                        {
                            Owner = App.Current.MainWindow,
                            WindowStartupLocation = WindowStartupLocation.Manual,
                            Top = PointToScreen(Mouse.GetPosition(this)).Y,
                            Left = PointToScreen(Mouse.GetPosition(this)).X
                        };
            dlg.ShowDialog();
        }

        void OnOptionsRegistration(object sender, ExecutedRoutedEventArgs e)
        {
            // Same registration entry point used at startup, with this window's refresh and
            // disable methods as actions and no extra callbacks.
            RegistrationUI.RunAppropriateDialogRegistration(this, App.Current.FeatureService, this.RefreshFeatures, this.DisableAllFeatures, null);
        }

        void OnOptionsOfflineCode(object sender, ExecutedRoutedEventArgs e)
        {
            // Offline code entry, with RefreshFeatures as the action and no callbacks.
            RegistrationUI.DialogOfflineCode(App.Current.FeatureService, this, this.RefreshFeatures, null);
        }

        void OnOptionsPreferences(object sender, ExecutedRoutedEventArgs e)
        {
            // The dialog starts with the current default file path. On OK, the new path becomes
            // both the registry default and the MRU folder, and the tooltip setting is saved to
            // user settings.
            var dlg = new DialogPreferences
            {
                it = Utils.GetDefaultFilePath(),
                Owner = App.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.Manual,
                Top = PointToScreen(Mouse.GetPosition(this)).Y,
                Left = PointToScreen(Mouse.GetPosition(this)).X
            };

            dlg.ShowDialog();
            if (dlg.DialogResult == true)
            {
                Utils.WriteRegistryValue("FilePathDefault", dlg.it);
                App.Current.MRUFilePath = dlg.it;

                RallaVel.Properties.Settings.Default.TooltipsEnabled = dlg.ToolTipsEnabled;
                RallaVel.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Tries to close every visible pane except the transfers pane, then counts again. Returns
        /// true only when none are left; any pane still open after its Close command makes it
        /// false.
        /// </summary>
        bool CheckForOpenDocuments()
        {
            bool result = false;

            var panes = xamDockManager1.GetPanes(Infragistics.Windows.DockManager.PaneNavigationOrder.VisibleOrder);

            panes.Where(x => x.Name != "xamTransferContentPane").ToList().ForEach(p =>
            {
                // RemovePane makes Close take the pane out of the dock manager instead of hiding
                // it, so the count below no longer sees it.
                p.CloseAction = Infragistics.Windows.DockManager.PaneCloseAction.RemovePane;
                p.ExecuteCommand(Infragistics.Windows.DockManager.ContentPaneCommands.Close);
            });

            var count = xamDockManager1.GetPanes(Infragistics.Windows.DockManager.PaneNavigationOrder.VisibleOrder).Where(x => x.Name != "xamTransferContentPane").Count();
            if (count == 0)
            {
                result = true;
            }

            return result;
        }

        void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing is cancelled at the start and allowed again only when transfers are settled
            // and all documents are closed. Transfers are saved just before the close goes ahead.
            e.Cancel = true;

            if (this.CheckPendingTransfersOnExit())
            {
                if (this.CheckForOpenDocuments())
                {
                    App.Current.PDOTransfers.SaveToFile();
                    e.Cancel = false;
                }
            }
        }

        /// <summary>
        /// Returns true when nothing is pending or the user agrees to exit. False keeps the
        /// application open.
        /// </summary>
        bool CheckPendingTransfersOnExit()
        {
            bool result = true;
            // When closing the app why not stop the current transfer and 
            // tell user if they are sure they want to exit.

            var transfers = App.Current.PDOTransfers;
            if (transfers != null)
            {
                if (transfers.IsTransferPendingOrInProgress())
                {
                    // The pump is halted while the question is shown, so no new transfer starts.
                    // It is released again at the end on every path.
                    transfers.HaltTransferPump = true;

                    if (MessageBox.Show("There are pending transfers. Exiting will cancel pending transfers. \nDo you still wish to exit?", "Exit", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        // Cancel all other pending transfers.
                        transfers.CancelPendingTransfers();

                        // If we still in progress, cancel the current.
                        if (transfers.IsTransferPendingOrInProgress())
                        {

                            // Checks once per second, at most 60 times, on the calling thread. It
                            // stops as soon as nothing is pending or in progress.
                            transfers.CancelCurrentTransfer();
                            // Wait a ~60 seconds for the transfer to cancel. 
                            for (int i = 60; i > 0; i--)
                            {
                                if (!transfers.IsTransferPendingOrInProgress())
                                {
                                    break;
                                }

                                // Sleep for a second.
                                System.Threading.Thread.Sleep(1000);
                            }
                        }

                    }
                    else
                    {
                        // Declining restarts the pump and asks it to look for the next pending
                        // transfer.
                        result = false;

                        transfers.HaltTransferPump = false;
                        transfers.CheckForPendingTransfer();
                    }
                }

                transfers.HaltTransferPump = false;
            }

            return result;
        }

        /// <summary>
        /// Download acts on the active tab: an options or network document runs its own download,
        /// and any other tab does nothing. Other types open the transfers pane's add/edit dialog
        /// with a new transfer of that type, and nothing happens if the pane is not found. Socket
        /// failures show a network message.
        /// </summary>
        void AddTransferForToolbarCommand(PDOTransfer.EnumTransfer transferType)
        {
            if (transferType == PDOTransfer.EnumTransfer.Download)
            {
                var currentDoc = tabgroup.SelectedItem;
                var currentInstalledDoc = currentDoc as WindowOptions;
                if (currentInstalledDoc != null)
                {
                    currentInstalledDoc.Download();
                }
                else
                {
                    var currentNetworkDoc = currentDoc as WindowNetwork;
                    if (currentNetworkDoc != null)
                    {
                        currentNetworkDoc.Download();
                    }
                }
            }
            else
            {
                try
                {
                    var xfer = new PDOTransfer
                    {
                        TransferType = transferType,
                    };
                    var pane = App.Current.MainWindow.FindName("TransfersPane") as UserControlTransfers;
                    if (pane != null)
                    {
                        // this method will open the transfer dialog populated with the contents of xfer, then call
                        // App.Current.UserControlTransfers.StartNewTransfer() to add it to the queue.
                        pane.ExternalAddOreditDialog(xfer);
                    }
                }
                catch (System.Net.Sockets.SocketException)
                {
                    MessageBox.Show("Failed: Unable to connect to network.");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        void cmdDownloadExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            AddTransferForToolbarCommand(PDOTransfer.EnumTransfer.Download);
        }

        void cmdUploadExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            AddTransferForToolbarCommand(PDOTransfer.EnumTransfer.Upload);
        }

        void cmdHistoryExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            AddTransferForToolbarCommand(PDOTransfer.EnumTransfer.History);
        }

        void cmdStatusExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            AddTransferForToolbarCommand(PDOTransfer.EnumTransfer.Status);
        }

        void cmdClearDCRExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            AddTransferForToolbarCommand(PDOTransfer.EnumTransfer.ClearDCR);
        }

        void Window_Drop(object sender, DragEventArgs e)
        {
            // Two drop formats are handled separately. Ordinary file lists are opened directly,
            // while FileGroupDescriptor data is first written into the default file folder.
            if (e.Data is DataObject && ((DataObject)e.Data).ContainsFileDropList())
            {
                foreach (var file in ((DataObject)e.Data).GetFileDropList())
                {
                    this.OpenFile(file);
                }
            }

            if (e.Data.GetDataPresent("FileGroupDescriptor"))
            {
                var files = new System.Collections.Generic.List<string>();
                try
                {
                    var outlook = new OutlookDataObject(e.Data);
                    var fileGroup = (string[])outlook.GetData("FileGroupDescriptor");
                    var contents = (System.IO.MemoryStream[])outlook.GetData("FileContents");
                    for (var i = 0; i < fileGroup.Length; i++)
                    {
                        var name = fileGroup[i];
                        var tempPath = System.IO.Path.Combine(Utils.GetDefaultFilePath(), name);
                        // Name clashes get a counter. If report.fpcf exists, report(1).fpcf is
                        // tried, then report(2).fpcf, until a free name is found.
                        int c = 0;
                        while (System.IO.File.Exists(tempPath))
                        {
                            c += 1;
                            tempPath = System.IO.Path.GetFileNameWithoutExtension(name) + "(" + c + ")";
                            tempPath = System.IO.Path.Combine(Utils.GetDefaultFilePath(), tempPath + System.IO.Path.GetExtension(name));
                        }
                        var content = contents[i];
                        var stream = System.IO.File.Create(tempPath);
                        content.WriteTo(stream);
                        stream.Close();
                        // Files saved before an error are still opened below, because the catch
                        // only shows the message.
                        files.Add(tempPath);
                    }
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                files.ForEach(x => { this.OpenFile(x); });
            }
        }

        void Window_DragEnter(object sender, DragEventArgs e)
        {
            // Allows the drop for FileName or FileGroupDescriptor data; anything else shows the
            // no-drop cursor. Window_DragOver applies the same rule.
            if (e.Data.GetDataPresent("FileName") || e.Data.GetDataPresent("FileGroupDescriptor"))
            {
                e.Effects = DragDropEffects.All;
            }
            else
            {
                e.Effects = DragDropEffects.None;
            }
        }

        void ToolBar_Loaded(object sender, RoutedEventArgs e)
        {
        }

        //
        // From the MVVM Infragistics Sample for printing
        //

        static XamDataGrid GetFocusedElementAsXamDataGrid()
        {
            XamDataGrid result = null;
            var item = System.Windows.Input.Keyboard.FocusedElement;

            // With XamDataGrid, item is null sometimes.
            if (item != null)
            {
                // when focus is on any cell, item will be the xamGrid itself.
                //
                if (item is XamDataGrid)
                {
                    // When the Grid disables the selected cell, the FocusedElement will be the grid
                    result = item as XamDataGrid;
                }
                else
                {
                    // From the cell we move back up the visual tree till we get to the grid.
                    // When a column is added and the cell is selected, the ancestor will be the grid.
                    // When a row is added, the ancestor will be null.
                    var visual = item as System.Windows.DependencyObject;
                    if (visual != null)
                    {
                        // When focus is on an element inside the grid, its nearest XamDataGrid
                        // ancestor is the result; if there is none, null is returned.
                        XamDataGrid visualParent = Infragistics.Windows.Utilities.GetAncestorFromType(visual, typeof(XamDataGrid), isAncestorRequired: true) as XamDataGrid;
                        if (visualParent != null)
                            result = visualParent;
                    }
                }
            }
            return result;
        }

        private void cmdPrintPreview(object target, ExecutedRoutedEventArgs e)
        {
            XamDataGrid grid = GetFocusedElementAsXamDataGrid();

            // The command parameter picks the action. isExcelExport or isWordExport exports the
            // focused grid and returns. Anything else builds a WindowReport for the grid, passing
            // whether the parameter was isSelectedOnly.
            if (grid is XamDataGrid)
            {

                //  If we're exporting to Excel...

                bool isExport = (e.Parameter != null && e.Parameter.ToString() == "isExcelExport");

                bool isWordExport = (e.Parameter != null && e.Parameter.ToString() == "isWordExport");

                if (isExport || isWordExport)

                {

                    try

                    {
                        GridExporter.ExportGrid(grid, isExport ? GridExporterDocumentType.Excel : GridExporterDocumentType.Word);

                    }

                    catch (Exception ex)

                    {

                        MessageBox.Show(ex.Message);

                    }

                    return;

                }


                bool isSelectedOnly = (e.Parameter != null && e.Parameter.ToString() == "isSelectedOnly");

                var wr = new WindowReport(grid, isSelectedOnly, false);


            }
        }



        private void cmdPrintPreviewCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            XamDataGrid grid = GetFocusedElementAsXamDataGrid();

            // Enabled only while keyboard focus is in or on a XamDataGrid, found with the same
            // lookup cmdPrintPreview uses.
            e.CanExecute = (grid != null);
        }

        void Window_DragOver(object sender, System.Windows.DragEventArgs e)
        {
            if (e.Data.GetDataPresent("FileName") || e.Data.GetDataPresent("FileGroupDescriptor"))
            {
                e.Effects = System.Windows.DragDropEffects.All;
            }
            else
            {
                e.Effects = System.Windows.DragDropEffects.None;
            }
        }

        /// <summary>
        /// Restores the layout saved at first load, moves every document pane back into the main
        /// tab group and removes other panes from the client area. Errors are ignored, so a failed
        /// reset keeps whatever state it had reached.
        /// </summary>
        private void cmdResetWindowLayoutExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                xamDockManager1.LoadLayout(_defaultLayout);
                var contpanes = xamDockManager1.GetPanes(Infragistics.Windows.DockManager.PaneNavigationOrder.VisibleOrder).Where( n => n is WindowDoc).Select(n => n as WindowDoc).ToList();

                // Make all Windows "Document"
                contpanes.ForEach( n =>
                    {
                        // Reset Column / Sort options
                        if (n is WindowOptions)
                        {
                           (n as WindowOptions).ResetWindowLayout();
                        }
                        // Floating or docked windows are turned into documents first, so the move
                        // below only needs to handle panes whose parent is a tab group.
                        if (n.PaneLocation != Infragistics.Windows.DockManager.PaneLocation.Document)
                        {
                            n.ExecuteCommand(Infragistics.Windows.DockManager.ContentPaneCommands.ChangeToDocument);
                        }

                    }
                );

                //Add them to the main tabgroup
                contpanes.Where(n => n.Parent != tabgroup).ToList().ForEach(n =>
                    {
                        // Only panes whose parent is another tab group are moved. A pane with any
                        // other parent stays where it is.
                        if (n.Parent is Infragistics.Windows.DockManager.TabGroupPane)
                        {
                            (n.Parent as Infragistics.Windows.DockManager.TabGroupPane).Items.Remove(n);
                            tabgroup.Items.Add(n);
                        }
                    }
                );

                //Remove other documents (panes) from dockpanel
                MainClientArea.Panes.Where(n => n != tabgroup).ToList().ForEach(n => { MainClientArea.Panes.Remove(n); });

                // Tells subscribers the layout was reset, with an empty string as the payload.
                ResetLayoutGlobalEvent.Instance.Publish(string.Empty);
            }
            catch (Exception)
            {
            }
        }

        private void OnFileNewNetwork(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                var w = new WindowNetwork();
                // Before the new untitled network document is shown, AddBuilding(1) is called on
                // its it object.
                w.it.AddBuilding(1);
                tabgroup.Items.Add(w);
                w.Header = "Untitled";
                w.Activate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
    }
}
