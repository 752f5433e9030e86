/*
 * Code-behind for the main window of an install and update manager whose start-up path depends on
 * the client type read from configuration. For an OpServer, ShowView runs, on the dispatcher, the
 * first-time sync, the manager self-update check, a product upgrade and a hotfix check before
 * showing the window. Show raises Loaded, which calls LoadShell, and LoadShell queues
 * LoadServerShell to pick the starting tree node. Other client types go from ShowView to
 * LoadClientShell. The same LoadClientShell is re-entered when another process sends a command
 * over the named pipe that the first Shell instance opens. Static fields hold the pipe server, the
 * shared ShellData, the hotfix list and several flags, so every Shell instance shares them. The
 * tree selection handler opens views through the view model's commands, and Shell_Closing decides
 * whether a close is allowed and tears the pipe down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Melrilix.Pfx.NGDeploy.Client.ClientAgent.ViewModels;
using Infrastructure.Events;
using Infrastructure.Interfaces;
using Microsoft.Practices.Unity;
using System.Configuration;
using MELRILIX.CommonUIFramework.Controls;
using System.ComponentModel;
using System.Windows.Controls.Primitives;
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NgDeploy.Client.OPServerCommon;
using System.IO;
using System.IO.Pipes;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Security.Principal;
using Melrilix.Pfx.NgDeploy.Client.CommonServices;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.Helper;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.DialogWindow;
using Melrilix.Pfx.NGDeploy.Client.DBExecution;
using Melrilix.Pfx.NGDeploy.Shared.Helper;

using System.Reflection;

namespace Melrilix.Pfx.NGDeploy.Client.ClientAgent
{
    /// <summary>
    /// Interaction logic for Shell.xaml
    /// </summary>
    public partial class Shell : Window,IShell
    {
        #region Private Variables
        /// <summary>
        /// View model passed in through the constructor; its MenuItems collection fills the left
        /// tree, and its CloseCommand and OpenViewCommand swap the content view when a leaf node is
        /// selected.
        /// </summary>
        private ShellViewModel _shellviewModel = null;
        private IUnityContainer _container;
        /// <summary>
        /// One ShellData object shared by every Shell instance, because the field is static; the
        /// constructor makes it the window's DataContext, so bindings and the PropertyChanged
        /// handler all see the same object.
        /// </summary>
        private static ShellData _shelldataContext = new ShellData();
        public ShellData ShellDataContext
        {
            get { return Shell._shelldataContext; }
            set
            {
                // Assignment only happens while the current value is non-null; the field starts
                // out non-null, so sets go through until someone assigns null, after which every
                // later set is ignored.
                if (Shell._shelldataContext != null)
                {
                    Shell._shelldataContext = value;                    
                }
            }
        }
        /// <summary>
        /// Read once, when the type is first used, from the appSettings key named here. If the key
        /// is absent, ToString on null throws inside the static initializer and surfaces as a
        /// TypeInitializationException. The value is compared with DZClientTypes names throughout
        /// the class and parsed as an IUProductInstallType in LoadShell.
        /// </summary>
        private  static string _IUClientType = ConfigurationManager.AppSettings["IUInsatllType"].ToString();
        
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// Token from the account-number event subscription, kept so that the subscription can be
        /// removed through Unsubscribe.
        /// </summary>
        private SubscriptionToken subscriptionaccountNoToken = null;
        /// <summary>
        /// Named pipe server shared by all instances; the first constructed Shell creates it, and
        /// every path in Shell_Closing that allows the close detaches the handler, cleans it up and
        /// sets it back to null.
        /// </summary>
        private static Melrilix.Pfx.NGDeploy.Shared.Helper.NamedPipe.NamedPipeServerService _pipeServer = null;
        /// <summary>
        /// Static guard so that only the first Shell instance hooks Shell_Closing and starts the
        /// pipe server; later instances skip that block.
        /// </summary>
        private static bool _isloaded = false;
        /// <summary>
        /// Set by ShowView after the first-time sync window finishes; LoadServerShell reads it to
        /// go straight to the Install tab and refresh licensing instead of checking for updates.
        /// </summary>
        private bool isSyncDownloaded = false;
        /// <summary>
        /// Result of the hotfix eligibility check, written by ShowView and CheckHotFix and
        /// enumerated by ShowHotFixMessage, which needs it to be non-null before it is called.
        /// </summary>
        private static IEnumerable<Melrilix.Pfx.NGDeploy.Shared.HotfixInterface.Hotfix> eligibleHotFixList = null;
        /// <summary>
        /// When true, a tree selection change on a SAAS client first asks whether a newer manager
        /// exists and shuts down if so; LoadClientShell clears it while it selects tabs itself and
        /// restores it at the end.
        /// </summary>
        private static bool _checkIumanagerrequired = true;
        /// <summary>
        /// Static flag read after the hotfix prompt: while it is true, the tray menu stays disabled
        /// even though the shell is shown.
        /// </summary>
        private static bool _rebootRequired = false;
        /// <summary>
        /// Client product update list, filled by LoadClientShell or LoadServerShell and read again
        /// by CheckHotFix to decide between the Update and Install tabs.
        /// </summary>
        private ObservableCollection<UpdateProductInfo> productlist = null;
        /// <summary>
        /// Executable name combined with the running assembly's folder whenever the shell
        /// relaunches itself with the upgrade argument.
        /// </summary>
        private const string _exename = "Melrilix.Pfx.NGDeploy.Client.ClientAgent.exe";
        public static bool RebootRequired
        {
            get { return _rebootRequired; }
            set { _rebootRequired = value; }
        }

        IULocalizationService localizationService = new IULocalizationService();
        #endregion

        #region Constructor
        public Shell()
        {
            
        }

        /// <summary>
        /// Wiring order matters: Loaded and the MenuItems handler are attached before
        /// InitializeComponent so no early event is missed, and the named elements such as
        /// trvLeftNav exist only after InitializeComponent has run.
        /// </summary>
        public Shell(ShellViewModel vm, IUnityContainer container, IEventAggregator eventAggregator)
        {
            _shellviewModel = vm;
            _container = container;
            _eventAggregator = eventAggregator;
            // Static, so creating any new Shell turns the manager-availability check on again for
            // all instances.
            _checkIumanagerrequired = true;
            this.Loaded += new RoutedEventHandler(Shell_Loaded);
            vm.MenuItems.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(MenuItems_CollectionChanged);
            InitializeComponent();
            this.KeyDown += new KeyEventHandler(Shell_KeyDown);
            // The cancel-update button starts hidden; other parts of the program change it through
            // ShellDataContext bindings.
            ShellDataContext.CancelUpdateButtonVisibility = System.Windows.Visibility.Collapsed;
            ShellDataContext.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(ShellDataContext_PropertyChanged);
            // Bindings in the XAML resolve against the shared static ShellData, not against the
            // view model passed in.
            this.DataContext = ShellDataContext;
            trvLeftNav.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(trvLeftNav_SelectedItemChanged);

            // Subscribes to account-number changes published through the Prism event aggregator so
            // the header label can be refreshed.
            AccontNumberChangeEvent accptchage = _eventAggregator.GetEvent<Infrastructure.Events.AccontNumberChangeEvent>();
            if (subscriptionaccountNoToken != null)
            {
                accptchage.Unsubscribe(subscriptionaccountNoToken);
            }
            // ThreadOption.UIThread makes Prism invoke ChangeAccounNoEventHandler on the UI
            // thread, which it needs because it writes to lblAccountNo.
            subscriptionaccountNoToken = accptchage.Subscribe(ChangeAccounNoEventHandler, ThreadOption.UIThread);

            //If the shell is not loaded already
            if (!_isloaded)
            {
                //register the shell closing handler
                this.Closing += new System.ComponentModel.CancelEventHandler(Shell_Closing);

                // Only one pipe server exists per process; if a previous Shell already created one
                // and it has not been torn down, this block is skipped.
                if (_pipeServer == null)
                {
                    // Both branches build the server the same way; they differ only in pipe name,
                    // so a download-manager client listens on a different pipe from the other
                    // client types.
                    if (_IUClientType != DZClientTypes.DLMDownLoadClient.ToString())
                    {
                        _pipeServer = new Melrilix.Pfx.NGDeploy.Shared.Helper.NamedPipe.NamedPipeServerService();
                        // The handler is attached before Start so no message that arrives right
                        // after start-up is lost.
                        if (_pipeServer.Running == false)
                        {
                            _pipeServer.MessageReceived += new Melrilix.Pfx.NGDeploy.Shared.Helper.NamedPipe.NamedPipeServerService.MessageReceivedHandler(pipeServer_MessageReceived);
                            _pipeServer.Start(Melrilix.Pfx.NGDeploy.Shared.Helper.NamedPipe.NamedPipeHelper.IUMANAGER_PIPE_NAME);

                        }
                    }
                    else if (_IUClientType == DZClientTypes.DLMDownLoadClient.ToString())
                    {
                        _pipeServer = new Melrilix.Pfx.NGDeploy.Shared.Helper.NamedPipe.NamedPipeServerService();
                        if (_pipeServer.Running == false)
                        {
                            _pipeServer.MessageReceived += new Melrilix.Pfx.NGDeploy.Shared.Helper.NamedPipe.NamedPipeServerService.MessageReceivedHandler(pipeServer_MessageReceived);
                            _pipeServer.Start(Melrilix.Pfx.NGDeploy.Shared.Helper.NamedPipe.NamedPipeHelper.DLM_IUMANAGER_PIPE_NAME);

                        }

                    }
                }
                //set the flag for shell 
                _isloaded = true;
            }
        }

        
        #endregion

        #region Public Methods

        /// <summary>
        /// Entry point that presents the shell. It sets itself as Application.Current.MainWindow,
        /// sets the title, and then queues the OpServer start-up sequence or the client load on the
        /// dispatcher instead of running it inline.
        /// </summary>
        public void ShowView()
        {
            //Set as main window so that dialog owners get a valid window handle.
            Application.Current.MainWindow = this;
            // Defaults to true; only an in-progress central update whose release needs a database
            // rollback turns it off below.
            bool proceedWithUpgradeCheck = true;

            this.Title = IUManagerFields.IUM_ApplicationTitle;

            // OpServer machines start maximized and run sync, self-update, upgrade and hotfix
            // checks before the window is shown.
            if (_IUClientType == DZClientTypes.OpServer.ToString())
            {


                WindowState = WindowState.Maximized;
                Infrastructure.Interfaces.ISyncService _isyncService = null;
                OPPreferencesData preferenceData = OPServerPreferenceManger.GetPreferencesData();
                // BeginInvoke at Loaded priority queues the lambda behind pending layout and load
                // work, so ShowView returns at once. DispatcherOperationCallback must return an
                // object, hence each return null; the passed argument is not used.
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, new System.Windows.Threading.DispatcherOperationCallback((arg) =>
                    {


                        if (preferenceData != null)
                        {
                            // Points the pod helper at the stored account so later service calls
                            // in this callback use that account's endpoint.
                            OPPodHelper.PodHelperInstance.SetEndpoint(preferenceData.AccountNumber, "");
                        }

                        if (SystemTrayHelper.SystemTrayHelperInstance.UpgradeMode == false)
                        {
                            // First-time sync runs only on a primary server with the first-time
                            // flag set, and only outside upgrade mode.
                            if (preferenceData != null && preferenceData.ISPrimaryServer && preferenceData.ISFirstTimeSync)
                            {
                                _isyncService = _container.Resolve<Infrastructure.Interfaces.ISyncService>();
                                //show the splash screen until the download activity is completed.
                                if (_isyncService != null)
                                {
                                    // Tray menu is disabled while the modal sync window is up and
                                    // enabled again as soon as it returns.
                                    SystemTrayHelper.SystemTrayHelperInstance.DisableSystemTrayMenu = true;
                                    _isyncService.ShowDownloadSyncWindow();
                                    SystemTrayHelper.SystemTrayHelperInstance.DisableSystemTrayMenu = false;
                                    // The sync window may have started a shutdown; returning here
                                    // skips every later step of the start-up sequence.
                                    if (IUManagerHelper.ISShutdown) return null;

                                    // Marks that this run completed the initial sync, which routes
                                    // LoadServerShell to the Install tab.
                                    isSyncDownloaded = true;

                                    bool isDcsMaintenanceOn = false;

                                    bool isNewIUManagerAvailable = false;
                                    // Repeats the availability check each time it throws
                                    // RetryRequiredException; there is no wait between attempts
                                    // and no attempt limit, so the loop ends only on a normal
                                    // return or on another exception type.
                                    do
                                    {
                                        try
                                        {
                                            isNewIUManagerAvailable = IUManagerUpdateHelper.IsNewIUManagerAvailable();

                                            isDcsMaintenanceOn = false;
                                        }
                                        catch (RetryRequiredException rex)
                                        {

                                            isDcsMaintenanceOn = true;
                                        }
                                    }
                                    while (isDcsMaintenanceOn);

                                    // A newer manager opens the modal update window; the shutdown
                                    // check right after it ends the sequence if that window
                                    // started a shutdown.
                                    if (isNewIUManagerAvailable == true)
                                    {

                                        IUManagerUpdateWindow iUManagerUpdateWindow = new IUManagerUpdateWindow();
                                        iUManagerUpdateWindow.ShowDialog();

                                    }
                                    if (IUManagerHelper.ISShutdown) return null;
                                }
                            }
                        }


                        // Resolved again here because the first-time-sync block above may have
                        // been skipped and left the local null.
                        _isyncService = _container.Resolve<Infrastructure.Interfaces.ISyncService>();
                        if (_isyncService != null)
                        {
                            // With an update in progress, the upgrade check is skipped only when
                            // the current release needs a database rollback; no update in
                            // progress, or no resolved service, always proceeds.
                            if (_isyncService.CheckUpdateIsinProgress() == true)
                            {
                                //Skip the upgrade check

                                SyncDetailList releasedetail = SyncManager.CurrentReleaseUpdate();

                                // A null release detail leaves proceedWithUpgradeCheck at its
                                // initial true.
                                if (releasedetail != null)
                                {
                                    if (releasedetail.DbRollbackrequired == true)
                                    {
                                        LogHelper.LogHelperInstance.WriteTraceLog("CentralServer Update is in progress.Skipping the upgrade check.");
                                        proceedWithUpgradeCheck = false;
                                    }
                                    else
                                    {
                                        proceedWithUpgradeCheck = true;
                                    }

                                }
                            }
                            else
                            {
                                LogHelper.LogHelperInstance.WriteTraceLog("CentralServer Update is in progress.proceedWithUpgradeCheck.");
                                proceedWithUpgradeCheck = true;
                            }

                        }
                        else
                        {
                            LogHelper.LogHelperInstance.WriteTraceLog("CentralServer Update is in progress.proceedWithUpgradeCheck.");
                            proceedWithUpgradeCheck = true;
                        }

                        // When skipped, the window is simply shown below, with no upgrade or
                        // hotfix checks.
                        if (proceedWithUpgradeCheck)
                        {
                            //Always Refresh to check it is first time installation case.
                            IInstallProductService _iInstallProductService = _container.Resolve<IInstallProductService>();
                            // Refresh rebuilds the installed-product data, and the next line reads
                            // the refreshed InstallDataInfo from the concrete
                            // InstallProductService.
                            _iInstallProductService.Refresh();
                            ObservableCollection<SystemProductInfo> allAvailableInstalledProducts = _container.Resolve<InstallProductService>().InstallDataInfo;


                            if (allAvailableInstalledProducts != null)
                            {

                                //perform upgrade for installed products.
                                //ForceUpgrade case is covered in private method
                                ProductDataList updateProductDataInfoList = _container.Resolve<IUpgradeService>().GetInstalledProductList();
                                // Upgrade runs when the upgrade service lists installed products,
                                // or otherwise when the database release name read for MDSCommonDB
                                // equals the literal compared below.
                                if (updateProductDataInfoList != null && updateProductDataInfoList.ProductDataInfoList.Count > 0)
                                {

                                    PerformServerUpgrade(allAvailableInstalledProducts);
                                }
                                else if (DbBackupUtility.DbBackupUtilityInstance.GetDBReleaseName("MDSCommonDB") == "REL2011-3.5")
                                {
                                    // Same upgrade path as above, reached only through the
                                    // release-name match.
                                    PerformServerUpgrade(allAvailableInstalledProducts);

                                }

                                //enable the InProgressWindow
                                HotFixCheckProgressWindow.ShowInProgressWindow();

                                //disable the TrayIcon     
                                SystemTrayHelper.SystemTrayHelperInstance.DisableSystemTrayMenu = true;
                                // Set for the duration of the hotfix check and cleared right after
                                // the progress window closes.
                                InstallProductService.ISHotWindowMessageOpen = true;

                                //Hotfix - start
                                Shared.Helper.HotfixExecutionContext currentExecutionContext = new Shared.Helper.HotfixExecutionContext
                                {
                                    CurrentActivity = Shared.HotfixInterface.CurrentActivity.Install,
                                    InstalledProducts = allAvailableInstalledProducts.Where(installedProduct => installedProduct.InstalledInSystem == true).Select(installedProduct => installedProduct.ProductKey.ToString()).ToList(),
                                    CurrentOSType = Shared.HotfixInterface.Utility.GetOSType().ToString(),
                                    ProcessorArchitecture = Melrilix.Pfx.NGDeploy.Shared.HotfixInterface.Utility.GetProcessorArchitecture(),
                                    InstalledOfficeVersions = Melrilix.Pfx.NGDeploy.Shared.HotfixInterface.Utility.GetInstalledMsOffice()
                                };

                                // Office versions are joined for the audit log with a trailing
                                // comma; two entries A and B give "A,B,".
                                string InstalledOffice = string.Empty;

                                foreach (var kvp in currentExecutionContext.InstalledOfficeVersions)
                                {
                                    InstalledOffice += kvp.ToString() + ",";
                                }

                                Shared.Helper.LogHelper.LogHelperInstance.WriteAuditLog("Shell.xaml.cs :ShowView()","CurrentOSType = " + currentExecutionContext.CurrentOSType + ". InstalledOfficeVersions = " + InstalledOffice + ". ProcessorArchitecture = " + currentExecutionContext.ProcessorArchitecture);

                                // A failure is logged and the flow continues; the static list then
                                // keeps whatever it held before, which is null on a first run.
                                try
                                {
                                    eligibleHotFixList = Shared.Helper.HotFixManager.GetHotFixManager().InitiateHotfixExecutionFlow(currentExecutionContext);

                                }
                                catch (Exception ex)
                                {
                                    Shared.Helper.LogHelper.LogHelperInstance.WriteErrorLog("Shell.xaml.cs :ShowView()","Error in InitiateHotfixExecutionFlow() method. " + ex.ToString());
                                }


                                //close the InProgressWindow
                                HotFixCheckProgressWindow.CloseInProgressWindow();
                                InstallProductService.ISHotWindowMessageOpen = false;


                                // Any eligible hotfix keeps the tray menu disabled while it is
                                // handled.
                                if (eligibleHotFixList != null && eligibleHotFixList.Count() > 0)
                                {
                                    SystemTrayHelper.SystemTrayHelperInstance.DisableSystemTrayMenu = true;
                                    // In hotfix mode the hotfix window becomes the main window and
                                    // is shown modally instead of the shell.
                                    if (SystemTrayHelper.SystemTrayHelperInstance.HotFixMode == true)
                                    {
                                        HotFixWindow hf = new HotFixWindow(eligibleHotFixList, Shared.HotfixInterface.CurrentActivity.Install);
                                        Application.Current.MainWindow = hf;
                                        hf.ShowDialog();
                                    }
                                    else
                                    {
                                        // Otherwise the user is prompted first; choosing not to
                                        // install shuts the application down inside
                                        // ShowHotFixMessage, and the tray menu is re-enabled only
                                        // when no reboot is pending.
                                        ShowHotFixMessage();
                                        Show();
                                        if (!RebootRequired)
                                        {
                                          SystemTrayHelper.SystemTrayHelperInstance.DisableSystemTrayMenu = false;
                                        }
                                    }
                                }
                                else
                                {
                                    // No hotfixes: the window is shown and the tray menu
                                    // re-enabled.
                                    Show();
                                    SystemTrayHelper.SystemTrayHelperInstance.DisableSystemTrayMenu = false;
                                }


                            }
                            else
                            {
                                // When no installed-product data is available, only an error is
                                // logged and the window is never shown on this path.
                                Shared.Helper.LogHelper.LogHelperInstance.WriteErrorLog("Shell.cs :ShowView", "allAvailableInstalledProducts = _container.Resolve<InstallProductService>().InstallDataInfo is null or empty");
                            }
                        }
                        else
                        {
                            // Skipped upgrade check: the window is shown with no further checks.
                            Show();
                        }

                        return null;
                    }), this);


            }
            else
            {
                // Non-server clients get a fixed 1024 by 768 window and run LoadClientShell once
                // the dispatcher reaches Loaded priority.
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, new System.Windows.Threading.DispatcherOperationCallback((arg) =>
                {
                    this.Height = 768;
                    this.Width = 1024;
                    LoadClientShell();
                    return null;
                }), this);
           
            }
            
        }

        /// <summary>
        /// Outside upgrade mode it shows a localized notice and relaunches this executable with the
        /// upgrade argument; in upgrade mode it opens the upgrade window in process. Exceptions
        /// from the in-process window are logged, not rethrown.
        /// </summary>
        private void PerformServerUpgrade(ObservableCollection<SystemProductInfo> allAvailableInstalledProducts)
        {
            if (SystemTrayHelper.SystemTrayHelperInstance.UpgradeMode == false)
            {
                //Launch UI upgrade windows

                Run run1 = new Run(localizationService.GetString("PFXIU_UI_ProSystem"));
                Inline inline1 = new Italic(new Run(" " + localizationService.GetString("PFXIU_UI_fx")));
                Inline inline2 = new Run(" " + localizationService.GetString("PFXIUM_IUManager"));
                Inline inline3 = new Run(" " + localizationService.GetString("PFXIUM_UI_UpgradeNotification_Text1"));
                Inline inline4 = new Run(" " + localizationService.GetString("PFXIUM_Suite"));
                Inline inline5 = new Run(" " + localizationService.GetString("PFXIUM_UI_UpgradeNotification"));
                Inline inline6 = new Run(" " + localizationService.GetString("PFXIU_UI_MELRILIX"));

                List<Inline> listInline = new List<Inline>();

                // The French text uses its own word order and a suite string of its own; every
                // other culture gets the product name with an italic suffix, repeated before the
                // suite text.
                if (IULocalizationService.CultureName == IUCultureName.FR)
                {
                    listInline.Add(inline6);
                    listInline.Add(inline2);
                    listInline.Add(inline3);
                    listInline.Add(new Run(" " + localizationService.GetString("PFXIU_UI_MELRILIXSuite")));
                    listInline.Add(inline5);
                }
                else
                {
                    listInline.Add(run1);
                    listInline.Add(inline1);
                    listInline.Add(inline2);
                    listInline.Add(inline3);
                    listInline.Add(new Run(" " + localizationService.GetString("PFXIU_UI_ProSystem")));
                    listInline.Add(new Italic(new Run(" " + localizationService.GetString("PFXIU_UI_fx"))));
                    listInline.Add(inline4);
                    listInline.Add(inline5);
                }


                PFXMessageBoxN.Show(listInline, IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Information);
                string exeFilePath = System.IO.Path.Combine((System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + "\\").Substring(6), _exename);
                Melrilix.Pfx.NgDeploy.Client.CommonServices.RunAs.RunAs r = new Melrilix.Pfx.NgDeploy.Client.CommonServices.RunAs.RunAs();
                // Starts a new copy of this executable with the upgrade argument; this method does
                // not shut the current process down.
                r.RunApplication(exeFilePath, "upgrade");


            }
            else
            {

                try
                {
                    // client services loaded
                    IUpgradeService _iUpgradeService = _container.Resolve<IUpgradeService>();
                    _iUpgradeService.ShowUpgradeWindow(allAvailableInstalledProducts);
                    // Tray menu is enabled only after the upgrade window returns without throwing.
                    SystemTrayHelper.SystemTrayHelperInstance.DisableSystemTrayMenu = false;
                }
                catch (Exception ex)
                {

                    Shared.Helper.LogHelper.LogHelperInstance.WriteErrorLog("Shell.cs :ShowView", ex.Message);
                }




            }
        }
        /// <summary>
        /// Applies the left-navigation style to the tree's first two levels and a second style key
        /// to the third level. It runs only when the application has at least one merged resource
        /// dictionary and the tree has items.
        /// </summary>
        private void ApplyStylesToTreeViewItems()
        {
            if (System.Windows.Application.Current != null && System.Windows.Application.Current.Resources != null && System.Windows.Application.Current.Resources.MergedDictionaries != null &&
                System.Windows.Application.Current.Resources.MergedDictionaries.Count > 0 && trvLeftNav.Items != null && trvLeftNav.Items.Count > 0)
            {
                for (int index = 0; index < trvLeftNav.Items.Count; index++)
                {
                    // Setting the window's Resources to the first merged dictionary lets
                    // FindResource below resolve the style keys from it; the same dictionary is
                    // assigned on every pass.
                    this.Resources = System.Windows.Application.Current.Resources.MergedDictionaries[0];
                    ((PFXTreeViewItem)trvLeftNav.Items[index]).Style = (Style)FindResource("PfxIULeftNavTreeViewItem");

                    // Second-level nodes get the same style as top-level nodes.
                    if (((PFXTreeViewItem)trvLeftNav.Items[index]).Items.Count >= 1)
                    {
                        for (int i = 0; i < ((PFXTreeViewItem)trvLeftNav.Items[index]).Items.Count; i++)
                        {
                            if (FindResource("PfxIULeftNavTreeViewItem") != null)
                            {
                                ((PFXTreeViewItem)((PFXTreeViewItem)trvLeftNav.Items[index]).Items[i]).Style = (Style)FindResource("PfxIULeftNavTreeViewItem");
                            }

                            // Third-level nodes receive the PfxLeftNavTreeViewItem style instead
                            // of the one used above.
                            if (((PFXTreeViewItem)((PFXTreeViewItem)trvLeftNav.Items[index]).Items[i]).Items.Count >= 1)
                            {
                                for (int j = 0; j < ((PFXTreeViewItem)((PFXTreeViewItem)trvLeftNav.Items[index]).Items[i]).Items.Count; j++)
                                {
                                    if (FindResource("PfxIULeftNavTreeViewItem") != null)
                                    {
                                        ((PFXTreeViewItem)((PFXTreeViewItem)((PFXTreeViewItem)trvLeftNav.Items[index]).Items[i]).Items[j]).Style = (Style)FindResource("PfxLeftNavTreeViewItem");
                                    }
                                }
                            }
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Runs on Loaded. It fills the header label and button captions from localized strings,
        /// picks the help tooltip by culture and client type, and queues LoadServerShell for
        /// OpServer installs.
        /// </summary>
        private void LoadShell()
        {
            lblAccountNo.Content = localizationService.GetString("PFXIU_UI_AccountNo") + " " + IUManagerHelper.AccountNo;
            btnSave.Content = localizationService.GetString("PFXIU_UI_Save");
            btnCancelUpdate.Content = localizationService.GetString("PFXIU_UI_CancelUpdate");
            btnCancel.Content = localizationService.GetString("PFXIU_UI_Close");
            // English picks the tooltip by client type; French uses one text for all clients; any
            // other culture leaves the tooltip as set in XAML.
            if (IULocalizationService.CultureName == IUCultureName.EN)
            {
                if (_IUClientType == DZClientTypes.SAASClient.ToString())
                {
                    btnHelpIcon.ToolTip = localizationService.GetString("MELRILIX_IUM_Title") + " " + localizationService.GetString("IU_UI_HelpF1");
                }
                else if (_IUClientType == DZClientTypes.DLMDownLoadClient.ToString())
                {
                    btnHelpIcon.ToolTip = IUManagerFields.IUM_ApplicationTitle + " " + localizationService.GetString("IU_UI_HelpF1");

                }   
                else
                {
                    btnHelpIcon.ToolTip = localizationService.GetString("PFXIU_UI_ProSystem") + " " + localizationService.GetString("PFXIU_UI_fx") + " " + localizationService.GetString("IU_UI_HelpF1");
                }
            }
            else if (IULocalizationService.CultureName == IUCultureName.FR)
            {
                btnHelpIcon.ToolTip = localizationService.GetString("PFXIU_UI_MELRILIX") + " " + localizationService.GetString("IU_UI_HelpF1");
            }
            // Enum.Parse throws if the configured client type is not an IUProductInstallType
            // member name; that exception surfaces from the dispatcher callback, not from
            // LoadShell.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, new System.Windows.Threading.DispatcherOperationCallback((arg) =>
            {

                if ((IUProductInstallType)Enum.Parse(typeof(IUProductInstallType), _IUClientType) == IUProductInstallType.OpServer)
                {
                    LoadServerShell();
                }
                return null;
            }), this);
            
        }

        /// <summary>
        /// Decides the starting tab for an OpServer. A primary server with a central update in
        /// progress goes to the update wizard or relaunches in upgrade mode; otherwise the choice
        /// depends on whether this run synced, and on whether updates or client updates exist.
        /// </summary>
        private void LoadServerShell()
        {
            OPPreferencesData  _preferenceData = OPServerPreferenceManger.GetPreferencesData();
 
            if (_preferenceData != null)
            {
                // Copies the stored account number into the shared helper and repoints the pod
                // endpoint before any service call below.
                IUManagerHelper.AccountNo = _preferenceData.AccountNumber;
                 OPPodHelper.PodHelperInstance.SetEndpoint(_preferenceData.AccountNumber, "");

                lblAccountNo.Content = localizationService.GetString("PFXIU_UI_AccountNo") + IUManagerHelper.AccountNo;

                if (_preferenceData.ISPrimaryServer)
                {

                    Infrastructure.Interfaces.ISyncService isyncService = _container.Resolve<Infrastructure.Interfaces.ISyncService>();
                    // Only a primary server with a central update in progress takes the upgrade
                    // path.
                    if (isyncService != null && isyncService.CheckUpdateIsinProgress() == true)
                    {


                        // Already in upgrade mode, the portal tokens are configured and the update
                        // wizard is launched in this process.
                        if (SystemTrayHelper.SystemTrayHelperInstance.UpgradeMode)
                        {
                            ConfigurePortalTokens(_preferenceData);
                            SystemTrayHelper.SystemTrayHelperInstance.CentralServerUpgrade = true;
                            _container.Resolve<IOPUpdateService>().LaunchUpdateWizard();

                        }
                        else
                        {
                            // Not in upgrade mode, the executable is relaunched with the upgrade
                            // argument and this method returns without selecting a tab.
                            string exeFilePath = System.IO.Path.Combine((System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + "\\").Substring(6), _exename);
                            Melrilix.Pfx.NgDeploy.Client.CommonServices.RunAs.RunAs r = new Melrilix.Pfx.NgDeploy.Client.CommonServices.RunAs.RunAs();
                            SystemTrayHelper.SystemTrayHelperInstance.CentralServerUpgrade = true;
                            r.RunApplication(exeFilePath, "upgrade");
                           
                            return;
                        }
                    }
                }

                // After a first-time sync in ShowView, the Install tab is selected; licensing is
                // refreshed only when the preferences do not mark this as a first-time server
                // install.
                if (isSyncDownloaded)
                {
                    SelectInstallTab();

                    if (_preferenceData.FirstTimeServerInstall == false)
                    {
                        InstallProductService _iInstallProductService = _container.Resolve<InstallProductService>();
                        if (_iInstallProductService != null)
                        {
                            _iInstallProductService.UpdateLicensingInfo(false);
                        }
                    }
                }
                else
                {
                    //Show the shell UI after checking with dcs for updates.
                    //Presenting UpdateTab by default

                    if (_preferenceData.ISPrimaryServer)
                    {

                        //For deferred message - we have hide the UI
                        if (SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateNotifyMode || SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode)
                        {
                            //notify user in tray
                            LogHelper.LogHelperInstance.WriteTraceLog("LoadServerShell", "Calling this.Hide");
                            // In the auto-update modes the window is hidden before the update
                            // check so the user is notified through the tray.
                            Hide();
                        }

                        //check for updates and present updates tab if outdated data available.
                        SyncManager _sm = new SyncManager();
                        // CheckForUpdate fills SyncDetailDataList, which decides between the
                        // Update and Install tabs.
                        _sm.CheckForUpdate();


                        if (_sm.SyncDetailDataList != null && _sm.SyncDetailDataList.Count > 0)
                        {

                            if (SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateNotifyMode)
                            {

                                // Notify mode only records that updates exist; the tab is still
                                // selected below.
                                SystemTrayHelper.SystemTrayHelperInstance.UpdatesAreAvailable = true;

                            }
                            SelectUpdateorSyncTab();
                            _container.Resolve<InstallProductService>().UpdateLicensingInfo(false);
                           

                        }
                        else
                        {

                            SelectInstallTab();
                            _container.Resolve<InstallProductService>().UpdateLicensingInfo(false);
                           
                        }

                    }
                    else
                    {
                     
                        // A secondary server checks client product updates instead of sync data.
                        productlist = _container.Resolve<UpdateService>().GetAllClientUpdateProductList();

                        if (productlist != null)
                        {
                            LogHelper.LogHelperInstance.WriteAuditLog("LoadServerShell", "product list count = " + productlist.Count.ToString());
                            // An empty list selects no tab here; only a null list falls through to
                            // the Install tab below.
                            if (productlist.Count > 0)
                            {
                                LogHelper.LogHelperInstance.WriteAuditLog("LoadServerShell", "Calling SelectUpdateorSyncTab()");
                                //Check and update IU has provision to call the client service in offline mode when pod changes when app is installed.
                                ConfigurePortalTokens(_preferenceData);
                                SelectUpdateorSyncTab();

                                //For deferred message - we have hide the UI
                                if (SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateNotifyMode || SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode)
                                {
                                    //notify user in tray
                                    LogHelper.LogHelperInstance.WriteTraceLog("LoadServerShell", "Calling this.Hide");
                                    Hide();
                                }
                            }

                        }
                        else
                        {
                            LogHelper.LogHelperInstance.WriteAuditLog("LoadServerShell", "Calling SelectInstallTab()");
                            SelectInstallTab();
                        }
                    }
                    
                }
            }
        }

               

        /// <summary>
        /// Validates the account through the account-number service and, when validation succeeds
        /// with no document portal licence, creates the core service client and closes it at once.
        /// Retry exceptions repeat the call; any other exception ends the loop and is logged.
        /// </summary>
        private static void ConfigurePortalTokens(OPPreferencesData preferenceData)
        {
            try
            {
                bool accountValidationSuccess = false;

                bool isDcsMaintenanceOn = false;

                do
                {
                    try
                    {
                        accountValidationSuccess = AccountLicensingInfo.CallAccountNumberService(preferenceData.AccountNumber);
                        LogHelper.LogHelperInstance.WriteTraceLog("LoadServerShell()",
                            string.Format("accountValidationSuccess : {0} and AccountLicensingInfo.DocumentPortalLicenseType : {1}",
                            accountValidationSuccess, AccountLicensingInfo.DocumentPortalLicenseType.ToString()));
                        if (accountValidationSuccess && AccountLicensingInfo.DocumentPortalLicenseType == DocumentPortalLicenseType.NotLicensed)
                        {
                            Melrilix.Pfx.NgDeploy.Client.CommonServices.ClientCoreServiceClient.ClientCoreServiceClientSingleton.CreateClient().Close();
                        }
                        isDcsMaintenanceOn = false;
                    }
                    catch (RetryRequiredException rex)
                    {
                        // RetryRequiredException sets the flag so the do-while calls the service
                        // again immediately.
                        isDcsMaintenanceOn = true;
                    }
                }
                while (isDcsMaintenanceOn);
            }
            catch (Exception unhandledException)
            {
                // The outer catch means a failure here never stops the caller; LoadServerShell
                // carries on to select its tab.
                LogHelper.LogHelperInstance.WriteErrorLog("CallAccountNumberService Error", unhandledException);
            }
        }

        /// <summary>
        /// Client start-up and the handler for pipe commands. It hides the window, checks the
        /// product configuration, then runs the download-manager path or the force-upgrade,
        /// tab-selection and auto-update path. Exceptions are logged and swallowed.
        /// </summary>
        private void LoadClientShell()
        {


            try
            {

                // Hidden first so the user sees nothing until the method decides whether to show
                // or stay in the tray.
                this.Hide();

                // An invalid configuration skips everything below and the window stays hidden.
                if (_container.Resolve<IReConfigureService>().IsProductConfigurationValid())
                {
                    // The download-manager client hides the left navigation and button areas and
                    // shows only the Install content.
                    if (_IUClientType == DZClientTypes.DLMDownLoadClient.ToString())
                    {
                        LeftNavBg.Visibility = System.Windows.Visibility.Collapsed;
                        grdLeft.Visibility = Visibility.Collapsed;
                        grdButtons.Visibility = Visibility.Collapsed;
                        sprButton.Visibility = Visibility.Collapsed;
                        Show();
                        SelectInstallTab();

                        // Auto-update mode hands over to HandleDLMAutoDownload, which hides the
                        // window again and may shut down.
                        if (SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode)
                        {
                            HandleDLMAutoDownload();
                        }
                    }
                    else
                    {
                        // Cleared so the tab selections made below do not trigger the new-manager
                        // check in trvLeftNav_SelectedItemChanged.
                        _checkIumanagerrequired = false;
                       
                        IUManagerHelper.SetDelayForAutoUpdate();
                       
                        // Fetched before the force-upgrade check and kept in the field so
                        // CheckHotFix can reuse it.
                        productlist = _container.Resolve<UpdateService>().GetAllClientUpdateProductList();
                        IUManagerHelper.SetDelayForAutoUpdate();
                        

                        ObservableCollection<SystemProductInfo> allAvailableInstalledProducts = _container.Resolve<InstallProductService>().InstallDataInfo;

                        
                        if (allAvailableInstalledProducts != null)
                        {

                            ////perform upgrade for installed products.
                            ////ForceUpgrade case is covered in private method
                            ProductDataList forceUpdateProductDataInfoList = _container.Resolve<IForceUpgrade>().GetUpgradeList();

                            // A non-empty force-upgrade list means installed products need
                            // upgrading before the shell is usable.
                            if (forceUpdateProductDataInfoList != null && forceUpdateProductDataInfoList.ProductDataInfoList.Count > 0)
                            {
                                //Upgrade window will handle the force upgrade case, since we are skiping sparing update. Otherwise it is not an issue.

                                if (!SystemTrayHelper.SystemTrayHelperInstance.UpgradeMode)
                                {
                                    Run run1 = new Run(localizationService.GetString("PFXIU_UI_ProSystem"));
                                    Inline inline1 = new Italic(new Run(" " + localizationService.GetString("PFXIU_UI_fx")));
                                    Inline inline2 = new Run(" " + localizationService.GetString("PFXIUM_IUManager"));
                                    Inline inline3 = new Run(" " + localizationService.GetString("PFXIUM_UI_UpgradeNotification_Text1"));
                                    Inline inline4 = new Run(" " + localizationService.GetString("PFXIUM_Suite"));
                                    Inline inline5 = new Run(" " + localizationService.GetString("PFXIUM_UI_UpgradeNotification"));
                                    Inline inline6 = new Run(" " + localizationService.GetString("PFXIU_UI_MELRILIX"));
                                    Inline inline7 = new Run(" " + localizationService.GetString("MELRILIX_IUM_Title"));

                                    List<Inline> listInline = new List<Inline>();

                                    // French, SAAS and other clients each get their own word order
                                    // and product naming in the notice.
                                    if (IULocalizationService.CultureName == IUCultureName.FR)
                                    {
                                        listInline.Add(inline6);
                                        listInline.Add(inline2);
                                        listInline.Add(inline3);
                                        listInline.Add(new Run(" " + localizationService.GetString("PFXIU_UI_MELRILIXSuite")));
                                        listInline.Add(inline5);
                                    }
                                    else if (_IUClientType == DZClientTypes.SAASClient.ToString())
                                    {
                                        listInline.Add(inline7);
                                        listInline.Add(inline2);
                                        listInline.Add(inline3);
                                        listInline.Add(new Run(" " + localizationService.GetString("MELRILIX_IUM_Title")));
                                        listInline.Add(inline5);
                                    }
                                    else
                                    {
                                        listInline.Add(run1);
                                        listInline.Add(inline1);
                                        listInline.Add(inline2);
                                        listInline.Add(inline3);
                                        listInline.Add(new Run(" " + localizationService.GetString("PFXIU_UI_ProSystem")));
                                        listInline.Add(new Italic(new Run(" " + localizationService.GetString("PFXIU_UI_fx"))));
                                        listInline.Add(inline4);
                                        listInline.Add(inline5);
                                    }


                                    PFXMessageBoxN.Show(listInline, IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Information);
                                    // Same folder derivation as in PerformServerUpgrade: the
                                    // "file:\" prefix is removed from the code base folder before
                                    // the executable name is appended.
                                    string exeFilePath = System.IO.Path.Combine((System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + "\\").Substring(6), _exename);
                                    Melrilix.Pfx.NgDeploy.Client.CommonServices.RunAs.RunAs r = new Melrilix.Pfx.NgDeploy.Client.CommonServices.RunAs.RunAs();
                                    r.RunApplication(exeFilePath, "upgrade");
                                    // Returning here also skips the reset of
                                    // _checkIumanagerrequired at the end of the method.
                                    return;


                                }
                                else
                                {


                                    // In upgrade mode the force-upgrade window runs in process and
                                    // start-up continues afterwards.
                                    _container.Resolve<IForceUpgrade>().ShowUpgradeWindow(allAvailableInstalledProducts);
                                    SystemTrayHelper.SystemTrayHelperInstance.DisableSystemTrayMenu = false;
                                }
                            }
                            LogHelper.LogHelperInstance.WriteAuditLog("LoadClientShell", "No eligible hotfix found. Calling Shell.Show");
                            // The window is shown before the tab is selected; the auto modes below
                            // may hide it again.
                            Show();
                            SystemTrayHelper.SystemTrayHelperInstance.DisableSystemTrayMenu = false;
                           
                            if (productlist != null)
                            {
                                LogHelper.LogHelperInstance.WriteAuditLog("LoadClientShell", "product list count = " + productlist.Count.ToString());
                                if (productlist.Count > 0)
                                {
                                    LogHelper.LogHelperInstance.WriteAuditLog("Updates found for : ", productlist.Count.ToString() + " products");
                                    LogHelper.LogHelperInstance.WriteAuditLog("LoadClientShell", "Calling SelectUpdateorSyncTab");
                                    SelectUpdateorSyncTab();

                                    // With updates available, HandleCommandline applies the tray
                                    // or auto modes after the Update tab is selected.
                                    HandleCommandline();
                                }
                                else
                                {
                                    // An empty list only selects the Install tab; the hide and
                                    // auto-update steps below run for a null list.
                                    SelectInstallTab();
                                }

                            }
                            else
                            {
                                LogHelper.LogHelperInstance.WriteAuditLog("LoadClientShell", "No eligible hotfix found. No products found. Calling SelectInstallTab");
                                SelectInstallTab();

                                // In shell auto-update mode with no product list, the dashboard is
                                // launched and this process shuts down.
                                if (SystemTrayHelper.SystemTrayHelperInstance.ShellAutoUpdateMode)
                                {
                                    //Shell is updated with new data and ask user to shutdown old shell
                                    Hide();
                                    _container.Resolve<IUpdateService>().LauchDashbaorad();

                                    IUManagerHelper.ApplicationShutDown();
                                }

                                if (SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateNotifyMode || SystemTrayHelper.SystemTrayHelperInstance.AutoRunMode || SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode)
                                {
                                    //notify user in tray
                                    LogHelper.LogHelperInstance.WriteAuditLog("LoadClientShell", "No eligible hotfix found. No products found. Calling this.Hide");
                                    this.Hide();
                                }

                                if (SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode)
                                {
                                    LogHelper.LogHelperInstance.WriteAuditLog("LoadClientShell", "No eligible hotfix found. No products found. Calling RunAutoUpdate");
                                    // Auto-update mode still runs RunAutoUpdate, which queries the
                                    // update service itself rather than using productlist.
                                    RunAutoUpdate();
                                }

                            }


                        }
                        else
                        {
                            // Null install data still shows the Install tab, then hides again in
                            // any auto mode.
                            LogHelper.LogHelperInstance.WriteAuditLog("LoadClientShell", "Install data info is null or empty. Calling SelectInstallTab");
                            Show();
                            SelectInstallTab();
                            if (SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateNotifyMode || SystemTrayHelper.SystemTrayHelperInstance.AutoRunMode || SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode)
                            {
                                LogHelper.LogHelperInstance.WriteAuditLog("LoadClientShell", "Install data info is null or empty. Calling this.Hide");
                                this.Hide();
                            }

                        }
                    }

                }
            }
            catch (Exception ex)
            {


                // Exceptions are logged with full detail and not rethrown, so a pipe command that
                // reaches this method never fails its caller.
                LogHelper.LogHelperInstance.WriteErrorLog("Shell.xaml.cs: LoadClientShell()", ex.ToString());

            }

            // Runs after normal completion and after a caught exception, turning the new-manager
            // check back on.
            _checkIumanagerrequired = true;
        }


        /// <summary>
        /// Applies the start-up modes once the Update tab is selected: hides in any auto mode, runs
        /// the auto update, and in shell auto-update mode with InstallAllUpdates also launches the
        /// shell auto update.
        /// </summary>
        private void HandleCommandline()
        {

            //For deferred message - we have hide the UI
            if (SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateNotifyMode || SystemTrayHelper.SystemTrayHelperInstance.AutoRunMode || SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode)
            {
                //notify user in tray
                LogHelper.LogHelperInstance.WriteAuditLog("LoadClientShell", "Calling this.Hide");
                Hide();
            }

            if (SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode)
            {
                LogHelper.LogHelperInstance.WriteAuditLog("LoadClientShell", "Running Auto update");
                RunAutoUpdate();
            }

            // Both shell auto-update mode and the InstallAllUpdates preference are required.
            if (SystemTrayHelper.SystemTrayHelperInstance.ShellAutoUpdateMode && PreferenceManager.ReadPreferences().InstallAllUpdates)
            {
                Hide();
                RunAutoUpdate();
                IUManagerUpdateHelper.LaunchShellAutoUpdate(_container);

                LogHelper.LogHelperInstance.WriteAuditLog("LoadClientShell", "Running Shell Auto update");

                // Close raises Shell_Closing, which decides whether the window may actually close.
                if (UpdateService.MismatchIsAvaiable)
                {
                    Close();
                }
            }
        }

       


        /// <summary>
        /// Auto-download for the download-manager client. It queues downloads of eligible Tax
        /// service products that have no usable earlier download, prunes old downloads, and shuts
        /// down when nothing was queued.
        /// </summary>
        private void HandleDLMAutoDownload()
        {
            LogHelper.LogHelperInstance.WriteTraceLog("Shell- HandleDLMAutoDownload", "Auto Update start");
            this.Hide();
            // Counts only downloads started in this run; it decides the shutdown at the end.
            int autoDownloadCounter = 0;

            //get the list of downloads available(from local datastore - xml file)
            DownloadDetailList downloadDetailList = _container.Resolve<IViewPastDownloadsService>().GetPastDownloadList(IUProductInstallType.DZDownloadMgr);


            // With AutoDownloadTax off, nothing is queued, the counter stays 0, old files are
            // still pruned, and the application shuts down.
            if (PreferenceManager.ReadPreferences().AutoDownloadTax == true)
            {
                //get the list of products available(from webservice)
                IInstallProductService installProductService = _container.Resolve<IInstallProductService>();
                ObservableCollection<SystemProductInfo> allAvailableProductsTobeDownloaded = installProductService.InstallData;
                ObservableCollection<SystemProductInfo> autoDownloafProductlist = new ObservableCollection<SystemProductInfo>();
                //trim products only based on ProductLevel == Service and not TP

                if (allAvailableProductsTobeDownloaded != null)
                {
                    foreach (SystemProductInfo systemProductInfo in allAvailableProductsTobeDownloaded.Where(systemProductInfo => systemProductInfo.ProductLevel == ProductLevel.Service && systemProductInfo.ProductCategory == ProductCategory.UpdatesAndFeatures))
                    {
                        // A product qualifies when the GFX service deems it eligible, it is
                        // visible for installation and its short name is exactly "Tax".
                        if (_container.Resolve<IGFXService>().IsEligible(systemProductInfo) && systemProductInfo.VisibleForInstallation == true && systemProductInfo.ShortName == "Tax")
                        {
                            autoDownloafProductlist.Add(systemProductInfo);
                           
                        }
                    }
                }
                if (autoDownloafProductlist.Count > 0)
                {
                    LogHelper.LogHelperInstance.WriteTraceLog("Shell- HandleDLMAutoDownload", "autoDownloafProductlist count " + autoDownloafProductlist.Count.ToString());
                    // With download history present, each candidate is matched against it by title
                    // and version string.
                    if (downloadDetailList != null && downloadDetailList.PastDownloadList.Count > 0)
                    {

                        //Start product download if you dont find it in the above list (after comparing with same product name and version) 
                        //Get only the products with same product level and category - TP
                        foreach (SystemProductInfo systemProductInfo in autoDownloafProductlist.Where(systemProductInfo => systemProductInfo.ProductLevel == ProductLevel.Service && systemProductInfo.ProductCategory == ProductCategory.UpdatesAndFeatures))
                        {
                            //search for a product with same product name and version in download list
                            DownloadDetail currentDownloadedProduct = downloadDetailList.PastDownloadList.Where(a => a.ProductName == systemProductInfo.Title && a.ProductVersion == systemProductInfo.ProductVersion.ToString()).LastOrDefault();
                            // LastOrDefault takes the most recent history entry for that title and
                            // version.
                            if (currentDownloadedProduct != null)
                            {
                                //if downloadpath field has some path and product status is downloaded - check whether the downloaded file exist locally -> if yes set the state of the product as downloaded locally -> else download the product next time
                                if (new DirectoryInfo(currentDownloadedProduct.DownloadPath).Exists == true && currentDownloadedProduct.DownloadStatus == DownloadStatus.Success)
                                {
                                    // A successful earlier download whose folder still exists is
                                    // reused: the product gets that status and folder and is not
                                    // downloaded again.
                                    LogHelper.LogHelperInstance.WriteTraceLog("Shell- HandleDLMAutoDownload", systemProductInfo.Title + " - " + systemProductInfo.ProductVersion + " is already downloaded");
                                    systemProductInfo.DownloadStatus = currentDownloadedProduct.DownloadStatus.ToString();
                                    systemProductInfo.FolderPath = currentDownloadedProduct.DownloadPath;


                                }
                                else
                                {
                                    // An entry marked deleted is skipped entirely, so that product
                                    // is neither reused nor downloaded.
                                    if (!currentDownloadedProduct.IsDeleted)
                                    {
                                        LogHelper.LogHelperInstance.WriteTraceLog("Shell- HandleDLMAutoDownload", systemProductInfo.Title + " - " + systemProductInfo.ProductVersion + " is set for download");
                                        installProductService.StartDownload(systemProductInfo);
                                        autoDownloadCounter++;
                                    }
                                }
                            }
                            else
                            {
                                // No history entry for this title and version: the download is
                                // started.
                                LogHelper.LogHelperInstance.WriteTraceLog("Shell- HandleDLMAutoDownload", systemProductInfo.Title + " - " + systemProductInfo.ProductVersion + " is set for download");
                                installProductService.StartDownload(systemProductInfo);
                                autoDownloadCounter++;

                            }
                        }
                    }
                    else
                    {
                        // since download details list is empty, start downloading all the products from product list
                        foreach (SystemProductInfo systemProductInfo in autoDownloafProductlist.Where(systemProductInfo => systemProductInfo.ProductLevel == ProductLevel.Service && systemProductInfo.ProductCategory == ProductCategory.UpdatesAndFeatures))
                        {
                            // With no history, every candidate is downloaded.
                            LogHelper.LogHelperInstance.WriteTraceLog("Shell- HandleDLMAutoDownload", systemProductInfo.Title + " - " + systemProductInfo.ProductVersion + " is set for download");
                            installProductService.StartDownload(systemProductInfo);
                            autoDownloadCounter++;
                        }
                    }

                }



            }

            //AutoDelete files which are older based on preference settings
            AutoDeleteOldFiles(downloadDetailList);

            // Runs after pruning, so a run with nothing to download still removes old files before
            // shutting down.
            if (autoDownloadCounter == 0)
            {
                LogHelper.LogHelperInstance.WriteTraceLog("Shell- HandleDLMAutoDownload", "No products are available for download");
                IUManagerHelper.ApplicationShutDown();
            }


        }
        /// <summary>
        /// Selects the update node: the second top-level tree item, or one of its children when it
        /// has any. The tree needs at least two top-level items, and on a primary server the update
        /// node needs at least two children.
        /// </summary>
        private void SelectUpdateorSyncTab()
        {
            PFXTreeViewItem tviUpdatesNode = trvLeftNav.Items[1] as PFXTreeViewItem;

            if (tviUpdatesNode.Items.Count > 0)
            {
                // Refreshes the stored manager modes so that IsPrimaryServerMode below reflects
                // the current state.
                IsolatedStorageHelper.SetOPIUManagerModes();

                PFXTreeViewItem tviCurrentUpdateNode = null;

                if (IsolatedStorageHelper.IsPrimaryServerMode)
                {
                    // Primary servers open the second child and other machines the first; the
                    // parent is expanded so the selected child is visible.
                    tviCurrentUpdateNode = tviUpdatesNode.Items[1] as PFXTreeViewItem;
                }
                else
                {
                    tviCurrentUpdateNode = tviUpdatesNode.Items[0] as PFXTreeViewItem;
                }

                tviUpdatesNode.IsExpanded = true;
                tviCurrentUpdateNode.IsSelected = true;
            }
            else
            {            
                tviUpdatesNode.IsSelected = true;
            }

        }

        /// <summary>
        /// Selects the first top-level item, or its first child when it has children, expanding it
        /// so the child is visible.
        /// </summary>
        private void SelectInstallTab()
        {
            PFXTreeViewItem tviInstallNode = trvLeftNav.Items[0] as PFXTreeViewItem;
            //if tree view node has childnodes - for eg under Install = Install Downloaded Products,Install CD-ROM, Accout Cred etc
            if (tviInstallNode.Items.Count > 0)
            {
                PFXTreeViewItem tviFirstChildNode = tviInstallNode.Items[0] as PFXTreeViewItem;
                tviInstallNode.IsExpanded = true;
                tviFirstChildNode.IsSelected = true;
            }
            else  //if the node has no child nodes
            {
                tviInstallNode.IsSelected = true;
            }



        }
        /// <summary>
        /// Runs the unattended update. OpServer primaries check sync updates and select them; other
        /// clients, when no maintenance is reported, refresh the client product list on the
        /// dispatcher and start the update. Exceptions are written to the trace log.
        /// </summary>
        private void RunAutoUpdate()
        {
            try
            {
                if (_IUClientType == DZClientTypes.OpServer.ToString())
                {
                    IsolatedStorageHelper.SetOPIUManagerModes();
                    if (IsolatedStorageHelper.IsPrimaryServerMode)
                    {
                        SyncManager _sm = new SyncManager();
                        // Set before CheckForUpdate so the tray helper knows an update check is
                        // running.
                        SystemTrayHelper.SystemTrayHelperInstance.CheckUpdates = true;

                        _sm.CheckForUpdate();
                        if (_sm.SyncDetailDataList != null && _sm.SyncDetailDataList.Count > 0)
                        {
                            // Outside notify mode all found updates are pre-selected before the
                            // tab opens.
                            if (!SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateNotifyMode)
                            {
                                //select all the updates
                                foreach (SyncDetail _syncDetail in _sm.SyncDetailDataList)
                                {
                                    //Select all the updates
                                    _syncDetail.IsSelected = true;
                                   
                                }
                                if (SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode == true)
                                {
                                    // Clearing the second update child first makes the reselection
                                    // in SelectUpdateorSyncTab a real change, so the tree raises
                                    // SelectedItemChanged and the view is opened again.
                                    var dcsTreeNode = (trvLeftNav.Items[1] as PFXTreeViewItem).Items[1] as PFXTreeViewItem;
                                    if (dcsTreeNode.IsSelected == true)
                                    {
                                        dcsTreeNode.IsSelected = false;
                                    }
                                }
                                                       
                                SelectUpdateorSyncTab();
                                if (SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateNotifyMode || SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode)
                                {
                                    //notify user in tray
                                    LogHelper.LogHelperInstance.WriteTraceLog("RunAutoUpdate", "Calling this.Hide");
                                    this.Hide();
                                }

                            }
                            else
                            {

                                // Notify mode only flags that updates exist and selects the tab,
                                // without selecting any update.
                                SystemTrayHelper.SystemTrayHelperInstance.UpdatesAreAvailable = true;

                                if (SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateNotifyMode)
                                {
                                    var dcsTreeNode = (trvLeftNav.Items[1] as PFXTreeViewItem).Items[1] as PFXTreeViewItem;
                                    if (dcsTreeNode.IsSelected == true)
                                    {
                                        dcsTreeNode.IsSelected = false;
                                    }
                                }
                                                              
                                SelectUpdateorSyncTab();
                                if (SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateNotifyMode || SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode)
                                {
                                    //notify user in tray
                                    LogHelper.LogHelperInstance.WriteTraceLog("RunAutoUpdate", "Calling this.Hide");
                                    this.Hide();
                                }



                            }
                        }
                    }
                }
                else
                {

                    // The false argument is passed to the maintenance check; when it reports
                    // maintenance, auto updates are skipped and only a trace line is written.
                    bool isDcsMaintenanceOn = IUManagerUpdateHelper.CheckforSAASMaintenance(false);

                    if (isDcsMaintenanceOn == false)
                    {

                        // Two nested BeginInvoke calls at Loaded priority defer the work until the
                        // update grid has loaded. Exceptions thrown inside them occur after
                        // RunAutoUpdate has returned, so the surrounding catch does not see them.
                        this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, new System.Windows.Threading.DispatcherOperationCallback((arg) =>
                        {
                            PFXDataGrid updateDataGrid = _container.Resolve<IUpdateUILayout>().UpdateDatagrid;
                            if (updateDataGrid != null)
                            {
                                updateDataGrid.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, new System.Windows.Threading.DispatcherOperationCallback((arg1) =>
                                {
                                    //Refresh Data
                                    IUpdateService iupdateservice = _container.Resolve<IUpdateService>();

                                    // Refresh fills UpdateData on the concrete UpdateService,
                                    // which is read on the next line.
                                    iupdateservice.RefreshClientProductList();

                                    ObservableCollection<UpdateProductInfo> productDataInfoList = _container.Resolve<UpdateService>().UpdateData;
                                    if (productDataInfoList != null)
                                    {
                                        if (productDataInfoList.Count > 0)
                                        {
                                            {
                                                // Notify mode neither selects nor starts anything
                                                // for a non-empty list.
                                                if (!SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateNotifyMode)
                                                {

                                                    foreach (UpdateProductInfo updateProductInfo in productDataInfoList)
                                                    {
                                                        updateProductInfo.IsSelected = true;
                                                    }

                                                    // Shell auto-update mode keeps every update
                                                    // selected; otherwise the Microsoft-application
                                                    // check below may clear some.
                                                    if (SystemTrayHelper.SystemTrayHelperInstance.ShellAutoUpdateMode == false)
                                                    {

                                                        bool _isAnyMicrosoftApplicationRunning = UpdateService.AnyMicrosoftApplicationRunning();
                                                        foreach (UpdateProductInfo updateProductInfo in productDataInfoList)
                                                        {

                                                            LogHelper.LogHelperInstance.WriteTraceLog("RunAutoUpdate -select update patch info shortname", "updateProductInfo.ShortName.ToLower()");

                                                            if (_isAnyMicrosoftApplicationRunning == true)
                                                            {


                                                                // While a Microsoft application is running, products
                                                                // whose short name is document, documentclient or
                                                                // correspondence, compared case-insensitively, are
                                                                // removed from the selection; for example a
                                                                // "Document" entry is left out.
                                                                if (updateProductInfo.ShortName.ToLower() == "document" ||
                                                                updateProductInfo.ShortName.ToLower() == "documentclient" ||
                                                                updateProductInfo.ShortName.ToLower() == "correspondence"
                                                                    )
                                                                {
                                                                    updateProductInfo.IsSelected = false;
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // Starts the update for whichever products are still
                                                    // selected.
                                                    iupdateservice.StartUpdate();
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // With no updates, the background worker is launched
                                            // unless in notify mode; a null list does the same.
                                            if (!SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateNotifyMode)
                                            {
                                                _container.Resolve<IUpdateService>().LauchDCSBackgroungWorker();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (!SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateNotifyMode)
                                        {
                                            _container.Resolve<IUpdateService>().LauchDCSBackgroungWorker();
                                            return null;
                                        }
                                    }
                                    return null;
                                }), updateDataGrid);//end Dispatcher.BeginInvoke
                            }
                            return null;
                        }), this);
                    }
                    else
                    {
                        LogHelper.LogHelperInstance.WriteTraceLog("RunAutoUpdate", "Maintenance is on : Skiping the auto updates");
                    }
                }


            }
            catch (Exception ex)
            {


                LogHelper.LogHelperInstance.WriteTraceLog("RunAutoUpdate", ex.ToString());



            }
        }

        /// <summary>
        /// Prompts the user with a numbered list of eligible hotfixes. Install opens the hotfix
        /// window; any other choice removes the tray icon and shuts the application down. It needs
        /// eligibleHotFixList to be non-null.
        /// </summary>
        private void ShowHotFixMessage()
        {
            List<PFXMessageBoxCustomButtons> custombuttonList = new List<PFXMessageBoxCustomButtons>();
            PFXMessageBoxCustomButtons btnInstall = new PFXMessageBoxCustomButtons(localizationService.GetString("PFXIUM_Install"), true);
            PFXMessageBoxCustomButtons btnCancel = new PFXMessageBoxCustomButtons(localizationService.GetString("PFXIUMCancel"));
            // Buttons are added in this order, Install then Cancel.
            custombuttonList.Add(btnInstall);
            custombuttonList.Add(btnCancel);

            Inline HotFix_Header_Text1 = new Run(localizationService.GetString("PFXIUM_HOTFIX_Notification_Header_Text1"));
            Inline HotFix_Header_Text2 = new Run(" " + localizationService.GetString("PFXIU_UI_MELRILIXSuite") + ",");
            Inline HotFix_Header_Text3 = new Run(" " + localizationService.GetString("MELRILIX_IUM_Title") + ",");
            Inline HotFix_Header_Text4 = new Run(" " + localizationService.GetString("PFXIU_UI_ProSystem"));
            Inline HotFix_Header_Text5 = new Italic(new Run(" " + localizationService.GetString("PFXIU_UI_fx")));
            Inline HotFix_Header_Text6 = new Run(" " + localizationService.GetString("PFXIUM_Suite") + ",");
            Inline HotFix_Header_Text7 = new Run(" " + localizationService.GetString("PFXIUM_HOTFIX_Notification_Header") + ".\n\n");
            List<Inline> listInline = new List<Inline>();

            string HotFix_Body_1_M1 = localizationService.GetString("PFXIUM_HOTFIX_Notification_Body_U1") + ".\n";
            string HotFix_Body_1_P1 = localizationService.GetString("PFXIUM_HOTFIX_Notification_Body_U2") + ".\n";
            string HotFix_Body_1_D2 = localizationService.GetString("PFXIUM_HOTFIX_Notification_Body_U3") + ".\n";
            string HotFix_Body_1_V1 = localizationService.GetString("PFXIUM_HOTFIX_Notification_Body_U4") + ".\n";
            Inline HotFix_Body_2 = new Run(Environment.NewLine + localizationService.GetString("PFXIUM_HOTFIX_Notification_Notify"));

            // French, SAAS and other clients each get their own header wording; only the last
            // variant includes the italic suffix.
            if (IULocalizationService.CultureName == IUCultureName.FR)
            {
                listInline.Add(HotFix_Header_Text1);
                listInline.Add(HotFix_Header_Text2);
                listInline.Add(HotFix_Header_Text7);
            }
            else if (_IUClientType == DZClientTypes.SAASClient.ToString())
            {
                listInline.Add(HotFix_Header_Text1);
                listInline.Add(HotFix_Header_Text3);
                listInline.Add(HotFix_Header_Text7);
            }
            else
            {
                listInline.Add(HotFix_Header_Text1);
                listInline.Add(HotFix_Header_Text4);
                listInline.Add(HotFix_Header_Text5);
                listInline.Add(HotFix_Header_Text6);
                listInline.Add(HotFix_Header_Text7);
            }

            // Sequence numbers follow list position, not printed lines: a hotfix whose name
            // matches no case still uses its number, so with an unknown first entry the printed
            // list starts at "2.".
            foreach (var item in eligibleHotFixList.Select((v, i) => new { hotfix = v, sequence = i + 1 }))
            {
                #region "HotFix Notification"

                // Names are compared in upper case, so "msHotfix" matches the first case.
                switch (item.hotfix.Name.ToUpperInvariant())
                {
                    case "MSHOTFIX":
                        listInline.Add(new Run(item.sequence.ToString() + ". " + HotFix_Body_1_M1));
                        break;
                    case "PIAHOTFIX":
                        listInline.Add(new Run(item.sequence.ToString() + ". " + HotFix_Body_1_P1));
                        break;
                    case "DOCPIAHOTFIX":
                        listInline.Add(new Run(item.sequence.ToString() + ". " + HotFix_Body_1_D2));
                        break;
                    case "VSTOHOTFIX":
                        listInline.Add(new Run(item.sequence.ToString() + ". " + HotFix_Body_1_V1));
                        break;
                }

                #endregion
            }
            listInline.Add(HotFix_Body_2);

            PFXMessageBoxSelectedCustomButton customSelectedButton = PFXMessageBoxN.Show(listInline, IUManagerFields.IUM_ApplicationTitle, custombuttonList, PFXMessageBoxImage.Hotfix).customSelectedButton;

            // A selected-button value of 2 opens the modal hotfix window and clears the
            // hotfix-message flag; any other value removes the tray icon and shuts the application
            // down.
            if (Convert.ToInt32(customSelectedButton) == 2)
            {

                HotFixWindow hf = new HotFixWindow(eligibleHotFixList, Shared.HotfixInterface.CurrentActivity.Install);
                hf.ShowDialog();
                InstallProductService.ISHotWindowMessageOpen = false;
            }
            else
            {
                //Remove tray logo
                SystemTrayHelper.SystemTrayHelperInstance.RemoveNotifyIcon();

                //Shutdown app
                IUManagerHelper.ApplicationShutDown();
            }

        }

        /// <summary>
        /// Same hotfix check as in ShowView, followed by the tab selection LoadClientShell would
        /// do. Unlike ShowView it does not catch exceptions from the eligibility check, and it
        /// checks for a shutdown after the prompt before showing the window.
        /// </summary>
        private void CheckHotFix(ObservableCollection<SystemProductInfo> allAvailableInstalledProducts)
        {
            //enable the InProgressWindow
            HotFixCheckProgressWindow.ShowInProgressWindow();

            //disable the TrayIcon
            SystemTrayHelper.SystemTrayHelperInstance.DisableSystemTrayMenu = true;
            InstallProductService.ISHotWindowMessageOpen = true;

            //Hotfix - start
            Shared.Helper.HotfixExecutionContext currentExecutionContext = new Shared.Helper.HotfixExecutionContext
            {
                CurrentActivity = Shared.HotfixInterface.CurrentActivity.Install,
                InstalledProducts = allAvailableInstalledProducts.Where(installedProduct => installedProduct.InstalledInSystem == true).Select(installedProduct => installedProduct.ProductKey.ToString()).ToList(),
                CurrentOSType = Shared.HotfixInterface.Utility.GetOSType().ToString(),
                ProcessorArchitecture = Melrilix.Pfx.NGDeploy.Shared.HotfixInterface.Utility.GetProcessorArchitecture(),
                InstalledOfficeVersions = Melrilix.Pfx.NGDeploy.Shared.HotfixInterface.Utility.GetInstalledMsOffice()
            };

            string InstalledOffice = string.Empty;

            foreach (var kvp in currentExecutionContext.InstalledOfficeVersions)
            {
                InstalledOffice += kvp.ToString() + ",";
            }

            Shared.Helper.LogHelper.LogHelperInstance.WriteAuditLog("NgDeployController :ActivateMainWindow", "CurrentOSType = " + currentExecutionContext.CurrentOSType + ". InstalledOfficeVersions = " + InstalledOffice + ". ProcessorArchitecture = " + currentExecutionContext.ProcessorArchitecture);
            // No try block here, so a failure in the eligibility check propagates to the caller
            // and leaves the progress window open.
            eligibleHotFixList = Shared.Helper.HotFixManager.GetHotFixManager().InitiateHotfixExecutionFlow(currentExecutionContext);
            //close the InProgressWindow
            HotFixCheckProgressWindow.CloseInProgressWindow();
            InstallProductService.ISHotWindowMessageOpen = false;

            if (eligibleHotFixList != null && eligibleHotFixList.Count() > 0)
            {

                LogHelper.LogHelperInstance.WriteAuditLog("LoadClientShell", "eligibleHotFixList Count = " + eligibleHotFixList.Count().ToString());
                SystemTrayHelper.SystemTrayHelperInstance.DisableSystemTrayMenu = true;
                LogHelper.LogHelperInstance.WriteAuditLog("LoadClientShell", "DisableSystemTrayMenu = " + SystemTrayHelper.SystemTrayHelperInstance.DisableSystemTrayMenu.ToString());

                if (SystemTrayHelper.SystemTrayHelperInstance.HotFixMode == true)
                {
                    LogHelper.LogHelperInstance.WriteAuditLog("LoadClientShell", "HotFixMode = " + SystemTrayHelper.SystemTrayHelperInstance.HotFixMode.ToString());
                    HotFixWindow hf = new HotFixWindow(eligibleHotFixList, Shared.HotfixInterface.CurrentActivity.Install);
                    Application.Current.MainWindow = hf;
                    hf.ShowDialog();

                }
                else
                {
                    LogHelper.LogHelperInstance.WriteAuditLog("LoadClientShell", "HotFixMode = " + SystemTrayHelper.SystemTrayHelperInstance.HotFixMode.ToString());
                    ShowHotFixMessage();
                    // If the user declined in ShowHotFixMessage, a shutdown is in progress and the
                    // window is not shown again.
                    if (!IUManagerHelper.ISShutdown)
                    {
                        Show();
                        if (!RebootRequired)
                        {
                            SystemTrayHelper.SystemTrayHelperInstance.DisableSystemTrayMenu = false;


                            // Reuses the product list stored by LoadClientShell or LoadServerShell
                            // to choose between the Update and Install tabs.
                            if (productlist != null)
                            {
                                LogHelper.LogHelperInstance.WriteAuditLog("LoadClientShell", "product list count = " + productlist.Count.ToString());
                                if (productlist.Count > 0)
                                {
                                    SelectUpdateorSyncTab();

                                    HandleCommandline();
                                }
                            }
                            else
                            {
                                LogHelper.LogHelperInstance.WriteAuditLog("LoadClientShell", "Calling SelectInstallTab()");
                                SelectInstallTab();
                                if (SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateNotifyMode || SystemTrayHelper.SystemTrayHelperInstance.AutoRunMode || SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode)
                                {
                                    LogHelper.LogHelperInstance.WriteAuditLog("LoadClientShell", "Calling this.Hide after SelectInstallTab()");
                                    this.Hide();
                                }
                            }
                        }

                    }
                }
            }


        }

        /// <summary>
        /// Prunes downloads older than the configured age of 15, 30 or 45 days, then passes the
        /// whole history list to ClearRecord. Any other option, a null preference object or an
        /// empty history does nothing.
        /// </summary>
        private void AutoDeleteOldFiles(DownloadDetailList downloadDetails)
        {
            PreferenceManager preferences = PreferenceManager.ReadPreferences();
            if (preferences != null)
            {
                if (preferences.AutoDeleteOption == AutoDeleteOptions.Days15 ||
                    preferences.AutoDeleteOption == AutoDeleteOptions.Days30 || preferences.AutoDeleteOption == AutoDeleteOptions.Days45)
                {
                    int deleteDays = 0;
                    switch (preferences.AutoDeleteOption)
                    {
                        case AutoDeleteOptions.Days15:
                            deleteDays = 15;
                            break;
                        case AutoDeleteOptions.Days30:
                            deleteDays = 30;
                            break;
                        case AutoDeleteOptions.Days45:
                            deleteDays = 45;
                            break;
                    }

                    // Requires a non-empty history; each entry is tested on its own by
                    // AutoDeleteOldFile.
                    if (downloadDetails != null && downloadDetails.PastDownloadList != null && downloadDetails.PastDownloadList.Count > 0)
                    {
                        foreach (DownloadDetail downloadDetail in downloadDetails.PastDownloadList)
                        {

                            AutoDeleteOldFile(downloadDetail, deleteDays);

                        }

                        // Receives the full list, including entries AutoDeleteOldFile has flagged
                        // through IsSelected.
                        IViewPastDownloadsService _iPastDownloadService = _container.Resolve<IViewPastDownloadsService>();
                        if (_iPastDownloadService != null)
                        {
                            _iPastDownloadService.ClearRecord(downloadDetails.PastDownloadList, IUProductInstallType.DZDownloadMgr);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes one downloaded folder when its last update is more than deleteDays days old,
        /// then flags the entry. Only successful downloads not already marked deleted are
        /// considered.
        /// </summary>
        private void AutoDeleteOldFile(DownloadDetail downloadDetail, int deleteDays)
        {
            if (downloadDetail != null)
            {
                if (downloadDetail.DownloadStatus == DownloadStatus.Success && !downloadDetail.IsDeleted)
                {
                    // Only the date parts are compared: with deleteDays 30, an entry last updated
                    // 31 days before today gives 31 > 30 and is deleted, while one exactly 30 days
                    // old is kept.
                    DateTime installedupdatedDate = Convert.ToDateTime(downloadDetail.LastUpdatedOn).Date;
                    if (DateTime.Today.Subtract(installedupdatedDate).TotalDays > deleteDays)
                    {
                        IInstallProductService installProductService = _container.Resolve<IInstallProductService>();
                        // A fresh SystemProductInfo carrying only the folder path is passed to
                        // DeleteDownloadData.
                        SystemProductInfo systeminfo = new SystemProductInfo();
                        systeminfo.FolderPath = downloadDetail.DownloadPath;
                        installProductService.DeleteDownloadData(systeminfo);
                        // Flags the entry so the list handed to ClearRecord afterwards carries the
                        // deletion.
                        downloadDetail.IsSelected = true;
                    }
                }



            }

        }

        #endregion
          
            #region Events
            #region Event handling of cancel,trv item selection changed
            private void OnCancel_Click(object sender, RoutedEventArgs e)
            {
                // Close raises Shell_Closing, which decides whether closing is allowed.
                Close();
            }

            /// <summary>
            /// Shows a wait cursor for the duration, which the using block releases. It refuses to
            /// switch while updates are running, may shut down a SAAS client for a newer manager,
            /// hides the footer buttons, and then swaps views for leaf nodes only.
            /// </summary>
            private void trvLeftNav_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
            {

                using (WaitCursorIndicator cursorIndicator = new WaitCursorIndicator(this))
                {

                    if (UpdateService.IsUpdatesAreInProgress == true)
                    {
                        // Marking the event handled is the only action while updates are running;
                        // no view is closed or opened.
                        e.Handled = true;

                    }
                    else
                    {

                        // Runs only while _checkIumanagerrequired is true, so tab selections made
                        // inside LoadClientShell skip the check.
                        if (_IUClientType == DZClientTypes.SAASClient.ToString() && _checkIumanagerrequired == true && IUManagerHelper.CheckNewIUManagerAvailable() == true)
                        {
                            //application shutdown
                            IUManagerHelper.ApplicationShutDown();
                        }
                        // Both footer buttons are collapsed on each switch; the newly opened view
                        // can set them visible again through ShellDataContext.
                        ShellDataContext.CancelUpdateButtonVisibility = Visibility.Collapsed;
                        ShellDataContext.SaveButtonVisibility = Visibility.Collapsed;


                        PFXTreeViewItem consolodatedResultItem = (PFXTreeViewItem)(e.NewValue);
                        PFXTreeViewItem consolodatedResultItem1 = (PFXTreeViewItem)(e.OldValue);
                        // Nodes with children only expand; a view is opened only for a leaf.
                        if ((consolodatedResultItem != null) && !(consolodatedResultItem.HasItems))
                        {
                            // The old item's view is closed before the new one is opened; the old
                            // item may be null on the first selection.
                            _shellviewModel.CloseCommand.Execute(consolodatedResultItem1);
                            _shellviewModel.OpenViewCommand.Execute(consolodatedResultItem);
                        }
                    }
                }
            }
            #endregion

            #region Event handling of help button
            private void btnHelpIcon_Click(object sender, RoutedEventArgs e)
            {
                // Opens help for the topic currently stored in ShellDataContext.HelpID.
                ExternalLinkLauncher.ExternalLinkLauncherInstance.ShowHelp(ShellDataContext.HelpID);
            }
            #endregion
            #region Handling F1 key in Viewer.
            void Shell_KeyDown(object sender, KeyEventArgs e)
            {
                // F1 anywhere in the window opens the same help topic as the help button.
                if (e.Key == Key.F1)
                {
                    ExternalLinkLauncher.ExternalLinkLauncherInstance.ShowHelp(ShellDataContext.HelpID);
                }
            }
            #endregion
            #region ShellDataContextChanged event to handle leftnav
            /// <summary>
            /// Reacts to ShellData changes that have no binding: it enables or disables the left
            /// navigation and the cancel-update button.
            /// </summary>
            void ShellDataContext_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
            {
                if (e.PropertyName == "LeftNavEnable")
                {
                    foreach (PFXTreeViewItem item in trvLeftNav.Items)
                    {
                        // Only top-level items that are not selected change, so the current
                        // selection stays enabled when navigation is locked.
                        if (item.IsSelected == false)
                        {
                            item.IsEnabled = ShellDataContext.LeftNavEnable;
                        }
                    }
                }
                if (e.PropertyName == "CancelUpdateButtonEnable")
                {
                    btnCancelUpdate.IsEnabled = ShellDataContext.CancelUpdateButtonEnable;
                }
            }
            #endregion

            #region Changing Acount number based on Event
            public void ChangeAccounNoEventHandler(AccountNumber accountnumber)
            {
               
                // The label text comes from IUManagerHelper.AccountNo; the event's value only
                // decides whether the update runs, and an empty value changes nothing.
                if (!String.IsNullOrEmpty(accountnumber.AccounNo))
                {
                    lblAccountNo.Content = localizationService.GetString("PFXIU_UI_AccountNo") + IUManagerHelper.AccountNo;
                    // A SAAS client whose pod changed re-runs the configuration check through
                    // UpdatePod.
                    if (_IUClientType == DZClientTypes.SAASClient.ToString() && IUManagerHelper.IsPODChanged == true)
                    {
                        //Update pod
                        UpdatePod();
                    }
                }

            }
            #endregion
            #endregion

            #region event handling for shell loaded
            /// <summary>
            /// Event handler for shell loaded
            /// </summary>
            private void Shell_Loaded(object sender, RoutedEventArgs e)
            {
                // LoadShell queues LoadServerShell, so on an OpServer every Show that raises
                // Loaded restarts the server tab selection.
                LoadShell();
            }
            #endregion
                    #region event handling for leftnav items content control collection changed
                    /// <summary>
                    /// Event handler for leftnav items content control collection changed
                    /// </summary>
                    private void MenuItems_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
                    {
                        // Each change to MenuItems rebuilds the whole tree from the collection;
                        // the sender must be that ObservableCollection, or the foreach throws on
                        // null.
                        trvLeftNav.Items.Clear();
                        foreach (MenuItemViewModel menuItem in sender as ObservableCollection<MenuItemViewModel>)
                        {
                            trvLeftNav.Items.Add(menuItem.LeftNavItem);
                        }
                      // New tree items lose their styles, so styles are applied again after each
                      // rebuild.
                      ApplyStylesToTreeViewItems();
                    }
                    #endregion

                    #region event handling for shel closing
                    /// <summary>
                    /// Event handler for Shell closing
                    /// </summary>
                    private void Shell_Closing(object sender, System.ComponentModel.CancelEventArgs e)
                    {
                        // cannot close the window if any downloads are happenning
                        if (SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode)
                        {

                            // In auto-update mode the window close itself is cancelled and the
                            // whole application is shut down instead.
                            LogHelper.LogHelperInstance.WriteTraceLog("Shell_Closing", "Shell closing in AutoUpdateMode");
                            e.Cancel = true;
                            IUManagerHelper.ApplicationShutDown();
                        }
                        else if (InstallProductService.IsInProgress || UpdateService.IsUpdatesAreInProgress || _container.Resolve<IInstallProductService>().IsDownloadIsPaused())
                        {

                            // Busy means an install or update is running or a download is paused;
                            // the user must confirm before the window may close.
                            LogHelper.LogHelperInstance.WriteTraceLog("Shell_Closing", "Shell closing in IsInProgress or IsUpdatesAreInProgress check mode");
                            bool allowedForClose = false;
                            if (UpdateService.IsUpdatesAreInProgress)
                            {
                                List<Inline> listInline = new List<Inline>();
                                // Header run: the localized heading followed by a new line, shown
                                // larger and in its own colour.
                                Inline  Close_Msg_Folder_text_0 = new Run(localizationService.GetString("PFXIUM_Msg_Update_Client_ClosingHeader") + Environment.NewLine);
                                Close_Msg_Folder_text_0.FontSize = 18;
                                // The three channel values are parsed from base-16 strings with
                                // Convert.ToByte.
                                Close_Msg_Folder_text_0.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte("00", 16), Convert.ToByte("33", 16), Convert.ToByte("99", 16)));
                                Inline  Close_Msg_Folder_text = new Run(localizationService.GetString("PFXIUM_Msg_Update_Client_Closing"));
                                listInline.Add(Close_Msg_Folder_text_0);
                                listInline.Add(Close_Msg_Folder_text);
                               // Answering Yes cancels the running update before the close is
                               // allowed.
                               if(PFXMessageBoxN.Show(listInline, IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.YesNo, PFXMessageBoxImage.Exclamation).resultType == PFXMessageBoxResult.Yes)
                                {
                                    UpdateService _iupdateService = _container.Resolve<UpdateService>();
                                    _iupdateService.CancelUpdate();
                                    allowedForClose = true;
                                }
                            }
                            else
                            {
                                string closemsg = string.Empty;
                                List<Inline> listInline = new List<Inline>();
                                Inline Close_Msg_Folder_text_0 = new Run(localizationService.GetString("PFXIUM_Msg_Update_Client_ClosingHeader") + Environment.NewLine);
                                Close_Msg_Folder_text_0.FontSize = 18;
                                Close_Msg_Folder_text_0.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte("00", 16), Convert.ToByte("33", 16), Convert.ToByte("99", 16)));

                                // The download-manager client gets its own closing message; other
                                // clients share one text.
                                if(_IUClientType == DZClientTypes.DLMDownLoadClient.ToString())
                                {
                                    closemsg = localizationService.GetString("PFXIUM_Msg_DLM_Client_Closing");
                                }
                                    else
                                closemsg = localizationService.GetString("PFXIUM_Msg_Client_Closing");
                                
                                Inline Close_Msg_Folder_text = new Run(closemsg);
                                listInline.Add(Close_Msg_Folder_text_0);
                                listInline.Add(Close_Msg_Folder_text);

                                if (PFXMessageBoxN.Show(listInline, IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.YesNo, PFXMessageBoxImage.Exclamation).resultType == PFXMessageBoxResult.Yes)
                                {
                                    allowedForClose = true;
                                }
                            }

                            // An allowed close first detaches the pipe handler and releases the
                            // pipe, then shuts the application down; a refusal only cancels the
                            // close.
                            if (allowedForClose == true)
                            {

                                //Denial of service attack (DOS) fix
                                if (_pipeServer != null)
                                {
                                    // Removing a newly created delegate works because delegates
                                    // compare equal when they target the same method on the same
                                    // object.
                                    _pipeServer.MessageReceived -= new Melrilix.Pfx.NGDeploy.Shared.Helper.NamedPipe.NamedPipeServerService.MessageReceivedHandler(pipeServer_MessageReceived);
                                    _pipeServer.CleanUp();
                                    _pipeServer = null;
                                }
                                e.Cancel = false;
                                IUManagerHelper.ApplicationShutDown();

                               
                            }
                            else
                            {
                                e.Cancel = true;
                               
                            }
                        }
                        else
                        {
                            if (_IUClientType == DZClientTypes.OpServer.ToString())
                            {
                                LogHelper.LogHelperInstance.WriteTraceLog("Shell_Closing", "Shell closing in IsSyncInProgress check mode");
                                // On an OpServer with a sync download running, the user must
                                // confirm before the pipe is released and the application shuts
                                // down.
                                if (SyncManager.DownloadIsINProgress)
                                {
                                    if ((PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_Msg_Client_Closing"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.YesNo, PFXMessageBoxImage.Exclamation).resultType == PFXMessageBoxResult.Yes))
                                    {
                                        //Denial of service attack (DOS) fix
                                        _pipeServer.MessageReceived -= new Melrilix.Pfx.NGDeploy.Shared.Helper.NamedPipe.NamedPipeServerService.MessageReceivedHandler(pipeServer_MessageReceived);
                                        _pipeServer.CleanUp();
                                        _pipeServer = null;
                                        e.Cancel = false;
                                        IUManagerHelper.ApplicationShutDown();
                                    }
                                    else
                                    {
                                        e.Cancel = true;
                                    }
                                }
                                else
                                {
                                    // No sync download running: the pipe is released and the
                                    // application shuts down without a prompt.
                                    LogHelper.LogHelperInstance.WriteTraceLog("Shell_Closing", "Shell closing in IsSyncInProgress=false or normal mode");
                                    //Denial of service attack (DOS) fix
                                    if (_pipeServer != null)
                                    {
                                        _pipeServer.MessageReceived -= new Melrilix.Pfx.NGDeploy.Shared.Helper.NamedPipe.NamedPipeServerService.MessageReceivedHandler(pipeServer_MessageReceived);
                                        _pipeServer.CleanUp();
                                        _pipeServer = null;
                                    }
                                    IUManagerHelper.ApplicationShutDown();
                                }
                            }
                            else
                            {
                                // Any other client that is not busy closes without a prompt.
                                LogHelper.LogHelperInstance.WriteTraceLog("Shell_Closing", "Shell closing in default or normal mode");
                                //Denial of service attack (DOS) fix
                                if (_pipeServer != null)
                                {
                                    _pipeServer.MessageReceived -= new Melrilix.Pfx.NGDeploy.Shared.Helper.NamedPipe.NamedPipeServerService.MessageReceivedHandler(pipeServer_MessageReceived);
                                    _pipeServer.CleanUp();
                                    _pipeServer = null;
                                }
                                IUManagerHelper.ApplicationShutDown();
                            }
                        }
                    }

                    #endregion

                    /// <summary>
                    /// Maximizing or restoring the window clears both auto singletons; minimizing
                    /// leaves them set.
                    /// </summary>
                    void Window_StateChanged(object sender, EventArgs e)
                    {
                        if (this.WindowState == WindowState.Maximized)
                        {
                            AutoRunSingleton.Clear();
                            AutoUpdateSingleton.Clear();
                        }

                        if (this.WindowState == WindowState.Normal)
                        {
                            AutoRunSingleton.Clear();
                            AutoUpdateSingleton.Clear();
                        }
                    }

                    #region Pipeline message handling function to bring shell to foreground

                   /// <summary>
                   /// Runs each command sent over the named pipe. Exact strings select the
                   /// auto-install, activate, hotfix and notify paths; text containing a
                   /// force-upgrade marker goes to the force-upgrade or reconfigure handlers;
                   /// anything else is passed to ClientUpdateManager as a status.
                   /// </summary>
                   private void pipeServer_MessageReceived(byte[] message)
                    {
                        // The whole byte array is decoded as ASCII, so exact matches below compare
                        // the full message with no trimming.
                        string strMesssage = new System.Text.ASCIIEncoding().GetString(message, 0, message.Length);
                        LogHelper.LogHelperInstance.WriteTraceLog("pipeServer_MessageReceived-<strMesssage>:", strMesssage);
                        // Any message marks the manager as running.
                        IUManagerHelper.IUMangerIsRunning = true;

                        if (strMesssage == "AutoInstall")
                        {
                            LogHelper.LogHelperInstance.WriteTraceLog("pipeServer_MessageReceived", "<strMesssage>: " + strMesssage);

                            // AutoInstall sets the auto-update singleton and mode before
                            // LoadClientShell runs, so that method takes its auto-update path.
                            AutoUpdateSingleton.Set();
                            SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode = true;


                            // While an install or update is running, the request is only logged
                            // and the shell is not reloaded.
                            if (UpdateService.IsUpdatesAreInProgress == false && InstallProductService.IsInProgress == false)
                            {
                                IUManagerHelper.HandleAutoUpdate();

                                LoadClientShell();
                            }
                            else
                            {
                                LogHelper.LogHelperInstance.WriteAuditLog("pipeServer_MessageReceived-<strMesssage>:" + strMesssage, "IU Managaer process actions are running. <UpdateService.IsUpdatesAreInProgress>: " + UpdateService.IsUpdatesAreInProgress.ToString() + " <InstallProductService.IsInProgres>: " + InstallProductService.IsInProgress.ToString());
                            }

                        }
                        else if (strMesssage == "Activate" || strMesssage == "ShellAutoUpdateMode" || strMesssage == "ShellAutoUpdateModeWithPodChange")
                        {

                            // Both shell auto-update messages turn on shell auto-update mode; the
                            // pod-change variant also records that the pod changed.
                            if (strMesssage == "ShellAutoUpdateMode")
                            {
                                SystemTrayHelper.SystemTrayHelperInstance.ShellAutoUpdateMode = true;
                            }

                            if (strMesssage == "ShellAutoUpdateModeWithPodChange")
                            {
                                SystemTrayHelper.SystemTrayHelperInstance.ShellAutoUpdateMode = true;
                                IUManagerHelper.IsPODChanged = true;

                            }

                            LogHelper.LogHelperInstance.WriteTraceLog("pipeServer_MessageReceived for :", "Activate");
                            // Activation clears all three automatic modes so the shell loads for
                            // interactive use.
                            SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateNotifyMode = false;
                            SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode = false;
                            SystemTrayHelper.SystemTrayHelperInstance.AutoRunMode = false;

                            // The true argument is passed to the maintenance check; when
                            // maintenance is reported, the application shuts down instead of
                            // loading.
                            bool isDcsMaintenanceOn = IUManagerUpdateHelper.CheckforSAASMaintenance(true);

                            if (isDcsMaintenanceOn == false)
                            {
                                // The shell is reloaded only when no newer manager is available.
                                if (IUManagerHelper.CheckNewIUManagerAvailable() == false)
                                {

                                    LoadClientShell();


                                }

                            }
                            else
                            {
                                IUManagerHelper.ApplicationShutDown();
                            }


                        }
                        else if (strMesssage == "Activatehotfix")
                        {

                            LogHelper.LogHelperInstance.WriteTraceLog("pipeServer_MessageReceived for :", "Activatehotfix");
                            // Activatehotfix reloads the shell with no mode changes.
                            LoadClientShell();

                        }
                        else if (strMesssage == "NotifyInstall")
                        {
                            LogHelper.LogHelperInstance.WriteTraceLog("pipeServer_MessageReceived for :", "NotifyInstall");
                            // NotifyInstall turns on notify mode; a primary server runs
                            // RunAutoUpdate in notify mode, and other machines reload the shell,
                            // each only when nothing is running.
                            AutoUpdateSingleton.Set();
                            SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateNotifyMode = true;

                            IsolatedStorageHelper.SetOPIUManagerModes();
                            if (IsolatedStorageHelper.IsPrimaryServerMode && SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateNotifyMode == true)
                            {
                                if (UpdateService.IsUpdatesAreInProgress == false && InstallProductService.IsInProgress == false)
                                {
                                    RunAutoUpdate();
                                }
                            }
                            else if (UpdateService.IsUpdatesAreInProgress == false && InstallProductService.IsInProgress == false)
                            {
                                LoadClientShell();
                            }

                        }
                        else if (strMesssage.Contains("FourceUpgradeMSI"))
                        {
                            // Checked before the run-app marker, so a message containing both is
                            // handled here.
                            LogHelper.LogHelperInstance.WriteTraceLog("pipeServer_MessageReceived for :", "FourceUpgradeMSI");
                            ForceUpgradeManager.SetUnInstallTier3Status(strMesssage);
                        }
                        else if (strMesssage.Contains("ForceUpgradeRunApp"))
                        {
                            // A run-app message goes to the reconfigure service while a
                            // reconfiguration runs, else to the DSP update while one runs, else to
                            // the force-upgrade manager.
                            if (ReConfigureService.ISReConfigrationIsinProgress)
                            {
                                LogHelper.LogHelperInstance.WriteTraceLog("pipeServer_MessageReceived for ReConfigureService :", "ForceUpgradeRunApp");
                                ReConfigureService.SetRunAppMessage(strMesssage);
                            }
                            else if (UpdateService.ISDSPUpdateInprogress)
                            {
                                LogHelper.LogHelperInstance.WriteTraceLog("pipeServer_MessageReceived for DSPUpdate :", "ForceUpgradeRunApp");
                                UpdateService.SetRunAppMessage(strMesssage);
                            }

                            else
                            {
                                LogHelper.LogHelperInstance.WriteTraceLog("pipeServer_MessageReceived for :", "ForceUpgradeRunApp");
                                ForceUpgradeManager.SetUnInstallTier3Status(strMesssage);
                            }
                        }
                        else
                        {
                            // Every other message is passed to ClientUpdateManager as a status
                            // string.
                            LogHelper.LogHelperInstance.WriteTraceLog("pipeServer_MessageReceived for :", "update");
                            ClientUpdateManager.SetStatus(strMesssage);
                        }

                    }
                   
                    #endregion

                   #region Update Pod - This functionality supports offline mode.(In Offline mode, pod will not be available and using the existing pod)
                   /// <summary>
                   /// Update the pod based on web service call. (Web service call is possible during only online mode)
                   /// </summary>
                   private void UpdatePod()
                   {

                       // Reruns the product configuration check and discards its result.
                       _container.Resolve<IReConfigureService>().IsProductConfigurationValid();
                   }
                   #endregion
}
}
