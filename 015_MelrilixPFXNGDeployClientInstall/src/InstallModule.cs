/*
 * Hooks the install tab into the shell: Initialize maps the view interface to its control,
 * registers a factory for the presentation model, and adds the "Install" tree item tagged with
 * that model interface, so the view reaches the main region only when the interface is resolved.
 */
using Infrastructure;
using Infrastructure.Interfaces;
using MELRILIX.CommonUIFramework.Controls;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace Melrilix.PFX.NGDeploy.Client.InstallUILayout.Views
{
    /// <summary>
    /// The install tab, the shell's first tree item: opening it builds the presentation model, whose
    /// view is shown in the main region.
    /// </summary>
    public class InstallModule : IModule
    {
        private readonly IUnityContainer _container;
        private readonly IRegionManager _regions;
        private readonly ITreeViewItemRegistry _registry;

        public InstallModule(IUnityContainer container, IRegionManager regions, ITreeViewItemRegistry registry)
        {
            _container = container;
            _regions = regions;
            _registry = registry;
        }

        public void Initialize()
        {
            _container.RegisterType<IInstallUILayout, InstallUILayout>();
            _container.RegisterFactory<IInstallUILayoutPresentationModel>(container =>
            {
                // Resolves the concrete class rather than the interface, since resolving the
                // interface would call this same factory again.
                var model = container.Resolve<InstallUILayoutPresentationModel>();
                _regions.AddToRegion(RegionNames.MainRegion, model.View);
                // Adding the view does not by itself make it the shown one; activating it does.
                _regions.Regions[RegionNames.MainRegion].Activate(model.View);
                return model;
            });
            _registry.RegisterTreeViewItem(new PFXTreeViewItem { Header = "Install", Tag = typeof(IInstallUILayoutPresentationModel) }, typeof(InstallUILayout));
        }
    }
}
