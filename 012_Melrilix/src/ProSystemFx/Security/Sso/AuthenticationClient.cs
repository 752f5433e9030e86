namespace Melrilix.ProSystemFx.Security.Sso
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ServiceModel;

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AuthenticationClient : ClientBase<IAuthentication>, IAuthentication
    {

        public AuthenticationClient()
        {
        }

        public AuthenticationClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public AuthenticationClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public AuthenticationClient(string endpointConfigurationName, EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public AuthenticationClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        GetServiceHealthResponse IAuthentication.GetServiceHealth(GetServiceHealthRequest request)
        {
            return this.Channel.GetServiceHealth(request);
        }

        public ServiceHealth GetServiceHealth()
        {
            GetServiceHealthRequest inValue = new GetServiceHealthRequest();
            return ((IAuthentication)(this)).GetServiceHealth(inValue).GetServiceHealthResult;
        }

        public AuthenticationResponse Authenticate(AuthenticationRequest request)
        {
            return base.Channel.Authenticate(request);
        }

        public AuthenticationResponse SyncAuthenticate(AuthenticationRequest request)
        {
            return base.Channel.SyncAuthenticate(request);
        }

        public System.Collections.ObjectModel.ReadOnlyCollection<Melrilix.ProSystemFx.Security.Sso.PfxQuestionAnswer> GetAllSecurityQuestions()
        {
            return base.Channel.GetAllSecurityQuestions();
        }

        public System.Collections.ObjectModel.ReadOnlyCollection<Melrilix.ProSystemFx.Security.Sso.PfxQuestionAnswer> GetAllDefaultSecurityQuestions(string AccountNo)
        {
            return base.Channel.GetAllDefaultSecurityQuestions(AccountNo);
        }

        public void ChangePassword(ChangePasswordRequest request)
        {
            base.Channel.ChangePassword(request);
        }

        public void ChangePasswordQuestionAndAnswer(ChangePasswordQuestionAndAnswerRequest request)
        {
            base.Channel.ChangePasswordQuestionAndAnswer(request);
        }

        public void UserOptionsChangeQuestionAndAnswer(UserOptionChangeQuestionAndAnswerRequest request)
        {
            base.Channel.UserOptionsChangeQuestionAndAnswer(request);
        }

        public void ChangeQuestionAndAnswer(string strLoginName, string strAccountNumber, System.Collections.ObjectModel.ReadOnlyCollection<Melrilix.ProSystemFx.Security.Sso.PfxQuestionAnswer> pfxQuestionAnswerList)
        {
            base.Channel.ChangeQuestionAndAnswer(strLoginName, strAccountNumber, pfxQuestionAnswerList);
        }

        public System.Guid GetDefaultAdminStaffGuid()
        {
            return base.Channel.GetDefaultAdminStaffGuid();
        }

        public void UserOptionChangePassword(UserOptionChangePasswordRequest request)
        {
            base.Channel.UserOptionChangePassword(request);
        }
    }
}
