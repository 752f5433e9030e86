/*
 * Registers the preferences view and presentation model with the container and adds the
 * "Preferences" tree item tagged with the model interface; unlike the install tab, nothing here
 * places a view in a region.
 */
using Infrastructure;
using MELRILIX.CommonUIFramework.Controls;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;

namespace Melrilix.Pfx.NGDeploy.Client.Preferences.Views
{
    /// <summary>
    /// The preferences tab: opening it builds the presentation model, which shows its view in the main region.
    /// </summary>
    public class PreferencesModule : IModule
    {
        private readonly IUnityContainer _container;
        private readonly ITreeViewItemRegistry _registry;

        public PreferencesModule(IUnityContainer container, ITreeViewItemRegistry registry)
        {
            _container = container;
            _registry = registry;
        }

        public void Initialize()
        {
            _container.RegisterType<IPreferencesLayout, PreferencesLayout>();
            // A plain mapping, so each resolve builds a new model.
            _container.RegisterType<IPreferencesPresentationModel, PreferencesPresentationModel>();
            _registry.RegisterTreeViewItem(new PFXTreeViewItem { Header = "Preferences", Tag = typeof(IPreferencesPresentationModel) }, typeof(PreferencesLayout));
        }
    }
}
