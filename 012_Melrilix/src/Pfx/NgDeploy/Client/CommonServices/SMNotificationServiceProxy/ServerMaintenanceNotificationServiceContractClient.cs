namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.SMNotificationServiceProxy {
    using System.Diagnostics;
    using System;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ServerMaintenanceNotificationServiceContractClient : System.ServiceModel.ClientBase<ServerMaintenanceNotificationServiceContract>, ServerMaintenanceNotificationServiceContract {

        /// <remarks/>
        public ServerMaintenanceNotificationServiceContractClient() {
        }

        /// <remarks/>
        public ServerMaintenanceNotificationServiceContractClient(string endpointConfigurationName) :
                base(endpointConfigurationName) 
        {
        }

        /// <remarks/>
        public ServerMaintenanceNotificationServiceContractClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress) 
        {
        }

        /// <remarks/>
        public ServerMaintenanceNotificationServiceContractClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress) 
        {
        }

        /// <remarks/>
        public ServerMaintenanceNotificationServiceContractClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) 
        {
        }


        public bool UpdateOfficeMaintenanceStatus(string maintenanceStatus, System.DateTime mainteanceBeginTime, System.DateTime plannedMaintenanceEndTime, string notificationMessage, System.Guid OfficeGuid, string OfficeName, bool isCentral)
        {
            return base.Channel.UpdateOfficeMaintenanceStatus(maintenanceStatus, mainteanceBeginTime, plannedMaintenanceEndTime, notificationMessage, OfficeGuid, OfficeName, isCentral);
        }

        /// <remarks/>
        public string GetOfficeMaintenanceStatus() {
            return base.Channel.GetOfficeMaintenanceStatus();
        }
        
        /// <remarks/>
        public string GetRemoteOfficeMaintenanceStatus() {
            return base.Channel.GetRemoteOfficeMaintenanceStatus();
        }
        
        /// <remarks/>
        public bool UpdateClientMaintenanceStatus(string maintenanceStatus, System.DateTime mainteanceBeginTime, System.DateTime plannedMaintenanceEndTime, string notificationMessage) {
            return base.Channel.UpdateClientMaintenanceStatus(maintenanceStatus, mainteanceBeginTime, plannedMaintenanceEndTime, notificationMessage);
        }
    }
}
