using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using Infrastructure.Interfaces;
using MELRILIX.CommonUIFramework.Controls;
using Melrilix.PFX.NGDeploy.Client.InstallUILayout.Views;
using Melrilix.PFX.NGDeploy.Client.UpdateUILayout.Views;
using Melrilix.Pfx.NGDeploy.Client.ClientAgent;
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Melrilix.Pfx.NGDeploy.Client.Preferences.Views;
using Melrilix.Pfx.NGDeploy.Client.Update.Views;
using Melrilix.Pfx.NgDeploy.Client.CommonServices;
using Melrilix.Pfx.NgDeploy.Client.Upgrade;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Xunit;

/// <summary>
/// The agent's start as far as Mono loads it: 010's bootstrapper (over the Prism stand-in's Run) builds the
/// container, its module catalog and the shell, then initialises the modules that 010's App.config (the
/// tests' configuration) lists. WPF is the shims' (WpfTypes.cs): the shell is made but not shown, the main
/// region is the tests', and a tree item is opened through the shell's selection handler, as WPF's tree calls it.
/// </summary>
public class AgentStartTests
{
    private static readonly AgentStart Agent = Start();

    private static AgentStart Start()
    {
        var agent = new AgentStart();
        agent.Run();
        return agent;
    }

    [Fact]
    public void TheCatalogReadsAppConfigsModulesWhichFillTheShellsTreeInTheOrderItReadsAndOpenTheirViewsInTheMainRegion()
    {
        // The catalog that the bootstrapper makes holds App.config's four modules, each in its view assembly
        // beside the agent, in the order of the section.
        List<Type> modules = Agent.Catalog.ModuleTypeNames.Select(listed => Type.GetType(listed, true)).ToList();
        Assert.Equal(new[] { "InstallModule", "UpdateModule", "UpdateUILayoutModule", "PreferencesModule" }, modules.Select(module => module.Name));
        Assert.All(modules, module => Assert.NotNull(module.GetInterface(typeof(IModule).FullName)));

        Shell shell = Agent.Shell;
        List<PFXTreeViewItem> tree = shell.trvLeftNav.Items.Cast<PFXTreeViewItem>().ToList();
        Assert.Equal(new object[] { "Install", "Updates", "Preferences" }, tree.Select(item => item.Header));

        // The shell picks its first tab by position, as its load does (without the IU manager check).
        typeof(Shell).GetField("_checkIumanagerrequired", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
        UpdateService.IsUpdatesAreInProgress = false;
        SelectTab("SelectInstallTab");
        Assert.True(tree[0].IsSelected);
        Open(tree[0], null);
        Assert.IsType<InstallUILayoutPresentationModel>(Assert.IsType<InstallUILayout>(Agent.Main.ActiveView).Model);

        SelectTab("SelectUpdateorSyncTab");
        Assert.True(tree[1].IsSelected);
        Open(tree[1], tree[0]);
        var updates = Assert.IsType<UpdateUILayout>(Agent.Main.ActiveView);
        Assert.Same(Agent.Updates.List, Assert.IsType<UpdatePresentationModel>(updates.DataContext).UpdateProductList);

        Open(tree[2], tree[1]);
        Assert.IsType<PreferencesPresentationModel>(Assert.IsType<PreferencesLayout>(Agent.Main.ActiveView).Model);
        Assert.Equal(3, Agent.Main.Views.Count);
    }

    [Fact]
    public void TheUpdateListTheWizardsAndTheShellResolveAndTheServersUpdateWizardAreRegistered()
    {
        IUpdateUILayoutPresentationModel list = Agent.Container.Resolve<IUpdateUILayoutPresentationModel>();
        Assert.Same(list, Assert.IsType<UpdateUILayout>(list.View).Model);
        Assert.NotNull(Agent.Container.Resolve<IUpdateUILayout>().UpdateDatagrid);
        Assert.IsType<UpgradeManager>(Agent.Container.Resolve<IOPUpdateService>());
    }

    [Fact]
    public void TheShellReadsTheInstallProductServiceThatItRefreshesThroughTheInterface()
    {
        Assert.Same(Agent.Container.Resolve<IInstallProductService>(), Agent.Container.Resolve<InstallProductService>());
    }

    private static void SelectTab(string method)
    {
        typeof(Shell).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Agent.Shell, null);
    }

