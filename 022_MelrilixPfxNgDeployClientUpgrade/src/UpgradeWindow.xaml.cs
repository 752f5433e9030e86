/*
 * Hosts the upgrade wizard window. The constructor maps presentation models and layouts in the
 * Unity container and fills in localized brand, window and page titles. Each page switch resolves
 * the matching model and places its View into that page's content host. Setting the bool
 * dependency properties forwards the new value to _wizard's buttons or page index through static
 * callbacks, which also reactivate the window. When the configured install type is "SAASClient",
 * the apply-update page is removed on load and Cancel starts disabled.
 */
#region
using System;
using System.Configuration;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using MELRILIX.CommonUI.IU.WizardFramework;
using MELRILIX.CommonUIFramework.Controls;
using Melrilix.Pfx.NgDeploy.Client.CommonServices;
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Infrastructure;
using Infrastructure.Interfaces;
using LogHelper = Melrilix.Pfx.NGDeploy.Shared.Helper.LogHelper;
#endregion
using Melrilix.Pfx.NGDeploy.Client.Common;

namespace Melrilix.Pfx.NgDeploy.Client.Upgrade
{
    public partial class UpgradeWindow
    {
        #region public Properties

        /// <summary>
        /// Drives the Next button's enabled and focusable state through OnEnableAllButtons_Changed;
        /// the Loaded handler sets it to true.
        /// </summary>
        public bool SetEnableAllButton
        {
            get { return (bool)GetValue(SetEnableAllButtonProperty); }
            set { SetValue(SetEnableAllButtonProperty, value); }
        }

        /// <summary>
        /// Enables or disables Finish and Cancel together, since OnFinishButtons_Changed applies
        /// one value to both.
        /// </summary>
        public bool SetFinishButton
        {
            get { return (bool) GetValue( SetFinishButtonProperty ); }
            set { SetValue( SetFinishButtonProperty, value ); }
        }

        public bool SetCancelButton
        {
            get { return (bool)GetValue(SetCancelButtonProperty); }
            set { SetValue(SetCancelButtonProperty, value); }
        }

        /// <summary>
        /// Only a change to true has an effect: it marks the current page completed and advances
        /// SelectedIndex by one. WPF skips the callback when the value does not change, so
        /// advancing again needs a reset to false before the next true.
        /// </summary>
        public bool SetPageCompleted
        {
            get { return (bool) GetValue( SetPageCompletedProperty ); }
            set { SetValue( SetPageCompletedProperty, value ); }
        }

        /// <summary>
        /// Any change, to true or to false, re-activates and focuses the window; assigning the same
        /// value again does nothing.
        /// </summary>
        public bool SetFocus
        {
            get { return (bool) GetValue( SetFoucsProperty ); }
            set { SetValue( SetFoucsProperty, value ); }
        }

        #endregion

        #region private Fields
        /// <summary>
        /// Held but not read in this class.
        /// </summary>
        private IRegionManager _regions;
        /// <summary>
        /// Used both to register the page types and to resolve a fresh service or model at each
        /// use.
        /// </summary>
        private IUnityContainer _container;
        /// <summary>
        /// Read once, during type initialization. If the key is absent the indexer returns null,
        /// and the ToString call then throws during type initialization.
        /// </summary>
        private static string _IUClientType = ConfigurationManager.AppSettings["IUInsatllType"].ToString();
        #endregion

        #region public Fields

        /// <summary>
        /// No default is given, so the property starts at false and the first assignment of true
        /// raises the callback.
        /// </summary>
        public static readonly DependencyProperty SetEnableAllButtonProperty =  DependencyProperty.Register("SetEnableAllButton", typeof(bool),typeof(UpgradeWindow), new FrameworkPropertyMetadata(OnEnableAllButtons_Changed));

        public static readonly DependencyProperty SetFinishButtonProperty = DependencyProperty.Register("SetFinishButton", typeof( bool ), typeof( UpgradeWindow ), new FrameworkPropertyMetadata( OnFinishButtons_Changed ) );

        public static readonly DependencyProperty SetCancelButtonProperty = DependencyProperty.Register("SetCancelButton", typeof(bool), typeof(UpgradeWindow), new FrameworkPropertyMetadata(OnCancelButtons_Changed));

        /// <summary>
        /// Backs the SetFocus property; the registered name is "SetFocus".
        /// </summary>
        public static readonly DependencyProperty SetFoucsProperty = DependencyProperty.Register("SetFocus", typeof( bool ), typeof( UpgradeWindow ), new FrameworkPropertyMetadata( OnFocus_Changed ) );

