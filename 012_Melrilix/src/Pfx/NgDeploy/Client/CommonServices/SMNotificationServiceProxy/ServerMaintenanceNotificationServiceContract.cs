namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.SMNotificationServiceProxy {
    
    
    /// <summary>
    /// This contract sets its own namespace, so its Action URIs use that namespace instead of the
    /// tempuri default used by the other contracts here.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.deploysuite.example/NextGen/NGDeployment/Version1", ConfigurationName="SMNotificationServiceProxy.ServerMaintenanceNotificationServiceContract")]
    public interface ServerMaintenanceNotificationServiceContract {
        
        /// <summary>
        /// The long Action strings are split with + only for layout; the joined value must match
        /// the service exactly.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.deploysuite.example/NextGen/NGDeployment/Version1/ServerMaintenanceNotificationSe" +
            "rviceContract/UpdateOfficeMaintenanceStatus", ReplyAction="http://www.deploysuite.example/NextGen/NGDeployment/Version1/ServerMaintenanceNotificat" +
            "ionServiceContract/UpdateOfficeMaintenanceStatusResponse")]
        bool UpdateOfficeMaintenanceStatus(string maintenanceStatus, System.DateTime mainteanceBeginTime, System.DateTime plannedMaintenanceEndTime, string notificationMessage, System.Guid OfficeGuid, string OfficeName, bool isCentral);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.deploysuite.example/NextGen/NGDeployment/Version1/ServerMaintenanceNotificationSe" +
            "rviceContract/GetOfficeMaintenanceStatus", ReplyAction="http://www.deploysuite.example/NextGen/NGDeployment/Version1/ServerMaintenanceNotificatio" +
            "nServiceContract/GetOfficeMaintenanceStatusResponse")]
        string GetOfficeMaintenanceStatus();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.deploysuite.example/NextGen/NGDeployment/Version1/ServerMaintenanceNotificationSe" +
            "rviceContract/GetRemoteOfficeMaintenanceStatus", ReplyAction="http://www.deploysuite.example/NextGen/NGDeployment/Version1/ServerMaintenanceNotific" +
            "ationServiceContract/GetRemoteOfficeMaintenanceStatusResponse")]
        string GetRemoteOfficeMaintenanceStatus();
        
        /// <summary>
        /// Same status fields as the office update but without office identity or the central flag.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.deploysuite.example/NextGen/NGDeployment/Version1/ServerMaintenanceNotificationSe" +
            "rviceContract/UpdateClientMaintenanceStatus", ReplyAction="http://www.deploysuite.example/NextGen/NGDeployment/Version1/ServerMaintenanceNotific" +
            "ationServiceContract/UpdateClientMaintenanceStatusResponse")]
        bool UpdateClientMaintenanceStatus(string maintenanceStatus, System.DateTime mainteanceBeginTime, System.DateTime plannedMaintenanceEndTime, string notificationMessage);
    }
}
