using Melrilix.Pfx.NGDeploy.Shared.Helper;

namespace Melrilix.Pfx.NGDeploy.Shared.MaintenanceTaskInterface
{
    /// <summary>
    /// A maintenance task handler, exported (MEF) from an assembly of the MaintenanceTaskHandlers
    /// folder and driven by MaintenanceTaskHelper.
    /// </summary>
    public interface IMaintenanceTaskHandler
    {
        /// <summary>The task name the server's pending entries are matched with.</summary>
        string MaintenanceTaskName { get; }

        MaintenanceTaskContext MaintenanceTaskContext { get; set; }

        /// <summary>The pending entry of this task for the current office, or null.</summary>
        OfficePendingMaintenanceTaskInfo OfficePendingMaintenanceTaskInfo { get; set; }

        /// <summary>What the last Execute or RegisterPendingMaintenanceTask did.</summary>
        string LogText { get; }

        bool Execute();

        bool RegisterPendingMaintenanceTask();
    }

    /// <summary>
    /// What every handler shares: the service clients and whether this is the central office.
    /// </summary>
    public class MaintenanceTaskContext
    {
        public bool IsCentral { get; set; }

        public bool IsConfigured { get; set; }

        public ClientCoreServiceProxy.ClientCoreServiceClient ClientCoreServiceProxy { get; set; }

        public UpdateWcfServiceProxy.UpdateWcfServiceClient UpdateWcfServiceClient { get; set; }
    }
}
