/*
 * Presentation model for the service monitor view, holding the service list, IUType and computer
 * name, and offering refresh, start, stop and restart in the same shape as ISvcMonitorService but
 * without its office listing.
 */
namespace Infrastructure.Interfaces
{
    using System.Collections.ObjectModel;

    using Melrilix.Pfx.NGDeploy.Client.Enitities;

    public interface ISvcMonitorUILayoutPresentationModel
    {
        ISvcMonitorUILayout View { get; }

        ObservableCollection<ServiceMonitorInfo> ServiceList { get; set; }

        IUType IUInstallType { get; set; }

        string ComputerName { get; set; }

        ObservableCollection<ServiceMonitorInfo> Refresh();

        bool StartService(ServiceMonitorInfo serviceMonitorInfo);

        bool StopService(ServiceMonitorInfo serviceMonitorInfo);

        bool RestartService(ServiceMonitorInfo serviceMonitorInfo);
    }
}
