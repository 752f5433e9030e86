/*
 * Contract for the preferences view, exposing its presentation model, the Unity container and
 * Prism event aggregator it uses, its save button and its parent window.
 */
namespace Infrastructure.Interfaces
{
    using System.Windows;
    using System.Windows.Controls;

    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Unity;

    public interface IDLMPreferencesLayout
    {
        IDLMPreferencesPresentationModel Model { get; set; }

        IUnityContainer Container { get; set; }

        IEventAggregator Aggregator { get; set; }

        Button SaveButton { get; set; }

        Window ParentWindow { get; set; }
    }
}
