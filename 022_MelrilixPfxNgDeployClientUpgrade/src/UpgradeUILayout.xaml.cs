/*
 * Builds the localized text of a WPF upgrade screen and starts the upgrade once the screen has
 * loaded. The constructor that takes a Unity container stores it, calls SetUIText, and then
 * subscribes to Loaded, in that order. SetUIText resolves the localization service from that
 * container for every string and assembles each label from formatted inline runs. It also
 * configures the upgrade data grid. The Loaded handler queues StartUpgrade on the presentation
 * model, which is read from DataContext through the Model property, so DataContext must hold that
 * model before loading finishes.
 */
#pragma warning disable 1591
#pragma warning disable CA1031, CA2214, CA2000, CA1416, CA1860, CA1513, CA1825, CA1820, CA1502, CA2213

#region Using Directives
using MELRILIX.CommonUIFramework.Controls;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Helpers;
using Infrastructure.Interfaces;
using Microsoft.Practices.Unity;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Documents;
#endregion

namespace Melrilix.Pfx.NgDeploy.Client.Upgrade
{
    /// <summary>
    /// Interaction logic for UpgradeUILayout.xaml
    /// </summary>
    public partial class UpgradeUILayout : System.Windows.Controls.UserControl,IUpgradeUILayout
    {
        /// <summary>
        /// Read by every string lookup in SetUIText, so it must be non-null before that method
        /// runs. Set either by the container constructor or through the Container property.
        /// </summary>
        IUnityContainer _container;

        #region Constructor
        /// <summary>
        /// Default constructor.
        /// </summary>
        public UpgradeUILayout()
        {
            // Only builds the XAML tree. No localized text is added and Loaded is not subscribed,
            // so the upgrade is never started through this constructor.
            InitializeComponent();
        }

        /// <summary>
        /// To call when constructing UpgradeUILayout view with object of type IUnityContainer.
        /// </summary>
        /// <param name="container">IUnityContainer</param>
        public UpgradeUILayout(IUnityContainer container) 
        {
            InitializeComponent();
            // Must be assigned before SetUIText, because every GetString call resolves the service
            // through this field. Swapping the two lines would throw a NullReferenceException.
            _container = container;
            SetUIText();
            // The handler runs on every Loaded event the control receives, so StartUpgrade is
            // queued each time Loaded is raised.
            Loaded += UpgradeUILayout_Loaded;
        }

