namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.ServerMaintenanceServiceProxy {
    using System.Diagnostics;
    using System.Collections.Generic;
    using MELRILIX.Infrastructure.Services;
    using Melrilix.Pfx.NGDeploy.Shared.Helper;

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ServerMaintenanceServiceClient : System.ServiceModel.ClientBase<IServerMaintenanceService>, IServerMaintenanceService {
        
        /// <remarks/>
        public ServerMaintenanceServiceClient() {
        }
        
        /// <remarks/>
        public ServerMaintenanceServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public ServerMaintenanceServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public ServerMaintenanceServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public ServerMaintenanceServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public MELRILIX.Infrastructure.Services.ServiceHealth GetServiceHealth() {
            return base.Channel.GetServiceHealth();
        }
        
        /// <remarks/>
        public System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.OfficeMaintenanceInfoBase> UpdateOfficeMaintenanceStatus(Melrilix.Pfx.NGDeploy.Shared.Helper.OfficeMaintenanceInfo officeMaintenanceInfo) {
            return base.Channel.UpdateOfficeMaintenanceStatus(officeMaintenanceInfo);
        }
        
        /// <remarks/>
        public System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.OfficeMaintenanceInfoBase> GetOfficeMaintenanceInfoList() {
            return base.Channel.GetOfficeMaintenanceInfoList();
        }
    }

}
