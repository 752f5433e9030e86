/*
 * Service contract for server maintenance schedules. Refresh returns a ScheduleMaintenanceInfo
 * collection and MaintenanceData exposes one read-only, while the bool methods schedule,
 * unschedule, start, add or edit, and delete entries and report success. The three Get methods
 * return the active maintenance that is scheduled, in progress or completed.
 */
namespace Infrastructure.Interfaces
{
    using System.Collections.ObjectModel;

    using Melrilix.Pfx.NGDeploy.Client.Enitities;

    public interface IMaintenanceService
    {
        ObservableCollection<ScheduleMaintenanceInfo> Refresh();

        ObservableCollection<ScheduleMaintenanceInfo> MaintenanceData { get; }

        bool ScheduleServerMaintenance(ScheduleMaintenanceInfo maintenanceInfo);

        bool UnScheduleServerMaintenance(ScheduleMaintenanceInfo maintenanceInfo);

        bool StartServerMaintenance();

        bool AddorEditServerMaintenance(ScheduleMaintenanceInfo maintenanceInfo);

        bool DeleteServerMaintenance(ScheduleMaintenanceInfo maintenanceInfo);

        ScheduleMaintenanceInfo GetCurrentScheduledActiveMaintenance();

        ScheduleMaintenanceInfo GetCurrentInProgressActiveMaintenance();

        ScheduleMaintenanceInfo GetCurrentCompletedActiveMaintenance();
    }
}
