using System.Collections.ObjectModel;
using System.ServiceModel;
namespace Melrilix.ProSystemFx.Security.Sso {
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(Namespace="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07", ConfigurationName="Melrilix.ProSystemFx.Security.Sso.IAnonymousAuthentication", SessionMode=SessionMode.NotAllowed)]
    public interface IAnonymousAuthentication {
        
        [OperationContract(Action="http://tempuri.org/IPfxServiceHealth/GetServiceHealth", ReplyAction="http://tempuri.org/IPfxServiceHealth/GetServiceHealthResponse")]
        Melrilix.ProSystemFx.Security.Sso.GetServiceHealthResponse GetServiceHealth(Melrilix.ProSystemFx.Security.Sso.GetServiceHealthRequest request);
        
        [OperationContract(Action="Authenticate", ReplyAction="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAnonymousAuthentication/Anonymous" +
            "AuthenticationResponse")]
        [FaultContractAttribute(typeof(PfxAuthenticationFaultException), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAnonymousAuthentication/Anonymous" +
            "AuthenticationPfxAuthenticationFaultExceptionFault", Name="PfxAuthenticationFaultException", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxServiceSystemFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAnonymousAuthentication/Anonymous" +
            "AuthenticationPfxServiceSystemFaultFault", Name="PfxServiceSystemFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxServiceValidationFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAnonymousAuthentication/Anonymous" +
            "AuthenticationPfxServiceValidationFaultFault", Name="PfxServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        Melrilix.ProSystemFx.Security.Sso.AuthenticationResponse AnonymousAuthentication(Melrilix.ProSystemFx.Security.Sso.AuthenticationRequest request);
        
        [OperationContract(Action="SyncAuthenticate", ReplyAction="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAnonymousAuthentication/Anonymous" +
            "SyncAuthenticationResponse")]
        [FaultContractAttribute(typeof(PfxAuthenticationFaultException), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAnonymousAuthentication/Anonymous" +
            "SyncAuthenticationPfxAuthenticationFaultExceptionFault", Name="PfxAuthenticationFaultException", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxServiceValidationFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAnonymousAuthentication/Anonymous" +
            "SyncAuthenticationPfxServiceValidationFaultFault", Name="PfxServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxServiceSystemFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAnonymousAuthentication/Anonymous" +
            "SyncAuthenticationPfxServiceSystemFaultFault", Name="PfxServiceSystemFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        Melrilix.ProSystemFx.Security.Sso.AuthenticationResponse AnonymousSyncAuthentication(Melrilix.ProSystemFx.Security.Sso.AuthenticationRequest request);
        
        [OperationContract(Action="ForgotPassword", ReplyAction="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAnonymousAuthentication/Anonymous" +
            "ForgotpasswordResponse")]
        [FaultContractAttribute(typeof(PfxServiceValidationFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAnonymousAuthentication/Anonymous" +
            "ForgotpasswordPfxServiceValidationFaultFault", Name="PfxServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxSecurityFaultException), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAnonymousAuthentication/Anonymous" +
            "ForgotpasswordPfxSecurityFaultExceptionFault", Name="PfxSecurityFaultException", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxServiceSystemFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAnonymousAuthentication/Anonymous" +
            "ForgotpasswordPfxServiceSystemFaultFault", Name="PfxServiceSystemFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        Melrilix.ProSystemFx.Security.Sso.ServerMaintenanceInfo AnonymousForgotpassword(Melrilix.ProSystemFx.Security.Sso.ForgotPasswordRequest request);
        
        [OperationContract(Action="GetSecurityQuestion", ReplyAction="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAnonymousAuthentication/Anonymous" +
            "GetSecurityQuestionResponse")]
        [FaultContractAttribute(typeof(PfxServiceSystemFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAnonymousAuthentication/Anonymous" +
            "GetSecurityQuestionPfxServiceSystemFaultFault", Name="PfxServiceSystemFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxServiceValidationFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAnonymousAuthentication/Anonymous" +
            "GetSecurityQuestionPfxServiceValidationFaultFault", Name="PfxServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxSecurityFaultException), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAnonymousAuthentication/Anonymous" +
            "GetSecurityQuestionPfxSecurityFaultExceptionFault", Name="PfxSecurityFaultException", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        Melrilix.ProSystemFx.Security.Sso.RetriveQuestionAnswerResponse AnonymousGetSecurityQuestion(string strLoginName, string strAccountNumber, bool internaluser);
        
        [OperationContract(Action="GetDefaultSecurityQuestions", ReplyAction="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAnonymousAuthentication/Get" +
            "DefaultSecurityQuestionsResponse")]
        [FaultContractAttribute(typeof(PfxSecurityFaultException), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAnonymousAuthentication/Get" +
            "DefaultSecurityQuestionsPfxSecurityFaultExceptionFault", Name="PfxSecurityFaultException", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxServiceSystemFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAnonymousAuthentication/Get" +
            "DefaultSecurityQuestionsPfxServiceSystemFaultFault", Name="PfxServiceSystemFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxServiceValidationFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAnonymousAuthentication/Get" +
            "DefaultSecurityQuestionsPfxServiceValidationFaultFault", Name="PfxServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        System.Collections.ObjectModel.ReadOnlyCollection<Melrilix.ProSystemFx.Security.Sso.PfxQuestionAnswer> GetDefaultSecurityQuestions(string AccountNo);
        
        [OperationContract(Action="GetClientConfiguration", ReplyAction="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAnonymousAuthentication/Ano" +
            "nymousGetClientConfigurationResponse")]
        [FaultContractAttribute(typeof(PfxSecurityFaultException), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAnonymousAuthentication/Ano" +
            "nymousGetClientConfigurationPfxSecurityFaultExceptionFault", Name="PfxSecurityFaultException", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxServiceSystemFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAnonymousAuthentication/Ano" +
            "nymousGetClientConfigurationPfxServiceSystemFaultFault", Name="PfxServiceSystemFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxServiceValidationFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAnonymousAuthentication/Ano" +
            "nymousGetClientConfigurationPfxServiceValidationFaultFault", Name="PfxServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        Melrilix.ProSystemFx.Security.Sso.ClientConfigurationResponse AnonymousGetClientConfiguration(Melrilix.ProSystemFx.Security.Sso.ClientConfigurationRequest request);
        
        [OperationContract(Action="GenerateLockCode", ReplyAction="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAnonymousAuthentication/Gene" +
            "rateLockCodeResponse")]
        [FaultContractAttribute(typeof(PfxSecurityFaultException), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAnonymousAuthentication/Gene" +
            "rateLockCodePfxSecurityFaultExceptionFault", Name="PfxSecurityFaultException", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxServiceValidationFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAnonymousAuthentication/Gene" +
            "rateLockCodePfxServiceValidationFaultFault", Name="PfxServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxServiceSystemFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAnonymousAuthentication/Gene" +
            "rateLockCodePfxServiceSystemFaultFault", Name="PfxServiceSystemFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        Melrilix.ProSystemFx.Security.Sso.GenerateLockCodeResponse GenerateLockCode(Melrilix.ProSystemFx.Security.Sso.GenerateLockCodeRequest request);
        
        [OperationContract(Action="ResetPassword", ReplyAction="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAnonymousAuthentication/Reset" +
            "PasswordResponse")]
        [FaultContractAttribute(typeof(PfxServiceValidationFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAnonymousAuthentication/Reset" +
            "PasswordPfxServiceValidationFaultFault", Name="PfxServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxSecurityFaultException), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAnonymousAuthentication/Reset" +
            "PasswordPfxSecurityFaultExceptionFault", Name="PfxSecurityFaultException", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxServiceSystemFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAnonymousAuthentication/Reset" +
            "PasswordPfxServiceSystemFaultFault", Name="PfxServiceSystemFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        Melrilix.ProSystemFx.Security.Sso.ServerMaintenanceInfo ResetPassword(Melrilix.ProSystemFx.Security.Sso.ResetPasswordRequest request);
    }
}
