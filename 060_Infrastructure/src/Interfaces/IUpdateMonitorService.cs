namespace Infrastructure.Interfaces
{
    using System.Collections.ObjectModel;

    using Melrilix.Pfx.NGDeploy.Client.Enitities;
    using Melrilix.Pfx.NGDeploy.Shared.Helper;

    /// <summary>
    /// Product release status, with office maintenance state changes.
    /// </summary>
    public interface IUpdateMonitorService
    {
        /// <summary>
        /// Gets Current release information for all products
        /// </summary>
        /// <returns>Collection representing the info for all services</returns>
        ObservableCollection<UpdateMonitorInfo> Refresh();

        /// <summary>
        /// Gets the information of product's current release info
        /// </summary>
        ObservableCollection<UpdateMonitorInfo> UpdateMonitorData { get; }

        /// <summary>
        /// Each change returns the refreshed monitor rows.
        /// </summary>
        ObservableCollection<UpdateMonitorInfo> UpdateOfficeMaintenanceStatus(OfficeMaintenanceInfo officeMaintenanceInfo);

        ObservableCollection<UpdateMonitorInfo> EnterAdminActivityMaintenance(OfficeMaintenanceInfo officeMaintenance);

        ObservableCollection<UpdateMonitorInfo> ExitAdminActivityMaintenance(OfficeMaintenanceInfo officeMaintenance);
    }
}
