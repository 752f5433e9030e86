namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.LocalRepositoryServiceProxy {
    
    
    /// <summary>
    /// Duplex contract: the binding must support callbacks, and the client must supply an
    /// ILocalRepositoryServiceCallback instance to receive progress.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="LocalRepositoryServiceProxy.ILocalRepositoryService", CallbackContract=typeof(ILocalRepositoryServiceCallback))]
    public interface ILocalRepositoryService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfxServiceHealth/GetServiceHealth", ReplyAction="http://tempuri.org/IPfxServiceHealth/GetServiceHealthResponse")]
        MELRILIX.Infrastructure.Services.ServiceHealth GetServiceHealth();
        
        /// <summary>
        /// Declared faults arrive as FaultException of IUServiceFaultContract; Name and Namespace
        /// must match the service for the detail to deserialize.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILocalRepositoryService/GetCurrentOfficeLocalRepositoryInfo", ReplyAction="http://tempuri.org/ILocalRepositoryService/GetCurrentOfficeLocalRepositoryInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/ILocalRepositoryService/GetCurrentOfficeLocalRepositoryInfoIUService" +
            "FaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        Melrilix.Pfx.NGDeploy.Shared.Helper.OfficeLocalRepositoryInfo GetCurrentOfficeLocalRepositoryInfo(System.Guid OfficeGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILocalRepositoryService/ConfigureCurrentOfficeLocalRepository", ReplyAction="http://tempuri.org/ILocalRepositoryService/ConfigureCurrentOfficeLocalRepositoryRe" +
            "sponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/ILocalRepositoryService/ConfigureCurrentOfficeLocalRepositoryIU" +
            "ServiceFaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        bool ConfigureCurrentOfficeLocalRepository(Melrilix.Pfx.NGDeploy.Shared.Helper.OfficeLocalRepositoryInfo officeLocalRepositoryInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILocalRepositoryService/SetAllRemoteOfficesPendingSyncFlag", ReplyAction="http://tempuri.org/ILocalRepositoryService/SetAllRemoteOfficesPendingSyncFlagRespo" +
            "nse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/ILocalRepositoryService/SetAllRemoteOfficesPendingSyncFlagIUSe" +
            "rviceFaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        bool SetAllRemoteOfficesPendingSyncFlag();
        
        /// <summary>
        /// One-way: the call returns before the sync finishes and carries no reply or declared
        /// fault, so progress and results come only through NotifyProgessToClient.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ILocalRepositoryService/SyncMissingReleasesToLocalReposito" +
            "ry")]
        void SyncMissingReleasesToLocalRepository(Melrilix.Pfx.NGDeploy.Shared.Helper.OfficeLocalRepositoryInfo officeLocalRepositoryInfo);
        
        /// <summary>
        /// Request-reply form of the sync that blocks until done and can return declared faults.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILocalRepositoryService/SyncMissingReleasesToLocalRepositoryTest", ReplyAction="http://tempuri.org/ILocalRepositoryService/SyncMissingReleasesToLocalRepositoryTestR" +
            "esponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/ILocalRepositoryService/SyncMissingReleasesToLocalRepositoryTestI" +
            "UServiceFaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        void SyncMissingReleasesToLocalRepositoryTest(Melrilix.Pfx.NGDeploy.Shared.Helper.OfficeLocalRepositoryInfo officeLocalRepositoryInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILocalRepositoryService/CheckIfUserHasPrivileges", ReplyAction="http://tempuri.org/ILocalRepositoryService/CheckIfUserHasPrivilegesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/ILocalRepositoryService/CheckIfUserHasPrivilegesIUServiceFaul" +
            "tContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        bool CheckIfUserHasPrivileges(string repositoryRootPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILocalRepositoryService/DeleteCurrentOfficeLocalRepository", ReplyAction="http://tempuri.org/ILocalRepositoryService/DeleteCurrentOfficeLocalRepositoryRespons" +
            "e")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/ILocalRepositoryService/DeleteCurrentOfficeLocalRepositoryIUSer" +
            "viceFaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        bool DeleteCurrentOfficeLocalRepository(Melrilix.Pfx.NGDeploy.Shared.Helper.OfficeLocalRepositoryInfo officeLocalRepositoryInfo);
    }
    
    /// <summary>
    /// Callback the service invokes on the client during a release sync. The misspelled operation
    /// name is part of the contract.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ILocalRepositoryServiceCallback {
        
        /// <summary>
        /// One-way, so the service does not wait for the client to handle each progress update.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ILocalRepositoryService/NotifyProgessToClient")]
        void NotifyProgessToClient(Melrilix.Pfx.NGDeploy.Shared.Helper.MissingReleasesSyncStatus CallBackStatus);
    }
}
