/*
 * Maintenance view contract, exposing its presentation model and Unity container.
 */
namespace Infrastructure.Interfaces
{
    using Microsoft.Practices.Unity;

    public interface IMaintenanceUILayout
    {
        IMaintenanceUILayoutPresentationModel Model { get; set; }

        IUnityContainer Container { get; set; }
    }
}