    private static void Open(PFXTreeViewItem item, PFXTreeViewItem previous)
    {
        var selection = new RoutedPropertyChangedEventArgs<object> { NewValue = item, OldValue = previous };
        typeof(Shell).GetMethod("trvLeftNav_SelectedItemChanged", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Agent.Shell, new object[] { Agent.Shell.trvLeftNav, selection });
    }

    /// <summary>010's bootstrapper, with what is not here replaced: the window is made but not shown, the
    /// main region is the tests' and the product's update service answers from a list. Its catalog's modules
    /// are compiled here from their sources, so each is found by its type name.</summary>
    private sealed class AgentStart : Bootstrapper
    {
        public readonly MainRegion Main = new MainRegion();
        public readonly UpdateLists Updates = new UpdateLists();

        public IModuleCatalog Catalog;

        public new Shell Shell { get { return (Shell)base.Shell; } }

        protected override IModuleCatalog CreateModuleCatalog()
        {
            Catalog = base.CreateModuleCatalog();
            return new CompiledModules { Catalog = Catalog };
        }

        protected override void ConfigureContainer()
        {
            base.ConfigureContainer();
            Container.RegisterInstance<IRegionManager>(Main);
            Container.RegisterInstance<IUpdateService>(Updates);
        }

        protected override DependencyObject CreateShell()
        {
            return Container.Resolve<Shell>();
        }
    }

    private sealed class CompiledModules : IModuleCatalog
    {
        public IModuleCatalog Catalog;

        public IEnumerable<string> ModuleTypeNames { get { return Catalog.ModuleTypeNames.Select(name => name.Split(',')[0]); } }
    }

    private sealed class MainRegion : IRegionManager, IRegionCollection, IRegion
    {
        public IRegionCollection Regions { get { return this; } }
        public IRegion this[string regionName] { get { Assert.Equal("MainRegion", regionName); return this; } }
        public string Name { get { return "MainRegion"; } }
        public IList<object> Views { get; } = new List<object>();
        public object ActiveView { get; private set; }
        public void Add(object view) { Views.Add(view); }
        public void Activate(object view) { Assert.Contains(view, Views); ActiveView = view; }
    }

    private sealed class UpdateLists : IUpdateService
    {
        public ObservableCollection<UpdateProductInfo> List = new ObservableCollection<UpdateProductInfo> { new UpdateProductInfo { ShortName = "Tax" } };
        public ObservableCollection<UpdateProductInfo> GetAllClientUpdateProductList() { return List; }
        public bool ISDSPProductUpdateAvailable() { return false; }
        public ObservableCollection<UpdateProductInfo> UpdateData { get; set; }
        public bool UpdatesAreRunning { get; set; }
        public bool DownloadInProgress { get; set; }
        public bool ISDSPUpdateISRunning { get; set; }
        public ObservableCollection<UpdateProductInfo> GetAllUpdateProductList() { throw new NotSupportedException(); }
        public void StartUpdate() { throw new NotSupportedException(); }
        public bool CancelUpdate() { throw new NotSupportedException(); }
        public bool RefreshAllProductList() { throw new NotSupportedException(); }
        public bool RefreshClientProductList() { throw new NotSupportedException(); }
        public void LauchDCSBackgroungWorker() { throw new NotSupportedException(); }
        public void LauchDashbaorad() { throw new NotSupportedException(); }
        public void DSPUpdate() { throw new NotSupportedException(); }
        public void StartUpgrade() { throw new NotSupportedException(); }
    }
}
