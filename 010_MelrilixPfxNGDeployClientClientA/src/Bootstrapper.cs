/*
 * Configures the Unity-based Prism startup for the client agent: it fills the container with
 * service and view-model registrations, then builds and shows the shell. The container is
 * configured first, so that resolving Shell can inject the registered services. Module definitions
 * come from the application configuration file rather than from code.
 */
using Melrilix.Pfx.NgDeploy.Client.CommonServices;
using Melrilix.Pfx.NGDeploy.Client.ClientAgent.Services;
using Melrilix.Pfx.NgDeploy.Client.OPServerCommon;
using Melrilix.Pfx.NgDeploy.Client.Upgrade;
using Infrastructure;
using Infrastructure.Interfaces;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.UnityExtensions;
using Microsoft.Practices.Unity;
using System.Windows;
using System.Threading;
namespace Melrilix.Pfx.NGDeploy.Client.ClientAgent
{
    public class Bootstrapper : UnityBootstrapper
    {
        /// <summary>
        /// Shows the shell before handing it to the bootstrapper, which then keeps it as the
        /// application's shell object.
        /// </summary>
        protected override DependencyObject CreateShell()
        {
            var shell = Container.Resolve<Shell>();
            shell.ShowView();
            return shell;
        }

        protected override void ConfigureContainer()
        {
            // The base registrations (region manager, event aggregator and the like) must be in
            // place before these registrations, which rely on them.
            base.ConfigureContainer();
            // Makes resource lookups on the startup thread use the same culture as number and date
            // formatting; other threads are not affected.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            Container.RegisterType<IForceUpgrade, ForceUpgradeManager>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IUpgradeService, UpgradeManager>();
            Container.RegisterType<IOPUpdateService, UpgradeManager>();
            Container.RegisterType<IViewPastDownloadsService, ViewPastDownloadsService>(new ContainerControlledLifetimeManager());
            // One InstallProductService for both names: the shell reads InstallDataInfo from the class after refreshing through the interface.
            Container.RegisterType<InstallProductService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IInstallProductService, InstallProductService>();
            Container.RegisterType<Infrastructure.Interfaces.ISyncService, SyncManager>();
            Container.RegisterType<IShell, Shell>();
            // One UpdateService for both names: the shell reads UpdateData from the class after refreshing through the interface.
            Container.RegisterType<UpdateService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IUpdateService, UpdateService>();
            Container.RegisterType<IReConfigureService, ReConfigureService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<ITreeViewItemRegistry, TreeViewRegistry>();
            Container.RegisterType<IApplicationCommands, ApplicationCommands>();
            // A single ShellViewModel is needed so that items added by TreeViewRegistry appear in
            // the same MenuItems collection the shell shows.
            Container.RegisterType<ViewModels.ShellViewModel, ViewModels.ShellViewModel>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IIULocalizationService, IULocalizationService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IGFXService,GFXService>(new ContainerControlledLifetimeManager()); 
            

        }

        /// <summary>
        /// ConfigurationModuleCatalog reads the module list from the app's configuration file.
        /// </summary>
        protected override IModuleCatalog CreateModuleCatalog()
        {
            return new ConfigurationModuleCatalog();
        }
    }
}
