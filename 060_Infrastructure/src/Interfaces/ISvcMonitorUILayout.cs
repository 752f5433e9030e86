/*
 * Service monitor view contract: its presentation model, the IUType it shows, and its Unity
 * container.
 */
namespace Infrastructure.Interfaces
{
    using Microsoft.Practices.Unity;

    public interface ISvcMonitorUILayout
    {
        ISvcMonitorUILayoutPresentationModel Model { get; set; }

        IUType IUInstallType { get; set; }

        IUnityContainer Container { get; set; }
    }
}
