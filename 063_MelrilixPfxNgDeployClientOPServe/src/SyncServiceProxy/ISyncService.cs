namespace Melrilix.Pfx.NgDeploy.Client.OPServerCommon.SyncServiceProxy {
    using System.ServiceModel;
    using System.Collections.Generic;
    using MELRILIX.Infrastructure.Services;
    using Melrilix.Pfx.NGDeploy.Shared.Helper;
    
    
    /// <summary>
    /// The SyncService interface.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName="SyncServiceProxy.ISyncService")]
    public interface ISyncService {

        /// <summary>
        /// The SyncService.GetServiceHealth operation implementation. This method is called by Client applications 
        /// interested in
        /// polling the Service Health status.
        /// See the ServiceHealth definition for the resulting values. 
        /// </summary>    
        [OperationContractAttribute(Action="http://tempuri.org/IPfxServiceHealth/GetServiceHealth", ReplyAction="http://tempuri.org/IPfxServiceHealth/GetServiceHealthResponse")]
        Melrilix.ProSystemFx.Security.Sso.ServiceHealth GetServiceHealth();
        
        /// <summary>
        /// Gets a list of all of the latest available product versions from the update service with level information filtered out.
        /// </summary>
        /// <param name="environmentContext">The environmentContext for which the product information is to be fetched.</param>
        /// <returns>Returns SyncProductInfo Object.</returns>
        [OperationContractAttribute(Action="http://tempuri.org/ISyncService/GetSyncProductInfo", ReplyAction="http://tempuri.org/ISyncService/GetSyncProductInfoResponse")]
        [FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/ISyncService/GetSyncProductInfoIUServiceFaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        Melrilix.Pfx.NGDeploy.Shared.Helper.SyncProductInfo GetSyncProductInfo(Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext environmentContext);
        
        /// <summary>
        /// Gets a list of all of the latest available product versions from the update service with level information available.
        /// </summary>
        /// <param name="environmentContext">The environmentContext for which the product information is to be fetched.</param>
        /// <returns>Returns SyncProductInfo Object.</returns>
        [OperationContractAttribute(Action="http://tempuri.org/ISyncService/GetAllSyncProductInfo", ReplyAction="http://tempuri.org/ISyncService/GetAllSyncProductInfoResponse")]
        [FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/ISyncService/GetAllSyncProductInfoIUServiceFaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        Melrilix.Pfx.NGDeploy.Shared.Helper.SyncProductInfo GetAllSyncProductInfo(Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext environmentContext);
        
        /// <summary>
        /// Syncs basic firm information to be displayed by the client.
        /// </summary>
        /// <param name="context">Environment for which the information is to be updated.</param>
        /// <param name="nodeServerInfo">NodeServerInfo for which the information is to be updated.</param>
        /// <param name="nodeReleaseInfoList">NodeReleaseInfoList for which the information is to be updated.</param>
        [OperationContractAttribute(Action="http://tempuri.org/ISyncService/SyncFirmOfficeInfo", ReplyAction="http://tempuri.org/ISyncService/SyncFirmOfficeInfoResponse")]
        [FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/ISyncService/SyncFirmOfficeInfoIUServiceFaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        void SyncFirmOfficeInfo(Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context, Melrilix.Pfx.NGDeploy.Shared.Helper.NodeServerInfo nodeServerInfo, System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.NodeReleaseInfo> nodeReleaseInfoList);
    }
}
