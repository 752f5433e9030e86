/*
 * WCF contract for sync data: two operations return a SyncProductInfo for an EnvironmentContext,
 * and SyncFirmOfficeInfo takes a node's server info and release list and returns nothing.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Melrilix.Pfx.NGDeploy.Shared.Helper.Exceptions;
using MELRILIX.Infrastructure.Services;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
    [ServiceContract()]
    public interface ISyncService : IPfxServiceHealth
    { 
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        SyncProductInfo GetSyncProductInfo(EnvironmentContext environmentContext);

		/// <summary>
		/// Same signature as GetSyncProductInfo; IClientCoreService declares the identical pair.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(IUServiceFaultContract))]
		SyncProductInfo GetAllSyncProductInfo(EnvironmentContext environmentContext);

        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        void SyncFirmOfficeInfo(EnvironmentContext context, NodeServerInfo nodeServerInfo, List<NodeReleaseInfo> nodeReleaseInfoList);
    }
}
