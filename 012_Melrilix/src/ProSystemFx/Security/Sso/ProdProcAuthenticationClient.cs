namespace Melrilix.ProSystemFx.Security.Sso {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ProdProcAuthenticationClient : System.ServiceModel.ClientBase<IProdProcAuthentication>, IProdProcAuthentication {
        
        public ProdProcAuthenticationClient() {
        }
        
        public ProdProcAuthenticationClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ProdProcAuthenticationClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ProdProcAuthenticationClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ProdProcAuthenticationClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Melrilix.ProSystemFx.Security.Sso.GetServiceHealthResponse Melrilix.ProSystemFx.Security.Sso.IProdProcAuthentication.GetServiceHealth(Melrilix.ProSystemFx.Security.Sso.GetServiceHealthRequest request) {
            return base.Channel.GetServiceHealth(request);
        }
        
        public Melrilix.ProSystemFx.Security.Sso.ServiceHealth GetServiceHealth() {
            Melrilix.ProSystemFx.Security.Sso.GetServiceHealthRequest inValue = new Melrilix.ProSystemFx.Security.Sso.GetServiceHealthRequest();
            return ((Melrilix.ProSystemFx.Security.Sso.IProdProcAuthentication)(this)).GetServiceHealth(inValue).GetServiceHealthResult;
        }
        
        public Melrilix.ProSystemFx.Security.Sso.ProdProcAuthenticationResponse ProdProcAuthentication(Melrilix.ProSystemFx.Security.Sso.ProdProcAuthenticationRequest request) {
            return base.Channel.ProdProcAuthentication(request);
        }
    }
}
