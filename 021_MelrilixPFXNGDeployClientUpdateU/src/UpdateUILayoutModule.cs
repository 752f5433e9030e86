using Infrastructure.Interfaces;
using Melrilix.Pfx.NGDeploy.Client.Update.Views;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;

namespace Melrilix.PFX.NGDeploy.Client.UpdateUILayout.Views
{
    /// <summary>
    /// The update list: the view of the updates tab (020's IUpdateLayout), and with its own model the
    /// list that the upgrade wizards (022) and the shell's auto update (012) put in their windows and
    /// whose grid the shell's auto update waits for. It has no tree item of its own.
    /// </summary>
    public class UpdateUILayoutModule : IModule
    {
        private readonly IUnityContainer _container;

        public UpdateUILayoutModule(IUnityContainer container)
        {
            _container = container;
        }

        public void Initialize()
        {
            _container.RegisterType<IUpdateUILayout, UpdateUILayout>();
            _container.RegisterType<IUpdateLayout, UpdateUILayout>();
            _container.RegisterType<IUpdateUILayoutPresentationModel, UpdateUILayoutPresentationModel>();
        }
    }
}
