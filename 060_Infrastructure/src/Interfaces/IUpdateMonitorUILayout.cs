/*
 * Update monitor view contract, exposing its presentation model and Unity container.
 */
namespace Infrastructure.Interfaces
{
    using Microsoft.Practices.Unity;

    public interface IUpdateMonitorUILayout
    {
        IUpdateMonitorUILayoutPresentationModel Model { get; set; }

        IUnityContainer Container { get; set; }
    }
}
