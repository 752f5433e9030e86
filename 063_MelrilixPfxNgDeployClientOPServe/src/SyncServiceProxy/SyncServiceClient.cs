namespace Melrilix.Pfx.NgDeploy.Client.OPServerCommon.SyncServiceProxy {
    using System.Diagnostics;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Collections.Generic;
    using Melrilix.ProSystemFx.Security.Sso;
    using Melrilix.Pfx.NGDeploy.Shared.Helper;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SyncServiceClient : System.ServiceModel.ClientBase<Melrilix.Pfx.NgDeploy.Client.OPServerCommon.SyncServiceProxy.ISyncService>, Melrilix.Pfx.NgDeploy.Client.OPServerCommon.SyncServiceProxy.ISyncService {
        
        public SyncServiceClient() {
        }
        
        public SyncServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SyncServiceClient(string endpointConfigurationName, string remoteAddress)
            : base (endpointConfigurationName, remoteAddress) {
        }
        
        public SyncServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress) {
        }
        
        public SyncServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Melrilix.ProSystemFx.Security.Sso.ServiceHealth GetServiceHealth() {
            return base.Channel.GetServiceHealth();
        }
        
        public Melrilix.Pfx.NGDeploy.Shared.Helper.SyncProductInfo GetSyncProductInfo(Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext environmentContext) {
            return base.Channel.GetSyncProductInfo(environmentContext);
        }
        
        public Melrilix.Pfx.NGDeploy.Shared.Helper.SyncProductInfo GetAllSyncProductInfo(Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext environmentContext) {
            return base.Channel.GetAllSyncProductInfo(environmentContext);
        }
        
        public void SyncFirmOfficeInfo(Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context, Melrilix.Pfx.NGDeploy.Shared.Helper.NodeServerInfo nodeServerInfo, System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.NodeReleaseInfo> nodeReleaseInfoList) {
            base.Channel.SyncFirmOfficeInfo(context, nodeServerInfo, nodeReleaseInfoList);
        }
    }
}
