/*
 * Presentation model for the maintenance view. It offers the same refresh and schedule operations
 * as IMaintenanceService, but lets MaintenanceData be replaced through a setter and has no getters
 * for the active scheduled, in-progress or completed maintenance.
 */
namespace Infrastructure.Interfaces
{
    using System.Collections.ObjectModel;

    using Melrilix.Pfx.NGDeploy.Client.Enitities;

    public interface IMaintenanceUILayoutPresentationModel
    {
        IMaintenanceUILayout View { get; }

        ObservableCollection<ScheduleMaintenanceInfo> Refresh();

        ObservableCollection<ScheduleMaintenanceInfo> MaintenanceData { get; set; }

        bool ScheduleServerMaintenance(ScheduleMaintenanceInfo maintenanceInfo);

        bool UnScheduleServerMaintenance(ScheduleMaintenanceInfo maintenanceInfo);

        bool StartServerMaintenance();

        bool AddorEditServerMaintenance(ScheduleMaintenanceInfo maintenanceInfo);

        bool DeleteServerMaintenance(ScheduleMaintenanceInfo maintenanceInfo);
    }
}
