namespace Melrilix.ProSystemFx.Security.Sso {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AnonymousAuthenticationClient : System.ServiceModel.ClientBase<IAnonymousAuthentication>, IAnonymousAuthentication {
        
        public AnonymousAuthenticationClient() {
        }
        
        public AnonymousAuthenticationClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AnonymousAuthenticationClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AnonymousAuthenticationClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AnonymousAuthenticationClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Melrilix.ProSystemFx.Security.Sso.GetServiceHealthResponse Melrilix.ProSystemFx.Security.Sso.IAnonymousAuthentication.GetServiceHealth(Melrilix.ProSystemFx.Security.Sso.GetServiceHealthRequest request) {
            return base.Channel.GetServiceHealth(request);
        }
        
        public Melrilix.ProSystemFx.Security.Sso.ServiceHealth GetServiceHealth() {
            Melrilix.ProSystemFx.Security.Sso.GetServiceHealthRequest inValue = new Melrilix.ProSystemFx.Security.Sso.GetServiceHealthRequest();
            return ((Melrilix.ProSystemFx.Security.Sso.IAnonymousAuthentication)(this)).GetServiceHealth(inValue).GetServiceHealthResult;
        }
        
        public Melrilix.ProSystemFx.Security.Sso.AuthenticationResponse AnonymousAuthentication(Melrilix.ProSystemFx.Security.Sso.AuthenticationRequest request) {
            return base.Channel.AnonymousAuthentication(request);
        }
        
        public Melrilix.ProSystemFx.Security.Sso.AuthenticationResponse AnonymousSyncAuthentication(Melrilix.ProSystemFx.Security.Sso.AuthenticationRequest request) {
            return base.Channel.AnonymousSyncAuthentication(request);
        }
        
        public Melrilix.ProSystemFx.Security.Sso.ServerMaintenanceInfo AnonymousForgotpassword(Melrilix.ProSystemFx.Security.Sso.ForgotPasswordRequest request) {
            return base.Channel.AnonymousForgotpassword(request);
        }
        
        public Melrilix.ProSystemFx.Security.Sso.RetriveQuestionAnswerResponse AnonymousGetSecurityQuestion(string strLoginName, string strAccountNumber, bool internaluser) {
            return base.Channel.AnonymousGetSecurityQuestion(strLoginName, strAccountNumber, internaluser);
        }
        
        public System.Collections.ObjectModel.ReadOnlyCollection<Melrilix.ProSystemFx.Security.Sso.PfxQuestionAnswer> GetDefaultSecurityQuestions(string AccountNo) {
            return base.Channel.GetDefaultSecurityQuestions(AccountNo);
        }
        
        public Melrilix.ProSystemFx.Security.Sso.ClientConfigurationResponse AnonymousGetClientConfiguration(Melrilix.ProSystemFx.Security.Sso.ClientConfigurationRequest request) {
            return base.Channel.AnonymousGetClientConfiguration(request);
        }
        
        public Melrilix.ProSystemFx.Security.Sso.GenerateLockCodeResponse GenerateLockCode(Melrilix.ProSystemFx.Security.Sso.GenerateLockCodeRequest request) {
            return base.Channel.GenerateLockCode(request);
        }
        
        public Melrilix.ProSystemFx.Security.Sso.ServerMaintenanceInfo ResetPassword(Melrilix.ProSystemFx.Security.Sso.ResetPasswordRequest request) {
            return base.Channel.ResetPassword(request);
        }
    }
}
