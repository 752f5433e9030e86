/*
 * A WPF user control that lists products in an Infragistics data grid and lets the user install,
 * uninstall, repair, download, pause, resume, stop and refresh them through routed commands and
 * row image clicks. The static constructor reads the client type from app settings and registers
 * class command bindings. The static CanExecute handlers decide whether each command is enabled
 * and also switch the context-menu items on and off. The Executed handlers mark products as
 * selected on the presentation model and then call the matching model method. For "SAASClient" and
 * "OpClient" outside SDK mode, commands act on the products the user has checked; in all other
 * cases they act on the active grid row. IsSDKMode, _isfirsttimedownload and _IUClientType are
 * static, so every instance shares them, and the Loaded handler must run before IsSDKMode reflects
 * this control's model.
 */
#region Using

using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NgDeploy.Client.CommonServices;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.Helper;
using MELRILIX.CommonUIFramework.Controls;
using Infragistics.Windows.DataPresenter;
using Infrastructure;
using Infrastructure.Events;
using Infrastructure.Interfaces;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using LogHelper = Melrilix.Pfx.NGDeploy.Shared.Helper.LogHelper;
using Thread = System.Threading.Thread;

#endregion

namespace Melrilix.PFX.NGDeploy.Client.InstallUILayout.Views
{
    public partial class InstallUILayout : UserControl, IInstallUILayout
    {
        /// <summary>
        /// Backs the Container property; the code resolves the localization service and
        /// UpdateService from it, so it has to be set before Loaded fires, because LocaliseControls
        /// uses it there.
        /// </summary>
        private IUnityContainer _container;
        /// <summary>
        /// Injected through the constructor and used only to publish InstallUpdateEvent from the
        /// past-downloads button.
        /// </summary>
        private IEventAggregator eventAggregator;
        /// <summary>
        /// The LabelPresenter that hosts the header checkbox, captured when that checkbox
        /// initializes; checkbox_Click searches below it to update the header checkbox.
        /// </summary>
        private LabelPresenter includepresenter;
        /// <summary>
        /// Mirrors the header "select all" state: the header click flips it, and each row checkbox
        /// click recomputes it.
        /// </summary>
        private bool isselectall = false;
        /// <summary>
        /// The client type, read once in the static constructor and compared against the literals
        /// "SAASClient", "OpClient" and "OpServer" throughout; it is static so the static command
        /// handlers can read it.
        /// </summary>
        private static string _IUClientType;
        /// <summary>
        /// Set by the Loaded handler from Model.IsSDKShowing and read by the static command
        /// handlers. Being static, the last control to load decides it for every instance.
        /// </summary>
        private static bool IsSDKMode = false;
        /// <summary>
        /// Becomes true after the first download command and stays true for the process, so
        /// controls that load later show grid field 6 straight away.
        /// </summary>
        private static bool _isfirsttimedownload = false;

        public IUnityContainer Container
        {
            get { return _container; }
            set { _container = value; }
        }

        #region Constructor

        /// <summary>
        /// Wires every toolbar button and context-menu item to a routed command. Setting
        /// CommandTarget to this makes the commands route through this control, so the class
        /// bindings registered in the static constructor handle them wherever keyboard focus is.
        /// </summary>
        public InstallUILayout(Microsoft.Practices.Prism.Events.IEventAggregator eventAggregator)
        {
            InitializeComponent();
            this.eventAggregator = eventAggregator;
            // The Loaded handler does the localization, column and selection setup that depends on
            // the model, which is not available yet at construction time.
            Loaded += InstallUILayout_Loaded;

            btnInstallProduct.Command = InstallCommands.InstallCommand;
            btnUnInstall.Command = InstallCommands.UnIstallCommand;
            btnDownLoad.Command = InstallCommands.DownloadCommand;
            btnRepair.Command = InstallCommands.RepairCommand;
            btnRepair.CommandTarget = this;
            btnInstallProduct.CommandTarget = this;
            btnUnInstall.CommandTarget = this;
            btnDownLoad.CommandTarget = this;
            btnRefresh.Command = InstallCommands.RefreshCommand;
            btnRefresh.CommandTarget = this;
            // Cell clicks select the cell, grouping is turned off and the group-by area is hidden,
            // and dragged fields are kept to a single row.
            this.grdInstall.FieldSettings.CellClickAction = CellClickAction.SelectCell;
            this.grdInstall.FieldSettings.AllowGroupBy = false;
            this.grdInstall.GroupByAreaMode = GroupByAreaMode.MultipleFieldLayoutsFull;
            this.grdInstall.GroupByArea.Visibility = System.Windows.Visibility.Collapsed;
            this.grdInstall.FieldLayoutSettings.FieldMovingMaxRows = 1;
            // The context-menu items share the toolbar commands, so the same CanExecute handlers
            // enable them; those handlers also set the items' Visibility.
            mnuInstall.Command = InstallCommands.InstallCommand;
            mnuInstall.CommandTarget = this;

            mnuUnInstall.Command = InstallCommands.UnIstallCommand;
            mnuUnInstall.CommandTarget = this;

            mnuRepair.Command = InstallCommands.RepairCommand;
            mnuRepair.CommandTarget = this;

            mnuDownload.Command = InstallCommands.DownloadCommand;
            mnuDownload.CommandTarget = this;

        }

        #endregion

