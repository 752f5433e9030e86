/*
 * Backs the configuration window: a tree of nodes (credentials plus one per Office application)
 * selects which settings panels appear in grdLogin. On first visit to a node its configurators are
 * created, loaded and cached in _configurationList; later visits reuse the same instances, so
 * edits survive switching between nodes. Application configurators come from add-in assemblies
 * listed in AddinServices.AddinConfig, filtered by the running Office major version. OK validates
 * and then saves every cached configurator, so only nodes that were visited are saved. Loaded must
 * run before any selection handling, because it creates the cache and then selects the credentials
 * node.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Melrilix.Pfx.OfficeAddin.Common;
using Melrilix.Pfx.OfficeAddin.Core.Library;
using Melrilix.Pfx.OfficeAddin.Core.Library.Authentication;
using Melrilix.Pfx.OfficeAddin.Core.Library.Config;
using MELRILIX.CommonUIFramework.Controls;

namespace Melrilix.Pfx.OfficeAddin.ConfigurationHelp
{
    /// <summary>
    /// Interaction logic for ConfigurationLayout.xaml
    /// </summary>
    public partial class ConfigurationLayout : Window
    {
        /// <summary>
        /// Cache of every configurator created so far, shared by the selection handler,
        /// GetConfigList and btnOk_Click; it is null until Loaded runs.
        /// </summary>
        private List<AddInConfiguration> _configurationList;
        /// <summary>
        /// Major version of the host process, compared with each configurator type's
        /// SupportedOfficeVersionsAttribute.
        /// </summary>
        private Types.OfficeVersion _appVersion;

        public ConfigurationLayout()
        {
            InitializeComponent();
            Loaded += ConfigurationLayout_Loaded;
            // Subscribed here, but the handler only does work once Loaded has created
            // _configurationList and selected the first node.
            LNTreeView.SelectedItemChanged += LNTreeView_SelectedItemChanged;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
        void LNTreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // A null NewValue means nothing is selected, so the current panels stay.
                if (e.NewValue == null)
                    return;

                // The tree item's Name doubles as the key matched in the switch below and stored
                // in AddInConfiguration.Key.
                string key = (e.NewValue as PFXTreeViewItem).Name;

                // Clear the previous Userinterfaces 
                foreach (var item in grdLogin.Children)
                {
                    // Cached UIs are detached from their old expanders before the grid is cleared;
                    // a WPF element can have only one logical parent, so reusing it in a new
                    // expander would fail otherwise.
                    if (item is PFXExpander)
                    {
                        (item as PFXExpander).Content = null;
                    }
                }
                grdLogin.Children.Clear();

                // Holds only what this node shows; the cache in _configurationList keeps
                // everything that was built.
                var configurationList = new List<AddInConfiguration>();

                switch (key)
                {
                    case "tvConfiguration":
                        {
                            UserControl credentials = null;
                            // SingleOrDefault finds the credentials entry, which is created once
                            // and reused.
                            var config = _configurationList.SingleOrDefault(a => a.Key == "tvConfiguration");
                            if (config == null)
                            {
                                credentials = new Credentials();
                                // Credentials is the only configurator added with a null
                                // ApplicationType, which keeps it out of GetConfigList's
                                // per-application lookup.
                                config = new AddInConfiguration { Key = "tvConfiguration", Configuration = credentials as IAddInConfigurator, ApplicationType = null };
                                config.Configuration.Load();
                                _configurationList.Add(config);
                            }
                            configurationList.Add(config);
                            break;
                        }
                    case "tvExcel":
                        {
                            configurationList.AddRange(GetConfigList(Types.AppType.Excel));
                            break;
                        }
                    case "tvOutlook":
                        {
                            configurationList.AddRange(GetConfigList(Types.AppType.Outlook));
                            break;
                        }
                    case "tvPowerPoint":
                        {
                            configurationList.AddRange(GetConfigList(Types.AppType.PowerPoint));
                            break;
                        }
                    case "tvWord":
                        {
                            configurationList.AddRange(GetConfigList(Types.AppType.Word));
                            break;
                        }
                }
               

                // Entries with the credentials key are shown bare and pinned top-left; every other
                // entry is wrapped in an expanded expander that stretches to fill the grid.
                foreach (var item in configurationList)
                {
                    if (item.Key != "tvConfiguration")
                    {
                        var expander = new PFXExpander
                                           {
                                               Header = item.Configuration.GetHeaderText(),
                                               Content = item.Configuration.GetUI(),
                                               Style = Resources["PfxProgressiveDisclosure"] as Style,
                                               IsExpanded = true
                                           };

                        grdLogin.HorizontalAlignment = HorizontalAlignment.Stretch;
                        grdLogin.VerticalAlignment = VerticalAlignment.Stretch;
                        grdLogin.Children.Add(expander);
                    }
                    else
                    {
                        grdLogin.HorizontalAlignment = HorizontalAlignment.Left;
                        grdLogin.VerticalAlignment = VerticalAlignment.Top;
                        grdLogin.Children.Add(item.Configuration.GetUI());
                    }
                }
            }
            catch (Exception ex)
            {
                Main.FrameworkUiService.Handle(ex);
            }
        }


        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void ConfigurationLayout_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Reads the host executable's product version, for example the running Office
                // application, and reduces it to a major version with GetMarjorVersion.
                _appVersion = Process.GetCurrentProcess().MainModule.FileVersionInfo.ProductVersion.GetMarjorVersion();
                _configurationList = new List<AddInConfiguration>();
                // Selecting the node raises SelectedItemChanged, so the cache must exist before
                // this line.
                tvConfiguration.IsSelected = true;
                Title = Document.Ui.Resources.Branding.Config_WindowTitle;
            }
            catch (Exception exception)
            {
                Main.FrameworkUiService.Handle(exception);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var validated = true;
                // Every cached configurator is validated with no early exit, so each one gets the
                // chance to flag its own errors.
                foreach (var config in _configurationList)
                {
                    if (!config.Configuration.Validate()) validated = false;
                }
                if (validated)
                {

                    // Saving starts only when all entries passed validation; a single failed Save
                    // still leaves the rest to run and turns the result into failure.
                    foreach (var config in _configurationList)
                    {
                        if (!config.Configuration.Save()) validated = false;
                    }
                }
                if (validated)
                {
                    // Success clears any earlier inline error on the credentials node and closes
                    // the dialog with a true result.
                    tvConfiguration.ShowInplaceError = false;
                    tvConfiguration.InplaceErrorMessage = String.Empty;
                    Main.FrameworkUiService.DisplayInformationMessage(Document.Ui.Resources.OfficeAddin.Config_MessageTitle, Document.Ui.Resources.OfficeAddin.Config_Msg_SaveSuccess);
                    DialogResult = true;
                }
                else
                {

                    // On failure the credentials node shows an inline error and is selected again,
                    // and the dialog stays open.
                    tvConfiguration.ShowInplaceError = true;
                    tvConfiguration.InplaceErrorMessage = Document.Ui.Resources.OfficeAddin.Common_TreeView_InPlaceError;
                    tvConfiguration.IsSelected = true;


                    PFXMessageBox.Show(PFXMessageBoxType.Error, Document.Ui.Resources.OfficeAddin.Config_MessageTitle, Document.Ui.Resources.OfficeAddin.Config_Msg_SaveFailed_MainMessage, Document.Ui.Resources.OfficeAddin.Config_Msg_SaveFailed_SecondMessage, PFXMessageBoxImage.Error);
                }
            }
            catch (Exception exception)
            {
                Main.FrameworkUiService.Handle(exception);
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the modal window; nothing is saved and cached edits are
            // dropped with the window.
            DialogResult = false;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private List<AddInConfiguration> GetConfigList(Types.AppType appType)
        {

            // Any cached entry for this application type means the node was built before, so those
            // instances are returned and loading is skipped.
            var config = _configurationList.Where(e => e.ApplicationType == appType);
            if (config != null && config.Count() > 0)
            {
                return config.ToList();
            }


            // When no configurator is found, nothing is cached, so the next visit to this node
            // tries loading again.
            var configurations = new List<AddInConfiguration>();
            foreach (AddinItem item in AddinServices.AddinConfig.GetAddins(appType))
            {
                try
                {
                    // Assemblies are loaded by simple name, the configured file name without its
                    // extension, so they resolve through the normal probing rules.
                    var assembly = Assembly.Load(Path.GetFileNameWithoutExtension(item.Assembly));

                    var customAttrs = assembly.GetCustomAttributes(typeof(PfxAddinConfigurationAttribute), false);
                    // A failure inside this block skips the remaining attributes of this assembly
                    // only; the outer catch covers a load failure, and both just log and move to
                    // the next add-in.
                    try
                    {
                        foreach (object attribute in customAttrs)
                        {
                            // Each PfxAddinConfigurationAttribute names a type; several attributes
                            // on one assembly can give several configurators under the same item
                            // key.
                            var type = ((PfxAddinConfigurationAttribute)attribute).AddinImplementationType;

                            //check if type impelements IAddInConfigurator
                            if (typeof (IAddInConfigurator).IsAssignableFrom(type))
                            {
                                //check if the be version is supported
                                var supportedVersions = type.GetCustomAttributes(typeof (SupportedOfficeVersionsAttribute), false);
                                // Unlike LoadAddins, the version check reads
                                // SupportedOfficeVersionsAttribute from the configurator type, not
                                // from the assembly.
                                if (
                                    supportedVersions.Cast<SupportedOfficeVersionsAttribute>().Any(
                                        c => c.Version == _appVersion))
                                {
                                    var addInConfigurator = (IAddInConfigurator) Activator.CreateInstance(type);
                                    // Load runs before caching so the UI shows stored values when
                                    // first displayed.
                                    addInConfigurator.Load();

                                    configurations.Add(new AddInConfiguration()
                                                                {
                                                                    Key = item.Key,
                                                                    Configuration = addInConfigurator,
                                                                    ApplicationType = appType
                                                                });
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(ex);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Write(ex);
                }
            }
            // Newly built entries join the cache, which is what makes the early return above hit
            // on later visits and what btnOk_Click saves.
            _configurationList.AddRange(configurations);
            return configurations;
        }
    }
}