        private void UpgradeUILayout_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Queues the work at Loaded priority instead of running it inside the event handler,
            // so the start happens after the current loading pass finishes. The callback returns
            // null only because DispatcherOperationCallback requires an object result.
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, new System.Windows.Threading.DispatcherOperationCallback(delegate
            {
                // Model is the DataContext cast to the presentation model interface. If
                // DataContext is unset or of another type at this point, Model is null and this
                // call throws inside the dispatcher operation.
                Model.StartUpgrade();
                return null;
            }), null);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// To get or set IUpgradePresentationModel type of Model
        /// </summary>
        public Melrilix.Pfx.NgDeploy.Client.Upgrade.IUpgradePresentationModel Model
        {
            // The as cast yields null rather than throwing when DataContext is missing or of a
            // different type. The setter writes DataContext, so XAML bindings see the same object.
            get { return DataContext as Melrilix.Pfx.NgDeploy.Client.Upgrade.IUpgradePresentationModel; }
            set { DataContext = value; }
        }
        /// <summary>
        /// Replacing the container after construction does not rebuild the text, because SetUIText
        /// has already run with the constructor's container.
        /// </summary>
        public IUnityContainer Container { get { return _container; } set { _container = value; } }
        #endregion
        /// <summary>
        /// Set The UI Text at Run time.
        /// The Unitycontainer Object is passed through the Constructor
        /// so the localization service can be resolved here.
        /// To Add New Control For Upgrade
        /// change Localization document change Upgradeuilayout.xaml.cs
        /// and Upgradeuilayout.xaml set name to control than it set Text here
        /// </summary>
        private void SetUIText()
        {
            // The four header labels are cleared as a group. If any one of them already has
            // inlines, for example UpgradeFailureLabel alone, all four are emptied, so the runs
            // added below never append to earlier content.
            bool _doClear = false;
            if (UpgradeStartingLabel.Inlines.Count > 0) _doClear = true;
            if (WSMUpgradeInProgressLabel.Inlines.Count > 0) _doClear = true;
            if (UpgradeSuccessLabel.Inlines.Count > 0) _doClear = true;
            if (UpgradeFailureLabel.Inlines.Count > 0) _doClear = true;
            if (_doClear)
            {
                UpgradeStartingLabel.Inlines.Clear();
                WSMUpgradeInProgressLabel.Inlines.Clear();
                UpgradeSuccessLabel.Inlines.Clear();
                UpgradeFailureLabel.Inlines.Clear();
            }

            // Each label is a sequence of separate Runs rather than one joined string, so
            // individual parts can be wrapped in Italic or Bold. Every run after the first starts
            // with a space because adjacent runs are rendered with no gap.
            UpgradeStartingLabel.Inlines.Add(new Run(_container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_UpgradeStatus")));
            // The culture is read from CommonServices, while the strings come from the container's
            // service. For Canada the product name is a single run; for other cultures it is two
            // runs, the second in italics.
            if (CommonServices.IULocalizationService.CultureName == IUCultureName.Canada)
            {
                UpgradeStartingLabel.Inlines.Add(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_MELRILIX")));
            }
            else
            {
                UpgradeStartingLabel.Inlines.Add(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_ProSystem")));
                UpgradeStartingLabel.Inlines.Add(new Italic(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_fx"))));
            }
            // Outside Canada the header ends up as: status text, space, product name, italic space
            // plus suffix, space, header text.
            UpgradeStartingLabel.Inlines.Add(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("IU_UI_Upgrade_DB_Upgrade_Header1")));

            WSMUpgradeInProgressLabel.Inlines.Add(new Run(_container.Resolve<IIULocalizationService>().GetString("IU_UI_CompletingUpgrade")));

            UpgradeSuccessLabel.Inlines.Add(new Run(_container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_UpgradeSummary")));

            if (CommonServices.IULocalizationService.CultureName == IUCultureName.Canada)
            {
                // This is the first run of the failure label, so it has no leading space, unlike
                // the product name in the starting label.
                UpgradeFailureLabel.Inlines.Add(new Run(_container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_MELRILIX")));
            }
            else
            {
                UpgradeFailureLabel.Inlines.Add(new Run(_container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_ProSystem")));
                UpgradeFailureLabel.Inlines.Add(new Italic(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_fx"))));
            }
            UpgradeFailureLabel.Inlines.Add(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_UpgradeDetails")));

            // Each description label checks and clears itself individually, unlike the grouped
            // check for the header labels.
            if (UpgradeStartingDescLabel.Inlines.Count > 0) UpgradeStartingDescLabel.Inlines.Clear();
            UpgradeStartingDescLabel.Inlines.Add(new Run(_container.Resolve<IIULocalizationService>().GetString("PFXIUM_UPGRADE_Progress")));
            if (CommonServices.IULocalizationService.CultureName == IUCultureName.Canada)
            {
                UpgradeStartingDescLabel.Inlines.Add(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_MELRILIX")));
            }
            else
            {
                UpgradeStartingDescLabel.Inlines.Add(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_ProSystem")));
                UpgradeStartingDescLabel.Inlines.Add(new Italic(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_fx"))));
            }
            UpgradeStartingDescLabel.Inlines.Add(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("IU_UI_Upgrade_DB_Upgrade_Onscreen2")));

            if (UpgradeSuccessDescLabel.Inlines.Count > 0) UpgradeSuccessDescLabel.Inlines.Clear();
            // The success text names the product twice around a bold Finish word. The order is:
            // intro, name, second part, bold Finish, third part, name again, closing text.
            UpgradeSuccessDescLabel.Inlines.Add(new Run(_container.Resolve<IIULocalizationService>().GetString("PFXIUM_UPGRADE_INSTALLMAIN1")));
            if (CommonServices.IULocalizationService.CultureName == IUCultureName.Canada)
            {
                UpgradeSuccessDescLabel.Inlines.Add(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_MELRILIX")));
                UpgradeSuccessDescLabel.Inlines.Add(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIUM_UPGRADE_INSTALLMAIN2")));
                UpgradeSuccessDescLabel.Inlines.Add(new Bold(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Finish"))));
                UpgradeSuccessDescLabel.Inlines.Add(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIUM_UPGRADE_INSTALLMAIN3")));
                UpgradeSuccessDescLabel.Inlines.Add(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_MELRILIX")));
            }
            else
            {
                UpgradeSuccessDescLabel.Inlines.Add(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_ProSystem")));
                UpgradeSuccessDescLabel.Inlines.Add(new Italic(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_fx"))));
                UpgradeSuccessDescLabel.Inlines.Add(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIUM_UPGRADE_INSTALLMAIN2")));
                UpgradeSuccessDescLabel.Inlines.Add(new Bold(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Finish"))));
                UpgradeSuccessDescLabel.Inlines.Add(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIUM_UPGRADE_INSTALLMAIN3")));
                UpgradeSuccessDescLabel.Inlines.Add(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_ProSystem")));
                UpgradeSuccessDescLabel.Inlines.Add(new Italic(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_fx"))));
            }
            UpgradeSuccessDescLabel.Inlines.Add(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_InstallUIText3")));

            if (UpgradeFailureDescLabel.Inlines.Count > 0) UpgradeFailureDescLabel.Inlines.Clear();
            if (CommonServices.IULocalizationService.CultureName == IUCultureName.Canada)
            {
                // The failure description opens with the product name, without a leading space,
                // then mirrors the success pattern with its own text keys and a bold Finish word.
                UpgradeFailureDescLabel.Inlines.Add(new Run(_container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_MELRILIX")));
                UpgradeFailureDescLabel.Inlines.Add(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_UpgradeFailure_Text1")));
                UpgradeFailureDescLabel.Inlines.Add(new Bold(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Finish"))));
                UpgradeFailureDescLabel.Inlines.Add(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_UpgradeFailure_Text2")));
                UpgradeFailureDescLabel.Inlines.Add(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_MELRILIX")));
            }
            else
            {
                UpgradeFailureDescLabel.Inlines.Add(new Run(_container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_ProSystem")));
                UpgradeFailureDescLabel.Inlines.Add(new Italic(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_fx"))));
                UpgradeFailureDescLabel.Inlines.Add(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_UpgradeFailure_Text1")));
                UpgradeFailureDescLabel.Inlines.Add(new Bold(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Finish"))));
                UpgradeFailureDescLabel.Inlines.Add(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_UpgradeFailure_Text2")));
                UpgradeFailureDescLabel.Inlines.Add(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_ProSystem")));
                UpgradeFailureDescLabel.Inlines.Add(new Italic(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_fx"))));
            }
            UpgradeFailureDescLabel.Inlines.Add(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_UpgradeFailure_Text3")));

            if (CompletingUpgradeDescTextBlock.Inlines.Count > 0) CompletingUpgradeDescTextBlock.Inlines.Clear();
            // This label has no culture-dependent part, so a single run is enough.
            CompletingUpgradeDescTextBlock.Inlines.Add(new Run(_container.Resolve<IIULocalizationService>().GetString("IU_UI_CompletingUpgradeDesc")));
            //-for Fully Hide Group By Area
            if (upgradeDataGrid != null)
            {
                // Each check guards the next step: the layouts exist, the list is non-empty, a
                // layout keyed Master exists, and its Fields are set. Fields[0] and Fields[1] are
                // indexed without a count check, so the Master layout must define at least two
                // fields.
                if (upgradeDataGrid.FieldLayouts != null && upgradeDataGrid.FieldLayouts.Count > 0 && upgradeDataGrid.FieldLayouts["Master"] != null && upgradeDataGrid.FieldLayouts["Master"].Fields != null)
                {
                    upgradeDataGrid.FieldLayouts["Master"].Fields[0].Label = _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_InstallNonSDKField1");
                    upgradeDataGrid.FieldLayouts["Master"].Fields[1].Label = _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_SvcMon_GridTitle3");
                }
                // These settings are applied whenever the grid exists, even if the Master labels
                // above were skipped. Clicking a cell selects that single cell, and grouping is
                // switched off for every field.
                upgradeDataGrid.FieldSettings.CellClickAction = CellClickAction.SelectCell;
                upgradeDataGrid.FieldSettings.AllowGroupBy = false;
                upgradeDataGrid.GroupByAreaMode = GroupByAreaMode.MultipleFieldLayoutsCompact;
                // Grouping is already disabled above; collapsing the area also removes the empty
                // group-by strip from the layout, so it takes up no space.
                upgradeDataGrid.GroupByArea.Visibility = System.Windows.Visibility.Collapsed;
                // Limits field drag-rearranging to one row of fields in the layout.
                upgradeDataGrid.FieldLayoutSettings.FieldMovingMaxRows = 1;
            }
        }
    }
}
#pragma warning restore CA1031, CA2214, CA2000, CA1416, CA1860, CA1513, CA1825, CA1820, CA1502, CA2213
#pragma warning restore 1591
