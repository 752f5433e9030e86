/*
 * View contract whose model, Unity container and event aggregator are all assigned by the
 * presentation model's constructor.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;

namespace Melrilix.Pfx.NGDeploy.Client.Preferences.Views
{
    public interface IPreferencesLayout
    {
        IPreferencesPresentationModel Model { get; set; }

        IUnityContainer Container { get; set; }

        IEventAggregator Aggregator { get; set; }
    }
}
