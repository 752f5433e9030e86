// Stand-in for Prism 4's Unity bootstrapper and module catalog (Microsoft.Practices.Prism.UnityExtensions,
// .Modularity): Run makes the container (the served Unity), registers the region manager and the event
// aggregator as single instances, lets the program register its services, creates the shell, then
// initialises each module of the catalog, by type name, in the catalog's order.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Windows;
using System.Xml;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Lifetime;

namespace Microsoft.Practices.Prism.Modularity
{
    public interface IModule
    {
        void Initialize();
    }

    public interface IModuleCatalog
    {
        IEnumerable<string> ModuleTypeNames { get; }
    }

    public class ModuleCatalog : IModuleCatalog
    {
        protected readonly List<string> TypeNames = new List<string>();

        public IEnumerable<string> ModuleTypeNames { get { return TypeNames; } }
    }

    // Reads the <modules> section (<module moduleType="…"/>) of the program's configuration, where there is one.
    public class ConfigurationModuleCatalog : ModuleCatalog
    {
        public ConfigurationModuleCatalog()
        {
            var listed = ConfigurationManager.GetSection("modules") as List<string>;
            if (listed != null) TypeNames.AddRange(listed);
        }
    }

    // The handler that the configuration names for the <modules> section: the module types it lists, in order.
    public class ModulesConfigurationSection : IConfigurationSectionHandler
    {
        public object Create(object parent, object configContext, XmlNode section)
        {
            var names = new List<string>();
            foreach (XmlNode node in section.SelectNodes("module"))
                names.Add(node.Attributes["moduleType"].Value);
            return names;
        }
    }
}

namespace Microsoft.Practices.Prism.UnityExtensions
{
    using Microsoft.Practices.Prism.Modularity;

    public abstract class UnityBootstrapper
    {
        public IUnityContainer Container { get; protected set; }

        protected IModuleCatalog ModuleCatalog { get; set; }

        protected DependencyObject Shell { get; set; }

        public void Run()
        {
            ModuleCatalog = CreateModuleCatalog();
            Container = new UnityContainer();
            ConfigureContainer();
            Shell = CreateShell();
            foreach (var typeName in ModuleCatalog.ModuleTypeNames)
                ((IModule)Container.Resolve(Type.GetType(typeName, true))).Initialize();
        }

        protected virtual IModuleCatalog CreateModuleCatalog()
        {
            return new ModuleCatalog();
        }

        protected virtual void ConfigureContainer()
        {
            Container.RegisterInstance<IModuleCatalog>(ModuleCatalog);
            Container.RegisterType<IRegionManager, RegionManager>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IEventAggregator, EventAggregator>(new ContainerControlledLifetimeManager());
        }

        protected abstract DependencyObject CreateShell();
    }
}
