/*
 * Service contract for monitoring services: it lists available offices, refreshes
 * ServiceMonitorInfo entries, and starts, stops or restarts one service with a bool result for
 * success, for a settable computer name.
 */
namespace Infrastructure.Interfaces
{
    using System.Collections.ObjectModel;

    using Melrilix.Pfx.NGDeploy.Client.Enitities;

    public interface ISvcMonitorService
    {
        ObservableCollection<ServiceMonitorInfo> GetAvailableOffices();

        ObservableCollection<ServiceMonitorInfo> Refresh();

        bool StartService(ServiceMonitorInfo serviceMonitorInfo);

        bool StopService(ServiceMonitorInfo serviceMonitorInfo);

        bool RestartService(ServiceMonitorInfo serviceMonitorInfo);

        string ComputerName { get; set; }

        ObservableCollection<ServiceMonitorInfo> ServiceData { get; }
    }
}