        /// <summary>
        /// Runs once, before the first instance is created. The "IUInsatllType" app setting must be
        /// present, because ToString is called on the indexer's result and a missing key would fail
        /// type initialization.
        /// </summary>
        static InstallUILayout()
        {
            _IUClientType = ConfigurationManager.AppSettings["IUInsatllType"].ToString();

            #region RegisterClasscommand

            // Repair shares the uninstall CanExecute handler, so the two are enabled under the
            // same conditions. Download uses the general handler, and Refresh has no CanExecute
            // handler, so it is always enabled.
            CommandManager.RegisterClassCommandBinding(typeof(InstallUILayout),
               new CommandBinding(InstallCommands.InstallCommand,
                   OnInstallCommand, CanInsallCommandExecuteHandler));
            CommandManager.RegisterClassCommandBinding(typeof(InstallUILayout),
               new CommandBinding(InstallCommands.UnIstallCommand,
                   OnUninstallCommand, CanUnInsallCommandExecuteHandler));
            CommandManager.RegisterClassCommandBinding(typeof(InstallUILayout),
               new CommandBinding(InstallCommands.RepairCommand,
                   OnRepairCommand, CanUnInsallCommandExecuteHandler));

            CommandManager.RegisterClassCommandBinding(typeof(InstallUILayout),
             new CommandBinding(InstallCommands.DownloadCommand,
                   OnDownloadCommand, CanCommandExecuteHandler));

            CommandManager.RegisterClassCommandBinding(typeof(InstallUILayout),
              new CommandBinding(InstallCommands.RefreshCommand,
                    OnRefreshCommand));
            #endregion
        }
        #region StopDownload_MouseDown
        /// <summary>
        /// Acts only when the clicked image carries a tooltip. The image's DataContext is the grid
        /// DataRecord; that record is made active and its product is passed to Model.StopDownload.
        /// </summary>
        private void StopDownload_MouseDown(object sender, MouseButtonEventArgs e)
        {
            using (new WaitCursorIndicator(this))
            {
                Image image = sender as Image;
                if (image != null && image.ToolTip != null)
                {
                    Infragistics.Windows.DataPresenter.DataRecord activeRecord = (Infragistics.Windows.DataPresenter.DataRecord)image.DataContext;
                    if (activeRecord != null)
                    {
                        grdInstall.ActiveRecord = activeRecord;
                        activeRecord.IsActive = true;
                        SystemProductInfo item = activeRecord.DataItem as SystemProductInfo;

                        if (item != null)
                        {
                            Model.StopDownload(item);
                        }
                    }
                }
                // Blocks the UI thread for half a second while still inside the wait-cursor scope,
                // so the wait cursor stays visible for at least that long after the stop call
                // returns.
                Thread.Sleep(500);
            }
        }
        #endregion

