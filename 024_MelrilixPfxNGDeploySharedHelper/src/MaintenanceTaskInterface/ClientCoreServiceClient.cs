/*
 * ClientCoreServiceClient passes each call unchanged to the IClientCoreService channel, as a
 * synchronous round trip whose faults reach the caller as exceptions. UpdateWcfServiceClient
 * re-exposes the helper's update service client under the namespace whose type
 * MaintenanceTaskContext's property uses.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Melrilix.Pfx.NGDeploy.Shared.Helper;

namespace Melrilix.Pfx.NGDeploy.Shared.MaintenanceTaskInterface.ClientCoreServiceProxy
{
    /// <summary>
    /// Client of the core service's pending-maintenance-task operations; the endpoint comes from
    /// the client configuration of IClientCoreService.
    /// </summary>
    public class ClientCoreServiceClient : ClientBase<IClientCoreService>
    {
        /// <summary>
        /// Takes the endpoint from the application's configuration and fails if no endpoint for the
        /// contract is configured there.
        /// </summary>
        public ClientCoreServiceClient()
        {
        }

        /// <summary>
        /// For endpoints built in code, which need no configuration entry.
        /// </summary>
        public ClientCoreServiceClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        public bool RegisterPendingMaintenanceTask(OfficePendingMaintenanceTaskInfo officePendingMaintenanceTaskInfo)
        {
            return Channel.RegisterPendingMaintenanceTask(officePendingMaintenanceTaskInfo);
        }

        /// <summary>
        /// Returns the list the service sends for that office.
        /// </summary>
        public List<OfficePendingMaintenanceTaskInfo> GetAllCurrentOfficePendingMaintenanceTasks(Guid officeGuid)
        {
            return Channel.GetAllCurrentOfficePendingMaintenanceTasks(officeGuid);
        }

        public bool DeleteAllCurrentOfficePendingMaintenanceTasks(List<OfficePendingMaintenanceTaskInfo> officePendingMaintenanceTaskInfoList)
        {
            return Channel.DeleteAllCurrentOfficePendingMaintenanceTasks(officePendingMaintenanceTaskInfoList);
        }
    }
}

namespace Melrilix.Pfx.NGDeploy.Shared.MaintenanceTaskInterface.UpdateWcfServiceProxy
{
    /// <summary>
    /// The update service client that maintenance task handlers are given.
    /// </summary>
    public class UpdateWcfServiceClient : Melrilix.Pfx.NGDeploy.Shared.Helper.UpdateWcfService.UpdateWcfServiceClient
    {
    }
}
