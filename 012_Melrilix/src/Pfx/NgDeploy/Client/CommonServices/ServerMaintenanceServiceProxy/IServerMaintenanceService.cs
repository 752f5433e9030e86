namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.ServerMaintenanceServiceProxy {
    
    
    /// <summary>
    /// Contract for reporting and reading office maintenance state, with the shared health check.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServerMaintenanceServiceProxy.IServerMaintenanceService")]
    public interface IServerMaintenanceService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfxServiceHealth/GetServiceHealth", ReplyAction="http://tempuri.org/IPfxServiceHealth/GetServiceHealthResponse")]
        MELRILIX.Infrastructure.Services.ServiceHealth GetServiceHealth();
        
        /// <summary>
        /// Returns a list of the base info type, so the service can reply with derived types only
        /// if they are known to the serializer.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServerMaintenanceService/UpdateOfficeMaintenanceStatus", ReplyAction="http://tempuri.org/IServerMaintenanceService/UpdateOfficeMaintenanceStatusRespon" +
            "se")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IServerMaintenanceService/UpdateOfficeMaintenanceStatusIUServic" +
            "eFaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.OfficeMaintenanceInfoBase> UpdateOfficeMaintenanceStatus(Melrilix.Pfx.NGDeploy.Shared.Helper.OfficeMaintenanceInfo officeMaintenanceInfo);
        
        /// <summary>
        /// Declared fault type is IUServiceFaultContract, the same as for the update call.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServerMaintenanceService/GetOfficeMaintenanceInfoList", ReplyAction="http://tempuri.org/IServerMaintenanceService/GetOfficeMaintenanceInfoListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IServerMaintenanceService/GetOfficeMaintenanceInfoListIUSe" +
            "rviceFaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.OfficeMaintenanceInfoBase> GetOfficeMaintenanceInfoList();
    }
}