        public static readonly DependencyProperty SetPageCompletedProperty = DependencyProperty.Register( "SetPageCompleted", typeof( bool ), typeof( UpgradeWindow ), new FrameworkPropertyMetadata( OnSetPageCompleted_Changed ) );
        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent runs first so that the named pages and content hosts exist before
        /// their titles are assigned below.
        /// </summary>
        public UpgradeWindow(IRegionManager region, IUnityContainer container)
        {
            this.InitializeComponent();
            this._regions = region;
            this._container = container;
            // These registrations have no lifetime manager, so Unity builds a new model and view
            // on every Resolve, and each page visit gets a fresh View.
            this._container.RegisterType<IUpgradePresentationModel, UpgradePresentationModel>();
            this._container.RegisterType<IUpgradeUILayout, UpgradeUILayout>();
            this._container.RegisterType<IWelcomePresentationModel, WelcomePresentationModel>();
            this._container.RegisterType<IUpgradeWelcomeLayout, WelcomeUILayout>();
            this._container.RegisterType<IUnInstallPresentationModel, UnInstallPresentationModel>();
            this._container.RegisterType<IUnInstallUIlayout, UnInstallUIlayout>();
            this._container.RegisterType<IFinishPresentationModel, FinishPresentationModel>();
            this._container.RegisterType<IFinishUILayout, FinishUILayout>();
            // Lets the user drag the window by pressing the left button anywhere on it.
            this.MouseLeftButtonDown += (sender, args) => { this.DragMove(); };
            // The en-US culture shows a single brand string. Other cultures set a base brand text
            // plus a separate fx text.
            if (IULocalizationService.CultureName == IUCultureName.EnUS)
                 Wizard.ProductBrandBaseText =  this._container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_MELRILIX"); else
            {
                 Wizard.ProductBrandBaseText =  this._container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_ProSystem");
                 Wizard.ProductBrandFxText = this._container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_fx");
            }
            Wizard.WindowTitleBaseText = this._container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_UpgradeUtility");
            Wizard.ApplicationTitleBaseText = this._container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_UpgradeUtility");
            if (IULocalizationService.CultureName == IUCultureName.EnUS)
            {
                // For example, the en-US title is the brand text, a space, then the
                // upgrade-utility text. Other cultures insert the fx text as a third part.
                this.Title = this._container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_MELRILIX") + " " +
                             this._container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_UpgradeUtility");
            }
            else
            {
                this.Title = this._container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_ProSystem") + " " + this._container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_fx") +
                             " " + this._container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_UpgradeUtility");

            }
            // Each page uses the same localized string for its title and its nav title.
            this.WelcomeScreenWizardPage.Title = this._container.Resolve<IIULocalizationService>().GetString("IUOPW_WelcomeWizPageNavTitle");
            this.WelcomeScreenWizardPage.NavTitle = this._container.Resolve<IIULocalizationService>().GetString("IUOPW_WelcomeWizPageNavTitle");

            this.UnInstallPage.Title = this._container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Uninstall");
            this.UnInstallPage.NavTitle = this._container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Uninstall");

            this.InstallPage.Title = this._container.Resolve<IIULocalizationService>().GetString("IUM_UPGRADE");
            this.InstallPage.NavTitle = this._container.Resolve<IIULocalizationService>().GetString("IUM_UPGRADE");
            
            this.ApplyUpdateWizardPage.Title = this._container.Resolve<IIULocalizationService>().GetString("IUM_APPLY_UPDATES");
            this.ApplyUpdateWizardPage.NavTitle = this._container.Resolve<IIULocalizationService>().GetString("IUM_APPLY_UPDATES");
            
        }
        #endregion

        #region Events

        /// <summary>
        /// Both flags are set before Close, so they are already in place when closing runs.
        /// </summary>
        private void WizFinish_Click(object sender, RoutedEventArgs e)
        {
            this.ISProceesNeedsToClose = false;
            this._isClosed = true;
            this.Close();
        }

        private void wzClose_Click(object sender, RoutedEventArgs e)
        {
            WizardClose(sender, e);
        }

        /// <summary>
        /// Switching pages from the left navigation restores the default button labels.
        /// </summary>
        private void WizPg_LeftNavChanged(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ResetWizardButtons();
        }

        private void WizHelp_Click(object sender, RoutedEventArgs e)
        {

        }

        private void wzCancel_Click(object sender, RoutedEventArgs e)
        {
            // The closed flag is set before the cancel handling runs.
            _isClosed = true;
            BasicWizardCancel(sender, e);
        }

