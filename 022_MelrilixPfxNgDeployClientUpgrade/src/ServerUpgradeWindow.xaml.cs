/*
 * Runs a server-side upgrade as a WPF wizard with these pages: welcome, database backup, database
 * upgrade, uninstall, install and apply updates. The constructor registers each page's
 * presentation model and layout in the Unity container, then sets the brand, window and page
 * titles from the localization service. When the wizard reports a page change, WizPgChanged_Click
 * resolves that page's presentation model, puts its View into the page's content host and sets
 * which wizard buttons show. Five bool dependency properties let bound code do three things:
 * enable buttons, mark the current page completed (which advances the wizard), or bring the window
 * to the front. Their callbacks all act on the inherited _wizard and do nothing while it is null.
 */
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using MELRILIX.CommonUI.IU.WizardFramework;
using Infrastructure;
using Infrastructure.Interfaces;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace Melrilix.Pfx.NgDeploy.Client.Upgrade
{
    public partial class ServerUpgradeWindow : BasicWizard
    {
        #region "Private Variables"

        IRegionManager _regions;
        /// <summary>
        /// The container is used both to register the page types and to resolve every page model
        /// and the localization service later. All page views therefore come from here.
        /// </summary>
        IUnityContainer _container;
        /// <summary>
        /// Holds the backup presentation model resolved the last time DatabaseBackUpPage was shown.
        /// It stays null until that page has been reached.
        /// </summary>
        IDBBackupPresentationModel dbBackupPresentationModel;
        #endregion

        /// <summary>
        /// The metadata gives only a change callback, so the default is false. WPF calls the
        /// callback only when the value actually changes, so setting true twice in a row runs it
        /// once.
        /// </summary>
        public static readonly DependencyProperty SetEnableAllButtonProperty =
                 DependencyProperty.Register("SetEnableAllButton",
                 typeof(bool), typeof(ServerUpgradeWindow), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnEnableAllButtons_Changed)));

        public static readonly DependencyProperty SetFinishButtonProperty =
               DependencyProperty.Register("SetFinishButton",
               typeof(bool), typeof(ServerUpgradeWindow), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnFinishButtons_Changed)));

        public static readonly DependencyProperty SetCancelButtonProperty =
            DependencyProperty.Register("SetCancelButton",
               typeof(bool), typeof(ServerUpgradeWindow), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnCancelButtons_Changed)));

        /// <summary>
        /// Because the callback runs only on a change, code that wants to advance the wizard again
        /// must set this back to false before setting true. The callback ignores false, so that
        /// reset has no visible effect.
        /// </summary>
        public static readonly DependencyProperty SetPageCompletedProperty =
              DependencyProperty.Register("SetPageCompleted",
              typeof(bool), typeof(ServerUpgradeWindow), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnSetPageCompleted_Changed)));

        /// <summary>
        /// The registered name is "SetFocus", which is what bindings and the SetFocus wrapper use.
        /// The field identifier plays no part in binding.
        /// </summary>
        public static readonly DependencyProperty SetFoucsProperty =
            DependencyProperty.Register("SetFocus",
               typeof(bool), typeof(ServerUpgradeWindow), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnFocus_Changed)));


        /// <summary>
        /// Bindings set the value through SetValue and bypass this wrapper. Any behaviour on change
        /// must therefore live in the static callbacks, not here.
        /// </summary>
        public bool SetEnableAllButton
        {
            get
            {
                return (bool)GetValue(SetEnableAllButtonProperty);
            }
            set
            {
                SetValue(SetEnableAllButtonProperty, value);
            }
        }

        public bool SetPageCompleted
        {
            get
            {
                return (bool)GetValue(SetPageCompletedProperty);
            }
            set
            {
                SetValue(SetPageCompletedProperty, value);
            }
        }

        public bool SetFinishButton
        {
            get
            {
                return (bool)GetValue(SetFinishButtonProperty);
            }
            set
            {
                SetValue(SetFinishButtonProperty, value);
            }
        }

        public bool SetCancelButton
        {
            get
            {
                return (bool)GetValue(SetCancelButtonProperty);
            }
            set
            {
                SetValue(SetCancelButtonProperty, value);
            }
        }

        public bool SetFocus
        {
            get
            {
                return (bool)GetValue(SetFoucsProperty);
            }
            set
            {
                SetValue(SetFoucsProperty, value);
            }
        }
        /// <summary>
        /// constructor of server side upgrade
        /// </summary>
        /// <param name="region"></param>
        /// <param name="container"></param>
        public ServerUpgradeWindow(IRegionManager region, IUnityContainer container)
        {
            // Must run first: it creates the named pages and content hosts that the rest of the
            // constructor and the handlers refer to.
            InitializeComponent();
            this._container = container;
            this._regions = region;
            // RegisterType without a lifetime manager gives Unity's transient behaviour. Each
            // Resolve of these interfaces therefore builds a new instance, so revisiting a page
            // gets a fresh model and view.
            container.RegisterType<IUpgradePresentationModel, UpgradePresentationModel>();
            container.RegisterType<IUpgradeUILayout, UpgradeUILayout>();
            container.RegisterType<IWelcomePresentationModel, WelcomePresentationModel>();
            container.RegisterType<IUpgradeWelcomeLayout, WelcomeUILayout>();
            container.RegisterType<IUnInstallPresentationModel, UnInstallPresentationModel>();
            container.RegisterType<IUnInstallUIlayout, UnInstallUIlayout>();
            container.RegisterType<IFinishPresentationModel, FinishPresentationModel>();
            container.RegisterType<IFinishUILayout, FinishUILayout>();
            container.RegisterType<IDBBackupPresentationModel, DBBackupPresentationModel>();
            container.RegisterType<IDBBackupLayout, DBBackupLayout>();
            container.RegisterType<IDBUpgadePresentationModel, DBUpgradePresentationModel>();
            container.RegisterType<IDBUpgradeLayout, DBUpgradeLayout>();
            // Lets the user drag the window by pressing the left mouse button anywhere on it.
            // DragMove is only valid while that button is down, which holds inside this event.
            this.MouseLeftButtonDown += (sender, e) => { base.DragMove(); };
            // For English the brand is a single string. Other cultures set both a base brand text
            // and a separate fx text.
            if (CommonServices.IULocalizationService.CultureName == IUCultureName.English)
            {
                Wizard.ProductBrandBaseText = container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_MELRILIX");
            }
            else
            {
                Wizard.ProductBrandBaseText =container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_ProSystem");
                Wizard.ProductBrandFxText = container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_fx");
            }
            // The window title and the application title get the same localized text.
            Wizard.WindowTitleBaseText = container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_UpgradeUtility");
            Wizard.ApplicationTitleBaseText = container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_UpgradeUtility");

            // The culture rule is repeated for the OS-level Title, joining the parts with single
            // spaces. For English this gives brand + " " + utility name; otherwise brand + " " +
            // fx + " " + utility name.
            if (CommonServices.IULocalizationService.CultureName == IUCultureName.English)
            {
                this.Title = container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_MELRILIX") + " " + container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_UpgradeUtility");
            }
            else
            {
                this.Title = container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_ProSystem") + " " + container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_fx") + " " + container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_UpgradeUtility");
            }
            // Each page gets the same localized string for both its header Title and its
            // left-navigation NavTitle.
            this.WelcomeScreenWizardPage.Title = container.Resolve<IIULocalizationService>().GetString("IUOPW_WelcomeWizPageNavTitle");
            this.WelcomeScreenWizardPage.NavTitle = container.Resolve<IIULocalizationService>().GetString("IUOPW_WelcomeWizPageNavTitle");
            this.DatabaseBackUpPage.Title = container.Resolve<IIULocalizationService>().GetString("IUM_DB_BACKUP");
            this.DatabaseBackUpPage.NavTitle = container.Resolve<IIULocalizationService>().GetString("IUM_DB_BACKUP");
            this.DatabaseUpgradePage.Title = container.Resolve<IIULocalizationService>().GetString("IUM_DB_UPGRADE");
            this.DatabaseUpgradePage.NavTitle = container.Resolve<IIULocalizationService>().GetString("IUM_DB_UPGRADE");
            this.UnInstallPage.Title = container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Uninstall");
            this.UnInstallPage.NavTitle = container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Uninstall");
            this.InstallPage.Title = container.Resolve<IIULocalizationService>().GetString("IUM_UPGRADE");
            this.InstallPage.NavTitle = container.Resolve<IIULocalizationService>().GetString("IUM_UPGRADE");
            this.ApplyUpdateWizardPage.Title = container.Resolve<IIULocalizationService>().GetString("IUM_APPLY_UPDATES");
            this.ApplyUpdateWizardPage.NavTitle = container.Resolve<IIULocalizationService>().GetString("IUM_APPLY_UPDATES");

        }
        #region "EventHandler"

        private void WizFinish_Click(object sender, RoutedEventArgs e)
        {
            // Both inherited flags are set before Close is called, so they are already in place
            // when the window's closing events run.
            ISProceesNeedsToClose = false;
            _isClosed = true;
            this.Close();
        }



        private void wzClose_Click(object sender, RoutedEventArgs e)
        {

            // Closing from the title-bar button is handed to the base wizard's close handling.
            WizardClose(sender, e);

        }


        private void WizPg_LeftNavChanged(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Moving through the left navigation reapplies the localized button texts.
            ResetWizardButtons();
        }
        private void WizHelp_Click(object sender, RoutedEventArgs e)
        {
        }

        private void wzCancel_Click(object sender, RoutedEventArgs e)
        {
            // Like finish, _isClosed is set before the base cancel logic runs.
            _isClosed = true;
            BasicWizardCancel(sender, e);
        }

        private void WizBack_Click(object sender, RoutedEventArgs e)
        {
            // The base wizard performs the step back, then the localized button texts are written
            // again for the newly shown page.
            WizardBack(sender, e);
            ResetWizardButtons();
        }

        /// <summary>
        /// This method is used to load the texts of all the buttons on wizard in local language as well as English
        /// </summary>
        private void ResetWizardButtons()
        {
            // The guard prevents a null access before the inherited _wizard reference is
            // available. Each call resolves the localization service anew.
            if (_wizard != null)
            {
                _wizard.NextButtonText = _container.Resolve<IIULocalizationService>().GetString("IUOPW_NextButtonText");
                _wizard.BackButtonText = _container.Resolve<IIULocalizationService>().GetString("IUOPW_BackButtonText");
                _wizard.CancelButtonText = _container.Resolve<IIULocalizationService>().GetString("PFXIUMCancel");
            }
        }

        /// <summary>
        /// This event will load the first page of Wizard i.e Welcome page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wzIUSetup_Loaded(object sender, RoutedEventArgs e)
        {
            // On first load, the welcome view is placed directly because no page-changed event has
            // run yet. Back is hidden and Cancel is enabled here, unlike the welcome branch of
            // WizPgChanged_Click, which disables Cancel.
            IWelcomePresentationModel WelcomePresentationModel = _container.Resolve<IWelcomePresentationModel>();
            cntWelcomeScrean.Content = WelcomePresentationModel.View;
            this.ResetWizardButtons();
            _wizard.BackButtonVisible = false;
            _wizard.CancelButtonEnabled = true;
        }

        /// <summary>
        /// This event will fire when page is in process of changing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WizPgChanging_Click(object sender, RoutedEventArgs e)
        {
            // The page being left is marked completed before the base changing logic runs. Every
            // forward or backward change therefore flags the current page as done.
            _wizard.SelectedPage.IsCompleted = true;
            base.WizardPageChanging(sender, e);
        }

        /// <summary>
        /// This event will fire when page is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WizPgChanged_Click(object sender, RoutedEventArgs e)
        {
            base.WizardPageChanged(sender, e);
            this.ResetWizardButtons();
            // Pages are matched by their XAML element name as a string. Renaming a page in XAML
            // without updating its case sends it to the default branch, which only writes a trace
            // log.
            switch (_wizard.SelectedPage.Name)
            {
                case "WelcomeScreenWizardPage":
                    _wizard.BackButtonEnabled = false;
                    WelcomeScreenWizardPage.BackButtonEnabled = false;
                    IWelcomePresentationModel welcomePresentationModel = _container.Resolve<IWelcomePresentationModel>();
                    cntWelcomeScrean.Content = welcomePresentationModel.View;
                    _wizard.CancelButtonEnabled = false;
                    break;
                case "DatabaseBackUpPage":
                    // The model is kept in a field so the instance whose view is shown is the same
                    // one that Validate runs on below.
                    dbBackupPresentationModel = _container.Resolve<IDBBackupPresentationModel>();
                    cntDBBackUpLatout.Content = dbBackupPresentationModel.View;
                    // From the backup page onward, Cancel, Finish and Back are hidden and left
                    // navigation is locked. The user cannot leave these pages except through the
                    // wizard advancing itself, for example through SetPageCompleted.
                    _wizard.CancelButtonVisible = false;
                    _wizard.FinishButtonVisible = false;
                    _wizard.DisableLeftNav = true;
                    _wizard.BackButtonVisible = false;
                   // Validate runs only after the view is in place and the buttons are locked, so
                   // whatever it triggers happens with the page already shown.
                   dbBackupPresentationModel.Validate();
                    break;
                case "DatabaseUpgradePage":
                    // Resolved fresh on each visit because of the transient registration. The view
                    // is not shared with any earlier visit.
                    IDBUpgadePresentationModel dbUpgradePresentationModel = _container.Resolve<IDBUpgadePresentationModel>();
                    cntDBupgradeLayout.Content = dbUpgradePresentationModel.View;
                    _wizard.CancelButtonVisible = false;
                    _wizard.FinishButtonVisible = false;
                    _wizard.DisableLeftNav = true;
                    _wizard.BackButtonVisible = false;
                    break;
                case "UnInstallPage":
                    // Same pattern as the database pages: show a new uninstall view and lock every
                    // way out of the page.
                    IUnInstallPresentationModel unInstallPresentationModel = _container.Resolve<IUnInstallPresentationModel>();
                    cntUninstallLayout.Content = unInstallPresentationModel.View;
                    _wizard.CancelButtonVisible = false;
                    _wizard.FinishButtonVisible = false;
                    _wizard.DisableLeftNav = true;
                    _wizard.BackButtonVisible = false; 
                    break;
                case "InstallPage":
                    IUpgradePresentationModel upgradePresentationModel = _container.Resolve<IUpgradePresentationModel>();
                    cntupgradeLayout.Content = upgradePresentationModel.View;
                    _wizard.CancelButtonVisible = false;
                    _wizard.FinishButtonVisible = false;
                    _wizard.DisableLeftNav = true;
                    _wizard.BackButtonVisible = false;
                    break;
                case "ApplyUpdateWizardPage":                    
                        // The model is resolved and marked as a server install synchronously,
                        // before the deferred work below reads it.
                        IUpdateUILayoutPresentationModel updateUILayoutPresentationModel =                          
                           _container.Resolve<IUpdateUILayoutPresentationModel>();
                        updateUILayoutPresentationModel.IUInstallType = IUType.Server;
                    // BeginInvoke at Loaded priority queues the update work to run after this
                    // handler returns. The button settings below are therefore applied before the
                    // list is loaded, the view is shown and the update starts.
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, new System.Windows.Threading.DispatcherOperationCallback((arg) =>
                    {
                        // One collection is passed both to the view model for display and to
                        // StartUpdate, so the list shown is the list being updated.
                        ObservableCollection<Melrilix.Pfx.NGDeploy.Client.Enitities.UpdateProductInfo> clientUpdateItems = _container.Resolve<IUpdateService>().GetAllClientUpdateProductList();
                        updateUILayoutPresentationModel.UpdateProductList = clientUpdateItems;                       
                        cntApplyUpdate.Content = updateUILayoutPresentationModel.View;
                        _container.Resolve<IUpgradeService>().StartUpdate(clientUpdateItems);
                        // DispatcherOperationCallback must return an object; the result is not
                        // used.
                        return null;
                    }),this); 

                        // Finish is shown but disabled, and Cancel is hidden and disabled, while
                        // the update runs. Finish and Cancel can later be enabled together through
                        // the SetFinishButton property.
                        _wizard.FinishButtonVisible = true;
                        _wizard.FinishButtonEnabled = false;
                        _wizard.DisableLeftNav = true;
                        _wizard.BackButtonVisible = false;
                        _wizard.CancelButtonVisible = false;
                        _wizard.CancelButtonEnabled = false;                    
                    break;

                default:
                    // Unlisted page names fall through to a trace log entry only. No view is
                    // loaded and the buttons are left as the base wizard set them.
                    LogHelper.LogHelperInstance.WriteTraceLog("WizPgChanged_Click", _wizard.SelectedPage.Name + " is not implemented in the switch case logic of WizPgChanged_Click()");
                    break;
            }

        }

        /// <summary>
        /// ON Set EnableAll Button
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnEnableAllButtons_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The as-cast plus null check lets the callback skip any object that is not this
            // window type.
            ServerUpgradeWindow _control = d as ServerUpgradeWindow;
            if (_control != null)
            {
                if (e.NewValue != null && _control._wizard != null)
                {
                    // Next is both enabled and focusable when the value is true, and both are
                    // turned off when it is false.
                    _control._wizard.NextButtonEnabled = (bool)e.NewValue;
                    _control._wizard.IsNextButtonFocusable = (bool)e.NewValue;
                    // Activate then Focus brings the window to the front and gives it keyboard
                    // focus after the button state changes.
                    _control.Activate();
                    _control.Focus();
                    // The tab stop is set true whatever the new value is.
                    _control._wizard.NextButtonIsTabStop = true;
                }
            }
        }

        /// <summary>
        /// On Finish button set
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnFinishButtons_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ServerUpgradeWindow _control = d as ServerUpgradeWindow;
            if (_control != null)
            {
                if (e.NewValue != null && _control._wizard != null)
                {
                    // One value drives Cancel and Finish together. Setting true enables both;
                    // setting false disables both.
                    _control._wizard.CancelButtonEnabled = (bool)e.NewValue;
                    _control._wizard.FinishButtonEnabled = (bool)e.NewValue;
                    _control.Activate();
                    _control.Focus();

                }
            }
        }
        /// <summary>
        /// On Cancel button set
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnCancelButtons_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ServerUpgradeWindow _control = d as ServerUpgradeWindow;
            if (_control != null)
            {
                if (e.NewValue != null && _control._wizard != null)
                {
                    // Only Cancel is affected here; Finish and Next keep their current state.
                    _control._wizard.CancelButtonEnabled = (bool)e.NewValue;
                    _control.Activate();
                    _control.Focus();
                }
            }
        }


        /// <summary>
        /// ON Page Completed completed
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnSetPageCompleted_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ServerUpgradeWindow _control = d as ServerUpgradeWindow;
            if (_control != null)
            {
                if (e.NewValue != null && _control._wizard != null)
                {
                    // Only true acts: it marks the current page completed and moves one page
                    // forward. For example, if SelectedIndex is 2, it becomes 3. False changes
                    // nothing and only makes the next true count as a change again.
                    if ((bool)e.NewValue)
                    {
                        _control._wizard.SelectedPage.IsCompleted = (bool)e.NewValue;
                        _control._wizard.SelectedIndex += 1;
                        _control.Activate();
                        _control.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// On Focus set
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnFocus_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ServerUpgradeWindow _control = d as ServerUpgradeWindow;
            if (_control != null)
            {
                if (e.NewValue != null && _control._wizard != null)
                {
                    // Only brings the window to the front and focuses it; no wizard button state
                    // changes.
                    _control.Activate();
                    _control.Focus();
                }
            }
        }

        #endregion

    }

}
