using Infrastructure;
using MELRILIX.CommonUIFramework.Controls;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;

namespace Melrilix.Pfx.NGDeploy.Client.Update.Views
{
    /// <summary>
    /// The updates tab, the shell's second tree item: opening it builds the presentation model, which
    /// shows its view (021's update list, IUpdateLayout) in the main region.
    /// </summary>
    public class UpdateModule : IModule
    {
        private readonly IUnityContainer _container;
        private readonly ITreeViewItemRegistry _registry;

        public UpdateModule(IUnityContainer container, ITreeViewItemRegistry registry)
        {
            _container = container;
            _registry = registry;
        }

        public void Initialize()
        {
            _container.RegisterType<IUpdatePresentationModel, UpdatePresentationModel>();
            _registry.RegisterTreeViewItem(new PFXTreeViewItem { Header = "Updates", Tag = typeof(IUpdatePresentationModel) }, typeof(IUpdateLayout));
        }
    }
}
