namespace Melrilix.ProSystemFx.Security.Sso {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class PinValidationClient : System.ServiceModel.ClientBase<IPinValidation>, IPinValidation {
        
        public PinValidationClient() {
        }
        
        public PinValidationClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PinValidationClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PinValidationClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PinValidationClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Melrilix.ProSystemFx.Security.Sso.GetServiceHealthResponse Melrilix.ProSystemFx.Security.Sso.IPinValidation.GetServiceHealth(Melrilix.ProSystemFx.Security.Sso.GetServiceHealthRequest request) {
            return base.Channel.GetServiceHealth(request);
        }
        
        public Melrilix.ProSystemFx.Security.Sso.ServiceHealth GetServiceHealth() {
            Melrilix.ProSystemFx.Security.Sso.GetServiceHealthRequest inValue = new Melrilix.ProSystemFx.Security.Sso.GetServiceHealthRequest();
            return ((Melrilix.ProSystemFx.Security.Sso.IPinValidation)(this)).GetServiceHealth(inValue).GetServiceHealthResult;
        }
        
        public bool IsValidPin(string accountNumber) {
            return base.Channel.IsValidPin(accountNumber);
        }
        
        public Melrilix.ProSystemFx.Security.Sso.AuthenticationResponse ValidatePin(Melrilix.ProSystemFx.Security.Sso.AuthenticationRequest request) {
            return base.Channel.ValidatePin(request);
        }
    }
}