        private void WizBack_Click(object sender, RoutedEventArgs e)
        {
            // Button labels are reset after the back step so that the labels reflect the default
            // text.
            WizardBack(sender, e);
            ResetWizardButtons();
        }

        /// <summary>
        /// Shows the welcome view, trims the SAAS page list, enables Next, and then sets Cancel
        /// based on the selected page.
        /// </summary>
        private void wzIUSetup_Loaded(object sender, RoutedEventArgs e)
        {
            var model = _container.Resolve<IWelcomePresentationModel>();
            this.cntWelcomeScrean.Content = model.View;
            if (_IUClientType == "SAASClient")
            {
                // The page is removed from both the control's Items and the wizard's page list, so
                // it neither shows nor can be navigated to.
                wzIUSetup.Items.Remove(ApplyUpdateWizardPage);
                wzIUSetup.RemovePage(ApplyUpdateWizardPage);
            }
            
            // Because the property starts at false, this raises OnEnableAllButtons_Changed, which
            // enables Next and makes it focusable.
            SetEnableAllButton = true;
            ResetWizardButtons();
            this._wizard.BackButtonVisible = false;
            // Cancel is enabled only when the welcome page is selected and the install type is not
            // "SAASClient"; every other case disables it.
            if (this._wizard.SelectedPage.Name.Equals("WelcomeScreenWizardPage", StringComparison.InvariantCultureIgnoreCase) && _IUClientType != "SAASClient")
            {
                this._wizard.CancelButtonEnabled = true;
            }
            else
            {
                this._wizard.CancelButtonEnabled = false;
            }
            this.wzIUSetup.UpdateLayout();
        }

