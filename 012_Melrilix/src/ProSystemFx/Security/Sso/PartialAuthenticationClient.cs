namespace Melrilix.ProSystemFx.Security.Sso {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class PartialAuthenticationClient : System.ServiceModel.ClientBase<IPartialAuthentication>, IPartialAuthentication {
        
        public PartialAuthenticationClient() {
        }
        
        public PartialAuthenticationClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PartialAuthenticationClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PartialAuthenticationClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PartialAuthenticationClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Melrilix.ProSystemFx.Security.Sso.GetServiceHealthResponse Melrilix.ProSystemFx.Security.Sso.IPartialAuthentication.GetServiceHealth(Melrilix.ProSystemFx.Security.Sso.GetServiceHealthRequest request) {
            return base.Channel.GetServiceHealth(request);
        }
        
        public Melrilix.ProSystemFx.Security.Sso.ServiceHealth GetServiceHealth() {
            Melrilix.ProSystemFx.Security.Sso.GetServiceHealthRequest inValue = new Melrilix.ProSystemFx.Security.Sso.GetServiceHealthRequest();
            return ((Melrilix.ProSystemFx.Security.Sso.IPartialAuthentication)(this)).GetServiceHealth(inValue).GetServiceHealthResult;
        }
        
        public void PartialAcceptTermsinPartialMode(Melrilix.ProSystemFx.Security.Sso.SaveTermsOfUseRequest request) {
            base.Channel.PartialAcceptTermsinPartialMode(request);
        }
        
        public System.Collections.ObjectModel.ReadOnlyCollection<Melrilix.ProSystemFx.Security.Sso.PfxQuestionAnswer> PartialGetAllSecurityQuestions(string strLoginName, string strAccountNumber) {
            return base.Channel.PartialGetAllSecurityQuestions(strLoginName, strAccountNumber);
        }
        
        public void ChangePasswordinPartialMode(Melrilix.ProSystemFx.Security.Sso.ChangePasswordRequest request) {
            base.Channel.ChangePasswordinPartialMode(request);
        }
        
        public void PartialChangePasswordQuestionAndAnswer(Melrilix.ProSystemFx.Security.Sso.ChangePasswordQuestionAndAnswerRequest request) {
            base.Channel.PartialChangePasswordQuestionAndAnswer(request);
        }
        
        public void PartialAuthChangeQuestionAndAnswer(string strLoginName, string strAccountNumber, System.Collections.ObjectModel.ReadOnlyCollection<Melrilix.ProSystemFx.Security.Sso.PfxQuestionAnswer> pfxQuestionAnswerList) {
            base.Channel.PartialAuthChangeQuestionAndAnswer(strLoginName, strAccountNumber, pfxQuestionAnswerList);
        }
        
        public Melrilix.ProSystemFx.Security.Sso.PfxTermsOfUse LoadTermsOfUse() {
            return base.Channel.LoadTermsOfUse();
        }
        
        public Melrilix.ProSystemFx.Security.Sso.LoadFirmConfigurationResponse LoadFirmConfiguration(string accountNumber) {
            return base.Channel.LoadFirmConfiguration(accountNumber);
        }
    }
}