        #region Pause_MouseDown
        /// <summary>
        /// A single image toggles between pause and resume; which action runs is chosen by
        /// comparing the image's tooltip with the localized texts.
        /// </summary>
        private void Pause_MouseDown(object sender, MouseButtonEventArgs e)
        {
            using (new WaitCursorIndicator(this))
            {
                Image image = sender as Image;
                if (image != null)
                {
                    Infragistics.Windows.DataPresenter.DataRecord activeRecord = (Infragistics.Windows.DataPresenter.DataRecord)image.DataContext;
                    if (activeRecord != null)
                    {
                        grdInstall.ActiveRecord = activeRecord;
                        SystemProductInfo item = activeRecord.DataItem as SystemProductInfo;
                        if (item != null)
                        {
                            // The tooltip is compared with the localized "IU_UI_Pause" and then
                            // "IU_UI_Resume" strings using current-culture comparison. If it
                            // matches neither, for example after the tooltip and the culture have
                            // drifted apart, the click does nothing.
                            if (image.ToolTip.ToString().Equals(Container.Resolve<IIULocalizationService>().GetString("IU_UI_Pause"), StringComparison.CurrentCulture))
                            {
                                Model.PauseDownload(item);
                            }
                            else if (image.ToolTip.ToString().Equals(Container.Resolve<IIULocalizationService>().GetString("IU_UI_Resume"), StringComparison.CurrentCulture))
                            {
                                Model.ResumeDownload(item);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Complete_DownLoad
        /// <summary>
        /// Makes the clicked row active and asks the model to open the download folder for that
        /// row's product.
        /// </summary>
        private void Complete_DownLoad(object sender, MouseButtonEventArgs e)
        {
            Image image = sender as Image;
            if (image != null)
            {
                Infragistics.Windows.DataPresenter.DataRecord activeRecord = (Infragistics.Windows.DataPresenter.DataRecord)image.DataContext;
                if (activeRecord != null)
                {
                    grdInstall.ActiveRecord = activeRecord;
                    SystemProductInfo item = activeRecord.DataItem as SystemProductInfo;
                    if (item != null)
                    {
                        Model.OpenDownloadFolder(item);
                    }
                }
            }

        }
        #endregion

        #region ViewPAST_Click
        /// <summary>
        /// Publishes an InstallUpdateEvent carrying the model's current install type, for whichever
        /// subscribers handle it.
        /// </summary>
        private void ViewPAST_Click(object sender, RoutedEventArgs e)
        {
            CurrentInstallation ci = new CurrentInstallation();
            ci.CurrentIUType = Model.IUInstallType;
            eventAggregator.GetEvent<InstallUpdateEvent>().Publish(ci);
        }
        #endregion

        #region InstallUILayout_Loaded
        /// <summary>
        /// Localizes the buttons and menus, selects the first row, sets the product selection
        /// defaults, sets column visibility and relabels the columns for SDK or non-SDK mode. It
        /// also sets the static IsSDKMode that the command handlers depend on.
        /// </summary>
        private void InstallUILayout_Loaded(object sender, RoutedEventArgs e)
        {
            InstallUILayout control = sender as InstallUILayout;
            LocaliseControls();
            // Row selection and the column setup inside this block happen only when the grid
            // already has records.
            if (grdInstall.Records != null && grdInstall.Records.Count > 0)
            {
                grdInstall.ActiveRecord = grdInstall.Records[0];
                grdInstall.Records[0].IsSelected = true;
                // Every product's IsSelected is cleared first. For the multi-select clients
                // outside SDK mode, every product is then checked, which matches the header
                // checkbox being pre-checked in checkboxheader_Initialized.
                for (int i = 0; i < Model.ProductList.Count; i++)
                    Model.ProductList[i].IsSelected = false;

                if (_IUClientType == "SAASClient" || _IUClientType == "OpClient")
                {
                    if (!Model.IsSDKShowing)
                    {
                        for (int i = 0; i < Model.ProductList.Count; i++)
                            Model.ProductList[i].IsSelected = true;
                    }
                }

                // A download started by any earlier instance leaves _isfirsttimedownload set, so
                // field 6 is shown here without waiting for a new download.
                if (_isfirsttimedownload)
                {
                    this.grdInstall.FieldLayouts[0].Fields[6].Visibility = System.Windows.Visibility.Visible;
                }

                // For "OpServer", field 0 of the first layout is collapsed.
                if (_IUClientType == "OpServer")
                {
                    this.grdInstall.FieldLayouts[0].Fields[0].Visibility = System.Windows.Visibility.Collapsed;
                }


            }
            
            // The repair and download buttons are hidden when the model's flags are false; hiding
            // download also hides the past-downloads button.
            if (Model.ShowRepair == false)
                btnRepair.Visibility = System.Windows.Visibility.Collapsed;
            if (Model.ShowDownload == false)
            {
                btnDownLoad.Visibility = System.Windows.Visibility.Collapsed;
                btnViewPAST.Visibility = System.Windows.Visibility.Collapsed;
            }

            // IsSDKMode is set to true only when the grid has at least one field layout. If it has
            // none, the static flag keeps whatever value it last had.
            if (Model.IsSDKShowing)
            {
                // control is the sender of Loaded, which is this instance. Fields are addressed
                // both through layout index 0 and through the "InstallFieldLayout" key, so that
                // layout is expected to come first and to have at least seven fields.
                if (control.grdInstall != null && control.grdInstall.FieldLayouts != null && control.grdInstall.FieldLayouts.Count>0)
                {
                    IsSDKMode = true;
                    grdInstall.FieldLayouts[0].Fields[0].Visibility = System.Windows.Visibility.Collapsed;
                    grdInstall.FieldLayouts[0].Fields[6].Visibility = System.Windows.Visibility.Collapsed;
                    // Field 0 gets an empty label, and fields 1, 2, 3, 4 and 6 take SDK-specific
                    // localized labels; field 5 keeps its label.
                    control.grdInstall.FieldLayouts["InstallFieldLayout"].Fields[0].Label = string.Empty;
                    control.grdInstall.FieldLayouts["InstallFieldLayout"].Fields[1].Label = Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_InstallSDKField1");
                    control.grdInstall.FieldLayouts["InstallFieldLayout"].Fields[3].Label = Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_InstallSDKField2");
                    control.grdInstall.FieldLayouts["InstallFieldLayout"].Fields[4].Label = Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_InstallSDKField3");
                    control.grdInstall.FieldLayouts["InstallFieldLayout"].Fields[2].Label = Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_InstallSDKField5");
                    control.grdInstall.FieldLayouts["InstallFieldLayout"].Fields[6].Label = Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_InstallSDKField6");
                }
            }
            else if (!Model.IsSDKShowing)
            {
                // Unlike the SDK branch, this sets the flag before checking whether the grid has
                // layouts.
                IsSDKMode = false;
                if (control.grdInstall != null && control.grdInstall.FieldLayouts != null && control.grdInstall.FieldLayouts.Count > 0)
                {
                    // Field 0 stays collapsed for "OpServer" and is made visible for every other
                    // client type.
                    if (_IUClientType == "OpServer")
                    {
                        grdInstall.FieldLayouts[0].Fields[0].Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        grdInstall.FieldLayouts[0].Fields[0].Visibility = System.Windows.Visibility.Visible;
                    }
                    // The same fields are relabelled as in the SDK branch, using the non-SDK
                    // localization keys.
                    control.grdInstall.FieldLayouts["InstallFieldLayout"].Fields[0].Label = string.Empty;
                    control.grdInstall.FieldLayouts["InstallFieldLayout"].Fields[1].Label = Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_InstallNonSDKField1");
                    control.grdInstall.FieldLayouts["InstallFieldLayout"].Fields[3].Label = Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_InstallNonSDKField2");
                    control.grdInstall.FieldLayouts["InstallFieldLayout"].Fields[4].Label = Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_InstallNonSDKField3");
                    control.grdInstall.FieldLayouts["InstallFieldLayout"].Fields[2].Label = Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_InstallNonSDKField5");
                    control.grdInstall.FieldLayouts["InstallFieldLayout"].Fields[6].Label = Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_InstallNonSDKField6");
                }
            }
        }
        #endregion

        #region checkboxheader_Initialized
        /// <summary>
        /// Captures the header checkbox's templated LabelPresenter for checkbox_Click to use later.
        /// For the multi-select clients it pre-checks the header and sets isselectall, reading
        /// IsSDKMode as a Loaded handler last set it, which is false before any control has loaded.
        /// </summary>
        private void checkboxheader_Initialized(object sender, EventArgs e)
        {
            CheckBox checkbox = sender as CheckBox;

            if (checkbox != null)
            {
                includepresenter = checkbox.TemplatedParent as LabelPresenter;
            }
            if (_IUClientType == "SAASClient" || _IUClientType == "OpClient")
            {
                if (!IsSDKMode && checkbox != null)
                {
                    checkbox.IsChecked = true;
                    isselectall = true;
                }
            }
        }
        #endregion

        #region checkboxheader_Click
        /// <summary>
        /// Flips every product's IsSelected to the opposite of isselectall, then flips the flag
        /// itself. For example, with isselectall false, all items become selected and the flag
        /// becomes true. If the grid's DataSource is not an
        /// ObservableCollection&lt;SystemProductInfo&gt;, neither the items nor the flag change.
        /// </summary>
        private void checkboxheader_Click(object sender, RoutedEventArgs e)
        {
            if (grdInstall.Records != null)
            {
                ObservableCollection<SystemProductInfo> sourcelist = grdInstall.DataSource as ObservableCollection<SystemProductInfo>;
                if (sourcelist != null)
                {
                    foreach (SystemProductInfo item in sourcelist)
                    {
                        item.IsSelected = !isselectall;
                    }

                    isselectall = !isselectall;
                }
            }
        }
        #endregion

        #region checkbox_Click
        /// <summary>
        /// After a row checkbox changes, this checks whether every product is now selected and
        /// writes the result both to isselectall and to the header checkbox through a chained
        /// assignment. For example, unchecking one of three checked rows sets both to false.
        /// </summary>
        private void checkbox_Click(object sender, RoutedEventArgs e)
        {
            if (grdInstall.Records != null)
            {
                if (CheckAllRecordsSelected())
                {
                    GetHeaderCheckbox(includepresenter).IsChecked = isselectall = true;
                }
                else
                {
                    GetHeaderCheckbox(includepresenter).IsChecked = isselectall = false;
                }
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Reads and writes DataContext; the getter returns null when DataContext is not an
        /// IInstallUILayoutPresentationModel.
        /// </summary>
        public IInstallUILayoutPresentationModel Model
        {
            get { return DataContext as IInstallUILayoutPresentationModel; }
            set { DataContext = value; }
        }

        public IUType IUInstallType
        {
            get;
            set;
        }

        #endregion

        #region CanInsallCommandExecuteHandler

        /// <summary>
        /// Starts disabled. For the multi-select clients outside SDK mode, install is enabled when
        /// any checked product is not installed. In the other cases, it is enabled only when a
        /// single row is active and its product is ready to install. The handler also sets the menu
        /// items' Visibility, and because other CanExecute handlers set the same items, the visible
        /// state reflects whichever handler ran last.
        /// </summary>
        private static void CanInsallCommandExecuteHandler(
           object sender, CanExecuteRoutedEventArgs args)
        {
            args.CanExecute = false;
            InstallUILayout control = sender as InstallUILayout;

            if (_IUClientType == "SAASClient" || _IUClientType == "OpClient")
            {
                if (!IsSDKMode)
                {
                    // The install, uninstall and repair items are hidden first, and only the
                    // install item may be shown again below.
                    control.mnuInstall.Visibility = Visibility.Collapsed;
                    control.mnuUnInstall.Visibility = Visibility.Collapsed;
                    control.mnuRepair.Visibility = Visibility.Collapsed;
                    SystemProductInfo productinfo = null;
                    if (control.grdInstall.Records.Count > 0)
                    {
                        ObservableCollection<SystemProductInfo> sourceList = control.grdInstall.DataSource as ObservableCollection<SystemProductInfo>;
                        if (sourceList != null)
                        {
                            // For example, with products A (installed, checked) and B (not
                            // installed, checked), B satisfies the condition and install becomes
                            // enabled.
                            if (sourceList.Any(a => a.InstalledInSystem == false && a.IsSelected == true))
                            {
                                args.CanExecute = true;
                            }
                        }
                    }
                    if (control.grdInstall.Records.Count > 0 &&
                   (control.grdInstall.ActiveRecord != null &&
                   (control.grdInstall.ActiveRecord is DataRecord)))
                    {
                        DataRecord activeRecord = control.grdInstall.ActiveRecord as DataRecord;
                        if (activeRecord != null)
                        {
                            productinfo = activeRecord.DataItem as SystemProductInfo;
                        }
                    }
                    // The install menu item appears only when the active row's product is checked,
                    // install-ready, in "Install" mode and its download has not failed. Whether
                    // the command is enabled was already decided from the whole list above.
                    if (productinfo != null &&
                        productinfo.IsSelected && productinfo.InstallReady &&
                        productinfo.CurrentMode == "Install" &&
                        productinfo.DownloadStatus != DownloadStatus.Failed.ToString())
                    {
                        control.mnuInstall.Visibility = Visibility.Visible;
                        control.mnuUnInstall.Visibility = Visibility.Collapsed;
                        control.mnuRepair.Visibility = Visibility.Collapsed;
                    }
                    // The multi-select path ends here, so the single-row rules below never apply
                    // to it.
                    return;
                }
            }
            if (control.grdInstall.Records.Count > 0 &&
                (control.grdInstall.ActiveRecord != null))
            {
                // With more than one grid row selected, all four menu items are hidden and the
                // command stays disabled.
                if (control.grdInstall.SelectedItems.Records.Count > 1)
                {
                    control.mnuInstall.Visibility = Visibility.Collapsed;
                    control.mnuUnInstall.Visibility = Visibility.Collapsed;
                    control.mnuRepair.Visibility = Visibility.Collapsed;
                    control.mnuDownload.Visibility = Visibility.Collapsed;
                }
                else
                {
                    if (control.grdInstall.ActiveRecord is DataRecord)
                    {
                        DataRecord activeRecord = control.grdInstall.ActiveRecord as DataRecord;
                        if (activeRecord != null)
                        {
                            SystemProductInfo item = activeRecord.DataItem as SystemProductInfo;
                            // CurrentMode is a string that CanUnInsallCommandExecuteHandler
                            // rewrites from InstalledInSystem, so that handler's side effect feeds
                            // this check.
                            if (item != null && item.InstallReady && item.CurrentMode == "Install")
                            {
                                // DownloadStatus is stored as text and compared with the enum
                                // member's name.
                                if (item.DownloadStatus != DownloadStatus.Failed.ToString())
                                {
                                    control.mnuInstall.Visibility = Visibility.Visible;
                                    control.mnuUnInstall.Visibility = Visibility.Collapsed;
                                    control.mnuRepair.Visibility = Visibility.Collapsed;
                                    {
                                        args.CanExecute = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

        }
        #endregion

        #region CanUnInsallCommandExecuteHandler

        /// <summary>
        /// Handles both uninstall and repair. It starts disabled and follows the same split as the
        /// install handler. In the single-row path it also writes CurrentMode, InstalledStatus and
        /// InstallVersion on the active product while it is evaluating.
        /// </summary>
        private static void CanUnInsallCommandExecuteHandler(
           object sender, CanExecuteRoutedEventArgs args)
        {
            args.CanExecute = false;
            InstallUILayout control = sender as InstallUILayout;
            if (_IUClientType == "SAASClient" || _IUClientType == "OpClient")
            {
                if (!IsSDKMode)
                {
                    if (control.grdInstall.Records.Count > 0)
                    {
                        ObservableCollection<SystemProductInfo> sourceList = control.grdInstall.DataSource as ObservableCollection<SystemProductInfo>;
                        if (sourceList != null)
                        {
                            // Enabled when at least one checked product is installed.
                            if (sourceList.Any(a => a.InstalledInSystem == true && a.IsSelected == true))
                            {
                                args.CanExecute = true;
                            }
                        }
                    }
                    SystemProductInfo productinfo = null;
                    if (control.grdInstall.Records.Count > 0 &&
                   (control.grdInstall.ActiveRecord != null &&
                   (control.grdInstall.ActiveRecord is DataRecord)))
                    {
                        DataRecord activeRecord = control.grdInstall.ActiveRecord as DataRecord;
                        if (activeRecord != null)
                        {
                            productinfo = activeRecord.DataItem as SystemProductInfo;
                        }
                    }
                    // Shows the uninstall and repair items when the active product is checked and
                    // installed. This path only ever shows them; the install handler is what hides
                    // them.
                    if (productinfo != null &&
                        productinfo.IsSelected && productinfo.InstalledInSystem == true)
                    {
                        control.mnuUnInstall.Visibility = Visibility.Visible;
                        control.mnuInstall.Visibility = Visibility.Collapsed;
                        control.mnuRepair.Visibility = Visibility.Visible;
                    }
                    return;
                }
            }
            if (control.grdInstall.Records.Count > 0 &&
                (control.grdInstall.ActiveRecord != null))
            {
                if (control.grdInstall.SelectedItems.Records.Count > 1)
                {
                    // With several grid rows selected, the command stays disabled and no menu item
                    // is touched.
                    return;
                }
                else if (control.grdInstall.ActiveRecord is DataRecord)
                {
                    DataRecord activeRecord = control.grdInstall.ActiveRecord as DataRecord;
                    if (activeRecord != null)
                    {
                        SystemProductInfo item = activeRecord.DataItem as SystemProductInfo;
                        if (item != null)
                        {
                            // Every CanExecute evaluation re-derives CurrentMode and the status
                            // texts from InstalledInSystem. An uninstalled product also has its
                            // InstallVersion reset to the localized "not available" text.
                            if (item.InstalledInSystem)
                            {
                                item.CurrentMode = "Uninstall";
                                item.InstalledStatus = control.Container.Resolve<IIULocalizationService>().GetString("PFXIUM_Installed");
                            }
                            else
                            {
                                item.CurrentMode = "Install";
                                item.InstalledStatus = control.Container.Resolve<IIULocalizationService>().GetString("PFXIUM_NotInstalled");
                                item.InstallVersion = control.Container.Resolve<IIULocalizationService>().GetString("PFXIUM_NotAvailable");
                            }

                            if (item.CurrentMode == "Uninstall")
                            {
                                if (item.DownloadStatus != DownloadStatus.Failed.ToString())
                                {
                                    control.mnuUnInstall.Visibility = Visibility.Visible;
                                    control.mnuInstall.Visibility = Visibility.Collapsed;

                                    #region Repair
                                    // Repair is hidden for server-side products and shown
                                    // otherwise unless the model is in SDK view; in SDK view its
                                    // Visibility is left as it was.
                                    if (item.ProductLevel == ProductLevel.PRODUCT_TYPE_SERVERSIDE)
                                        control.mnuRepair.Visibility = Visibility.Collapsed;
                                    else if (!control.Model.IsSDKShowing)
                                        control.mnuRepair.Visibility = Visibility.Visible;
                                    #endregion
                                    args.CanExecute = true;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region CanCommandExecuteHandler

        /// <summary>
        /// The download CanExecute handler. It first enables the command if any product in the list
        /// is checked. The active-row checks after that only ever set CanExecute to true and never
        /// clear it, so a serverside row, several selected rows or a non-matching status leave the
        /// result of the first check in place.
        /// </summary>
        private static void CanCommandExecuteHandler(
           object sender, CanExecuteRoutedEventArgs args)
        {
            args.CanExecute = false;
            InstallUILayout control = sender as InstallUILayout;
            if (control.grdInstall.Records.Count > 0)
            {
                ObservableCollection<SystemProductInfo> sourceList = control.grdInstall.DataSource as ObservableCollection<SystemProductInfo>;
                if (sourceList != null)
                {
                    if (sourceList.Any(a => a.IsSelected == true))
                    {
                        args.CanExecute = true;
                    }
                }
            }
            if (control.grdInstall.Records.Count > 0 &&
                (control.grdInstall.ActiveRecord != null))
            {
                if (control.grdInstall.SelectedItems.Records.Count > 1)
                {
                    return;
                }
                else if (control.grdInstall.ActiveRecord is DataRecord)
                {
                    DataRecord activeRecord = control.grdInstall.ActiveRecord as DataRecord;
                    if (activeRecord != null)
                    {
                        SystemProductInfo item = activeRecord.DataItem as SystemProductInfo;
                        if (item != null)
                        {
                            if (item.ProductLevel == ProductLevel.PRODUCT_TYPE_SERVERSIDE)
                                control.mnuDownload.Visibility = Visibility.Collapsed;
                            else
                            {
                                // The download item counts as actionable when the product is
                                // install-ready and its DownloadStatus is one of the enum names
                                // NotDownloaded, Incomplete, InProgress or Paused, or the literal
                                // text "Upgrade complete".
                                if (item.InstallReady && (item.DownloadStatus == DownloadStatus.NotDownloaded.ToString() || item.DownloadStatus == "Upgrade complete" || item.DownloadStatus == DownloadStatus.Incomplete.ToString() || item.DownloadStatus == DownloadStatus.InProgress.ToString() || item.DownloadStatus == DownloadStatus.Paused.ToString()))
                                {
                                    if (!control.Model.IsSDKShowing)
                                        control.mnuDownload.Visibility = Visibility.Visible;

                                    // For the multi-select clients outside SDK mode, the active
                                    // product must itself be checked to enable the command here.
                                    // In SDK mode, and for other client types, a matching status
                                    // is enough.
                                    if ((_IUClientType == "SAASClient" || _IUClientType == "OpClient"))
                                    {
                                        if (!IsSDKMode)
                                        {
                                            if (item.IsSelected)
                                            {
                                                args.CanExecute = true;
                                            }
                                        }
                                        else
                                        {
                                            args.CanExecute = true;
                                        }
                                    }
                                    else
                                    {
                                        args.CanExecute = true;
                                    }
                                    return;
                                }
                                // Reached when the status does not qualify: the menu item is
                                // hidden and CanExecute keeps its earlier value.
                                control.mnuDownload.Visibility = Visibility.Collapsed;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region OnInstallCommand

        /// <summary>
        /// Does nothing when tier-3 updates are pending, because ISTier3UpdatesAvailable shows its
        /// message and returns true in that case. In the multi-select path the existing checkbox
        /// flags are left as they are. In the single-row path every flag is cleared and only the
        /// active product is set, so the flags on ProductList are the only thing that differs
        /// between the two calls to InstallProduct.
        /// </summary>
        private static void OnInstallCommand(
          object sender, ExecutedRoutedEventArgs e)
        {
            InstallUILayout control = sender as InstallUILayout;
            if (control != null && !ISTier3UpdatesAvailable(control))
            {
                if (_IUClientType == "SAASClient" || _IUClientType == "OpClient")
                {
                    if (!IsSDKMode)
                    {
                        if (control.Model.ProductList.Any(a => a.IsSelected == true && a.InstalledInSystem == false))
                        {
                            control.Model.InstallProduct();
                        }
                        // The multi-select path returns even when nothing qualifies, so it never
                        // falls back to the active row.
                        return;
                    }
                }
                if (control.grdInstall.ActiveRecord is DataRecord)
                {
                    DataRecord activeRecord = control.grdInstall.ActiveRecord as DataRecord;
                    if (activeRecord != null)
                    {
                        foreach (var product in control.Model.ProductList)
                        {
                            product.IsSelected = false;
                        }
                        SystemProductInfo item = activeRecord.DataItem as SystemProductInfo;
                        if (item != null)
                        {
                            item.IsSelected = true;
                            control.Model.InstallProduct();
                        }
                    }
                }
            }
        }
        #endregion

        #region OnDownloadCommand

        /// <summary>
        /// Follows the same tier-3 gate and selection rules as install. For the multi-select
        /// clients, SDK mode falls back to the single active row, just as every other client type
        /// does.
        /// </summary>
        private static void OnDownloadCommand(
            object sender, ExecutedRoutedEventArgs e)
        {
            InstallUILayout control = sender as InstallUILayout;
            if (control != null && !ISTier3UpdatesAvailable(control))
            {
                if (_IUClientType == "SAASClient" || _IUClientType == "OpClient")
                {
                    if (!IsSDKMode)
                    {
                        if (control.Model.ProductList.Any(a => a.IsSelected == true))
                        {
                            control.Model.StartDownload();
                        }
                    }
                    else if (control.grdInstall.ActiveRecord is DataRecord)
                    {
                        DataRecord activeRecord = control.grdInstall.ActiveRecord as DataRecord;
                        if (activeRecord != null)
                        {
                            foreach (var product in control.Model.ProductList)
                            {
                                product.IsSelected = false;
                            }
                            SystemProductInfo item = activeRecord.DataItem as SystemProductInfo;
                            if (item != null)
                            {
                                item.IsSelected = true;
                                control.Model.StartDownload();
                            }
                        }
                    }
                }
                else if (control.grdInstall.ActiveRecord is DataRecord)
                {
                    DataRecord activeRecord = control.grdInstall.ActiveRecord as DataRecord;
                    if (activeRecord != null)
                    {
                        foreach (var product in control.Model.ProductList)
                        {
                            product.IsSelected = false;
                        }
                        SystemProductInfo item = activeRecord.DataItem as SystemProductInfo;
                        if (item != null)
                        {
                            item.IsSelected = true;
                            control.Model.StartDownload();
                        }
                    }
                }
                // Runs after any path, even when no download was started. The first time through
                // it makes grid field 6 visible and sets the static flag that Loaded checks in
                // later instances.
                if (!_isfirsttimedownload)
                {
                    control.grdInstall.FieldLayouts[0].Fields[6].Visibility = System.Windows.Visibility.Visible;
                    _isfirsttimedownload = true;
                }
            }
        }
        #endregion

        #region OnUninstallCommand

        /// <summary>
        /// Has no tier-3 check. Server-installed products that IUManagerHelper says cannot be
        /// uninstalled get a Yes/No warning first. Otherwise the model is called directly, and the
        /// selection is narrowed to the active product only in SDK view or on "OpServer".
        /// </summary>
        private static void OnUninstallCommand(
           object sender, ExecutedRoutedEventArgs e)
        {
            InstallUILayout control = sender as InstallUILayout;

            if (control != null && control.grdInstall.ActiveRecord != null)
            {
                DataRecord activeRecord = control.grdInstall.ActiveRecord as DataRecord;
                if (activeRecord != null)
                {
                    SystemProductInfo item = activeRecord.DataItem as SystemProductInfo;
                    if (item != null)
                    {
                        IPFXMessageBoxResult msg = null;
                        PFXMessageBoxImage img = PFXMessageBoxImage.Question;
                        #region Serverside Uninstall Warning
                        if (item.ProductInstallType == IUProductInstallType.ServerInstallation)
                        {
                            IUManagerHelper iuManager = new IUManagerHelper();
                            List<Inline> warningmessage = new List<Inline>();

                            // The warning is built only when CanUninstallProduct returns false.
                            // When it returns true, warningmessage stays empty, msg stays null,
                            // and the plain uninstall path below runs.
                            if (!iuManager.CanUninstallProduct(item.ProductKey))
                            {
                                Inline all = new Run(control.Container.Resolve<IIULocalizationService>().GetString("PFXIUM_All"));
                                Inline proSystem = new Run(" " + control.Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_ProSystem"));
                                Inline fx = new Italic(new Run(" " + control.Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_fx")));
                                // The localized uninstall-error format gets the product Title as
                                // its argument and is prefixed with a space so it reads on from
                                // the previous run.
                                Inline commandCenter = new Run(" " + string.Format(control.Container.Resolve<IIULocalizationService>().GetString("PFXIUM_Err_Msg_UninstallServerProduct"), item.Title));
                                Inline melrilix = new Run(" " + control.Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_MELRILIX"));

                                // For the fr_CA culture the message reads "All" + MELRILIX + the
                                // error text. Every other culture gets "All" + ProSystem + italic
                                // fx + the error text.
                                if (IULocalizationService.CultureName == IUCultureName.fr_CA)
                                {
                                    warningmessage.Add(all);
                                    warningmessage.Add(melrilix);
                                    warningmessage.Add(commandCenter);
                                }
                                else
                                {
                                    warningmessage.Add(all);
                                    warningmessage.Add(proSystem);
                                    warningmessage.Add(fx);
                                    warningmessage.Add(commandCenter);
                                }

                                img = PFXMessageBoxImage.Warning;
                            }

                            if (warningmessage.Count > 0)
                            {
                                msg = PFXMessageBoxN.Show(warningmessage, IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.YesNo, img);
                            }
                        }
                        #endregion

                        #region uninstall
                        // A dialog was shown. Only Yes continues, and it marks this product
                        // selected without clearing the other products' flags before calling
                        // Uninstall.
                        if (msg != null)
                        {
                            if (msg.resultType == PFXMessageBoxResult.Yes)
                            {
                                item.IsSelected = true;
                                if (control.Model.Uninstall())
                                {
                                    item.InstalledStatus = control.Container.Resolve<IIULocalizationService>().GetString("PFXIUM_NotInstalled");
                                    item.InstalledInSystem = false;
                                    item.InstallVersion = control.Container.Resolve<IIULocalizationService>().GetString("PFXIUM_NotAvailable");
                                    item.InstalledReleaseGroup = control.Container.Resolve<IIULocalizationService>().GetString("PFXIUM_NotAvailable");
                                }
                            }
                        }
                        else
                        {
                            // Without a dialog, SDK view and "OpServer" narrow the selection to
                            // the active product. The multi-select clients pass their checkbox
                            // selection through unchanged.
                            if (control.Model.IsSDKShowing || _IUClientType == "OpServer")
                            {
                                foreach (var product in control.Model.ProductList)
                                {
                                    product.IsSelected = false;
                                }
                                item.IsSelected = true;
                            }
                            if (control.Model.Uninstall())
                            {
                                // When Uninstall succeeds, the row's status fields are updated
                                // locally only in these two modes.
                                if (control.Model.IsSDKShowing || _IUClientType == "OpServer")
                                {
                                    item.InstalledStatus = control.Container.Resolve<IIULocalizationService>().GetString("PFXIUM_NotInstalled");
                                    item.InstalledInSystem = false;
                                    item.InstallVersion = control.Container.Resolve<IIULocalizationService>().GetString("PFXIUM_NotAvailable");
                                    item.InstalledReleaseGroup = control.Container.Resolve<IIULocalizationService>().GetString("PFXIUM_NotAvailable");
                                }
                            }
                        }
                        #endregion
                    }
                }
            }
        }
        #endregion

        #region OnRepairCommand

        /// <summary>
        /// For the multi-select clients outside SDK mode, the model repairs whatever is checked.
        /// Otherwise the active product is marked selected, without clearing the other flags as
        /// install and download do, and the model repairs.
        /// </summary>
        private static void OnRepairCommand(
            object sender, ExecutedRoutedEventArgs e)
        {
            InstallUILayout control = sender as InstallUILayout;
            if (control != null)
            {
                if (_IUClientType == "SAASClient" || _IUClientType == "OpClient")
                {
                    if (!IsSDKMode)
                    {
                        control.Model.Repair();
                        return;
                    }
                }
                if (control.grdInstall.ActiveRecord != null)
                {
                    DataRecord activeRecord = control.grdInstall.ActiveRecord as DataRecord;
                    if (activeRecord != null)
                    {
                        SystemProductInfo item = activeRecord.DataItem as SystemProductInfo;
                        if (item != null)
                        {
                            item.IsSelected = true;
                            control.Model.Repair();
                        }
                    }
                }
            }
        }
        #endregion

        #region OnRefreshCommand

        /// <summary>
        /// Sets the wait cursor, refreshes the model and refreshes a second time if the grid still
        /// has no DataSource afterwards, then restores the arrow cursor. It then checks for a newer
        /// manager through UpdateIUManager and ignores its result.
        /// </summary>
        private static void OnRefreshCommand(object sender, ExecutedRoutedEventArgs e)
        {
            InstallUILayout control = sender as InstallUILayout;

            if (control != null)
            {
                control.Cursor = Cursors.Wait;
                control.Model.Refresh();
                if (control.grdInstall.DataSource == null)
                {
                    control.Model.Refresh();
                }

                control.Cursor = Cursors.Arrow;
                ///Self update
                UpdateIUManager(control);
            }

        }
        /// <summary>
        /// Gives each toolbar button a CommandName and tooltip, and each context-menu item a
        /// header, from the localization service. The install and download menu items reuse the
        /// button keys.
        /// </summary>
        private void LocaliseControls()
        {
            btnInstallProduct.CommandName = Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_InstallUIText8");
            btnInstallProduct.ToolTip = Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_InstallUIText8");

            btnDownLoad.CommandName = Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_InstallUIText10");
            btnDownLoad.ToolTip = Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_InstallUIText10");

            btnUnInstall.CommandName = Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Uninstall");
            btnUnInstall.ToolTip = Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Uninstall");

            btnRepair.CommandName = Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Repair");
            btnRepair.ToolTip = Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Repair");
            
            btnViewPAST.CommandName = Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_ViewPastDownload");
            btnViewPAST.ToolTip = Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_ViewPastDownload");

            btnRefresh.CommandName = Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Refresh");
            btnRefresh.ToolTip = Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Refresh");
            //context menu
            mnuInstall.Header = Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_InstallUIText8");
            mnuUnInstall.Header = Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Uninstall");
            mnuRepair.Header = Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Repair");
            mnuDownload.Header = Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_InstallUIText10");
        }

        #endregion

        #region UpdateIUManager

        /// <summary>
        /// Asks IUManagerUpdateHelper whether a newer manager exists. If so, it shows an OK dialog
        /// and, once confirmed, downloads the setup, writes the path to the audit log and runs it.
        /// Returns whether an update was found.
        /// </summary>
        private static bool UpdateIUManager(InstallUILayout control)
        {
            bool isNewUIManagerAvailable = false;
            bool retryRequired;

            // Repeats the check for as long as it throws RetryRequiredException, with no delay and
            // no retry limit; any other exception leaves the method.
            do
            {
                try
                {
                    isNewUIManagerAvailable = IUManagerUpdateHelper.IsNewIUManagerAvailable();
                    retryRequired = false;
                }
                catch (RetryRequiredException)
                {
                    retryRequired = true;
                }

            } while (retryRequired);

            if (isNewUIManagerAvailable == true)
            {

                // proSystem starts with a newline, so in the OpClient message the product name
                // begins on a new line.
                Inline proSystem = new Run("\n" + control.Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_ProSystem"));
                Inline fx = new Italic(new Run(" " + control.Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_fx")));
                Inline commandCenter = new Run(" " + control.Container.Resolve<IIULocalizationService>().GetString("PFXIUM_DetectedIUUpdate"));
                Inline melrilix = new Run(" " + control.Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_MELRILIX"));
                Inline melrilixIUM = new Run(" " + control.Container.Resolve<IIULocalizationService>().GetString("MELRILIX_IUM_Title"));
                List<Inline> warningmessage = new List<Inline>();
                // For the fr_CA culture the message is MELRILIX + the detected-update text.
                // "OpClient" gets ProSystem + italic fx + the text, and every other case gets the
                // IUM title + the text.
                if (IULocalizationService.CultureName == IUCultureName.fr_CA)
                {
                    warningmessage.Add(melrilix);
                    warningmessage.Add(commandCenter);
                }
                else if (_IUClientType == "OpClient")
                {
                    warningmessage.Add(proSystem);
                    warningmessage.Add(fx);
                    warningmessage.Add(commandCenter);
                }
                else
                {
                    warningmessage.Add(melrilixIUM);
                    warningmessage.Add(commandCenter);
                }

                IPFXMessageBoxResult msg = PFXMessageBoxN.Show(warningmessage, IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Question);
                if (msg.resultType == PFXMessageBoxResult.OK)
                {
                    string setupDownloadPath = IUManagerUpdateHelper.StartDownloadIUSetup();
                    LogHelper.LogHelperInstance.WriteAuditLog("UpdateUILayout", "<downloadpath>: " + setupDownloadPath);
                    IUManagerUpdateHelper.RunClientSetup(setupDownloadPath);
                }
            }

            return isNewUIManagerAvailable;
        }
        #endregion

        /// <summary>
        /// Searches only two levels below the presenter, the grandchildren in the visual tree, and
        /// returns the last CheckBox found there. It returns null when the presenter is null or no
        /// checkbox sits at that depth.
        /// </summary>
        private CheckBox GetHeaderCheckbox(LabelPresenter labelPresenter)
        {
            CheckBox checkbox = null;
            if (labelPresenter != null)
            {
                for (int cntCounter = 0; cntCounter < VisualTreeHelper.GetChildrenCount(labelPresenter); cntCounter++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(labelPresenter, cntCounter);
                    for (int i = 0; i < VisualTreeHelper.GetChildrenCount(child); i++)
                    {
                        DependencyObject visual = VisualTreeHelper.GetChild(child, i);
                        if (visual is CheckBox)
                        {
                            checkbox = visual as CheckBox;
                        }
                    }
                }
            }
            return checkbox;
        }

        /// <summary>
        /// Returns false at the first unchecked product. It returns true when every product is
        /// checked, and also when the list is empty or the DataSource is not an
        /// ObservableCollection&lt;SystemProductInfo&gt;.
        /// </summary>
        private bool CheckAllRecordsSelected()
        {
            bool AllRecordsSelected = true;
            ObservableCollection<SystemProductInfo> sourcelist = grdInstall.DataSource as ObservableCollection<SystemProductInfo>;
            if (sourcelist != null)
            {
                foreach (SystemProductInfo item in sourcelist)
                {
                    if (!item.IsSelected)
                    {
                        return false;
                    }
                }
            }
            return AllRecordsSelected;
        }


        #region Update - Tier 3 Products

        /// <summary>
        /// Check if any Tier 3 product updates are available
        /// </summary>
        /// <param name="control"></param>
        private static bool ISTier3UpdatesAvailable(InstallUILayout control)
        {
            // Compared against each update's ProductTier through a cast. Returning true makes
            // OnInstallCommand and OnDownloadCommand skip their work.
            const int TIER3 = 3;

            bool isUpdateExists = false;

            // The update list is fetched first, and UpdateService.NoConnectivity is read
            // afterwards; when that flag is true the method returns false whatever the list holds.
            ObservableCollection<UpdateProductInfo> updateList = control.Container.Resolve<UpdateService>().GetAllClientUpdateProductList();

            if (!UpdateService.NoConnectivity)
            {
                if ((updateList != null) && updateList.Count > 0)
                {
                    // One tier-3 entry is enough to show the message and report true. A null or
                    // empty list, or one with no tier-3 entries, returns false without showing
                    // anything.
                    if (updateList.Where(c => c.ProductTier == (ProductTier)TIER3).Any())
                    {
                        Inline commandCenter = new Run(control.Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_ProSystem"));
                        Inline fx = new Italic(new Run(" " + control.Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_fx")));
                        Inline commandInfo = new Run(" " + control.Container.Resolve<IIULocalizationService>().GetString("PFXIUM_UPDATE_REQUIRED_MESSAGE"));
                        Inline secondFx = new Italic(new Run(" " + control.Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_fx")));
                        Inline commandProducts = new Run(" " + control.Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Products") + ".");
                        Inline melrilix = new Run(" " + control.Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_MELRILIX"));
                        Inline melrilixIUM = new Run(control.Container.Resolve<IIULocalizationService>().GetString("MELRILIX_IUM_Title"));
                        Inline melrilixIUM2 = new Run(" " + control.Container.Resolve<IIULocalizationService>().GetString("MELRILIX_IUM_Title"));
                        List<Inline> warningmessage = new List<Inline>();
                        // For the fr_CA culture the message is MELRILIX + the update-required text
                        // + products. "OpClient" gets ProSystem + italic fx, the text, then
                        // ProSystem + italic fx + products. Every other case uses the IUM title
                        // twice around the text.
                        if (IULocalizationService.CultureName == IUCultureName.fr_CA)
                        {
                            warningmessage.Add(melrilix);
                            warningmessage.Add(commandInfo);
                            warningmessage.Add(commandProducts);
                        }
                        else if (_IUClientType == "OpClient")
                        {
                            warningmessage.Add(commandCenter);
                            warningmessage.Add(fx);
                            warningmessage.Add(commandInfo);
                            warningmessage.Add(new Run(" " + control.Container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_ProSystem")));
                            warningmessage.Add(secondFx);
                            warningmessage.Add(commandProducts);
                        }
                        else
                        {
                            warningmessage.Add(melrilixIUM);
                            warningmessage.Add(commandInfo);
                            warningmessage.Add(melrilixIUM2);
                            warningmessage.Add(commandProducts);
                        }

                        // The dialog only offers OK, and its result is ignored; the caller is
                        // blocked whatever the user clicks.
                        PFXMessageBoxN.Show(warningmessage, IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Question);
                        isUpdateExists = true;
                    }
                }
            }
            return isUpdateExists;
        }
        #endregion
    }
}