        /// <summary>
        /// Runs the shared page-changed handling and restores the labels. It then configures the
        /// buttons and content for the page just selected.
        /// </summary>
        private void WizPgChanged_Click(object sender, RoutedEventArgs e)
        {
            WizardPageChanged(sender, e);
            ResetWizardButtons();
            switch (this._wizard.SelectedPage.Name)
            {
                    
                case "WelcomeScreenWizardPage":
                    // Back is disabled on both the wizard and the page itself.
                    _wizard.BackButtonEnabled = false;
                    WelcomeScreenWizardPage.BackButtonEnabled = false;
                    // A new welcome model is resolved on each visit, and its View replaces the
                    // previous content.
                    var welcompresentation = _container.Resolve<IWelcomePresentationModel>();
                    cntWelcomeScrean.Content = welcompresentation.View;
                    this._wizard.CancelButtonEnabled = true;
                    break;
                case "UnInstallPage":
                    var uninstall = _container.Resolve<IUnInstallPresentationModel>();
                    cntUninstallLayout.Content = uninstall.View;
                    // While uninstalling, the left navigation is locked and Cancel, Finish and
                    // Back are all hidden, so the user cannot leave this page.
                    this._wizard.CancelButtonVisible = false;
                    this._wizard.FinishButtonVisible = false;
                    this._wizard.DisableLeftNav = true;
                    this._wizard.BackButtonVisible = false;
                    break;
                case "InstallPage":
                    var upgrade = _container.Resolve<IUpgradePresentationModel>();
                    cntupgradeLayout.Content = upgrade.View;
                    // Finish is shown but disabled; it becomes usable only when SetFinishButton
                    // changes to true.
                    this._wizard.FinishButtonVisible = true;
                    this._wizard.FinishButtonEnabled = false;
                    this._wizard.DisableLeftNav = true;
                    this._wizard.BackButtonVisible = false;
                    this._wizard.CancelButtonVisible = false;
                    this._wizard.CancelButtonEnabled = false;
                    break;
                case "ApplyUpdateWizardPage":
                    var UpdateUIlayout = this._container.Resolve<IUpdateUILayoutPresentationModel>();
                    // Marks the update run as a client-type install before the product list is
                    // loaded.
                    UpdateUIlayout.IUInstallType = Infrastructure.IUType.AsClient;
                    // The product list load and StartUpdate are queued at Loaded priority, so they
                    // run after the page switch has been laid out instead of inside this handler.
                    Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new DispatcherOperationCallback(arg =>
                    {
                        var updateProductList = this._container.Resolve<IUpdateService>().GetAllClientUpdateProductList();
                        UpdateUIlayout.UpdateProductList = updateProductList;
                        this.cntApplyUpdate.Content = UpdateUIlayout.View;
                        // StartUpdate receives the same list that the view displays.
                        this._container.Resolve<IUpgradeService>().StartUpdate(updateProductList);
                        return null;
                    }), this);
                    this._wizard.FinishButtonVisible = true;
                    this._wizard.FinishButtonEnabled = false;
                    this._wizard.DisableLeftNav = true;
                    this._wizard.BackButtonVisible = false;
                    this._wizard.CancelButtonVisible = false;
                    this._wizard.CancelButtonEnabled = false;
                    break;
                default:
                    // Unknown page names are only logged, so their buttons keep the state set by
                    // the code above.
                    LogHelper.LogHelperInstance.WriteTraceLog("WizPgChanged_Click", _wizard.SelectedPage.Name + " is not implemented in the switch case logic of WizPgChanged_Click()");
                    break;
            }
        }
        void WizPgChanging_Click(object sender, RoutedEventArgs e)
        {
            // The current page is flagged completed before WizardPageChanging runs, so every page
            // left by navigation is marked completed.
            this._wizard.SelectedPage.IsCompleted = true;
            WizardPageChanging(sender,e);
        }

        #endregion

        #region Dependency Property calllback functions

        /// <summary>
        /// Each callback does nothing unless the sender is an UpgradeWindow and _wizard is set.
        /// </summary>
        private static void OnEnableAllButtons_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var CMWizardHost = d as UpgradeWindow;
            if (CMWizardHost != null && e.NewValue != null && CMWizardHost._wizard != null)
            {
                // Next's enabled and focusable states follow the new value. Next's tab stop is
                // turned on for both true and false.
                CMWizardHost._wizard.NextButtonEnabled = (bool)e.NewValue;
                CMWizardHost._wizard.IsNextButtonFocusable = (bool) e.NewValue;
                CMWizardHost.Activate();
                CMWizardHost.Focus();
                CMWizardHost._wizard.NextButtonIsTabStop = true;
            }
        }


        private static void OnFinishButtons_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var cmWizardHost = d as UpgradeWindow;
            if (cmWizardHost?._wizard != null && e.NewValue != null)
            {
                // Cancel and Finish both take the new value, so they are always enabled or
                // disabled together.
                cmWizardHost._wizard.CancelButtonEnabled = (bool)e.NewValue;
                cmWizardHost._wizard.FinishButtonEnabled = (bool) e.NewValue;
                cmWizardHost.Activate();
                cmWizardHost.Focus();
            }
        }

        private static void OnCancelButtons_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var CMWizardHost = d as UpgradeWindow;
            if (CMWizardHost != null && e.NewValue != null && CMWizardHost._wizard != null)
            {
                // Only Cancel's enabled state changes; its visibility is left alone.
                CMWizardHost._wizard.CancelButtonEnabled = (bool) e.NewValue;
                CMWizardHost.Activate();
                CMWizardHost.Focus();
            }
        }


        private static void OnSetPageCompleted_Changed( DependencyObject d, DependencyPropertyChangedEventArgs e )
        {
            var cmWizardHost = d as UpgradeWindow;
            // False is ignored here, so clearing the property never moves the wizard backward.
            if ( cmWizardHost != null && e.NewValue != null && cmWizardHost._wizard != null && (bool) e.NewValue )
            {
                cmWizardHost._wizard.SelectedPage.IsCompleted = (bool)e.NewValue;
                // Advances one page; for example, from index 1 it moves to index 2.
                cmWizardHost._wizard.SelectedIndex = cmWizardHost._wizard.SelectedIndex + 1;
                cmWizardHost.Activate();
                cmWizardHost.Focus();
            }
        }

        private static void OnFocus_Changed( DependencyObject d, DependencyPropertyChangedEventArgs e )
        {
            var CMWizardHost = d as UpgradeWindow;
            if ( CMWizardHost != null && e.NewValue != null && CMWizardHost._wizard != null  )
            {
                // Only re-activates and focuses the window; no wizard state changes.
                CMWizardHost.Activate();
                CMWizardHost.Focus();
            }
        }
        #endregion
        #region private methods
        /// <summary>
        /// Resets the Next, Back and Cancel buttons to default text
        /// </summary>
        private void ResetWizardButtons()
        {
            // Skipped while _wizard is null. Otherwise each label is fetched from a freshly
            // resolved localization service.
            if ( _wizard != null )
            {
                _wizard.NextButtonText = _container.Resolve<IIULocalizationService>().GetString("IUOPW_NextButtonText");
                _wizard.BackButtonText = this._container.Resolve<IIULocalizationService>().GetString("IUOPW_BackButtonText");
                _wizard.CancelButtonText = this._container.Resolve<IIULocalizationService>().GetString("PFXIUMCancel");
            }
        }
        #endregion
    }
}
