using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
namespace Melrilix.ProSystemFx.Security.Sso {
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(Namespace="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07", ConfigurationName="Melrilix.ProSystemFx.Security.Sso.IAuthentication", SessionMode=SessionMode.NotAllowed)]
    public interface IAuthentication {
        
        [OperationContract(Action="http://tempuri.org/IPfxServiceHealth/GetServiceHealth", ReplyAction="http://tempuri.org/IPfxServiceHealth/GetServiceHealthResponse")]
        Melrilix.ProSystemFx.Security.Sso.GetServiceHealthResponse GetServiceHealth(Melrilix.ProSystemFx.Security.Sso.GetServiceHealthRequest request);
        
        [OperationContract(Action="Authenticate", ReplyAction="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/AuthenticateResponse")]
        [FaultContractAttribute(typeof(PfxServiceValidationFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/Authenticat" +
            "ePfxServiceValidationFaultFault", Name="PfxServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxServiceSystemFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/Authenticat" +
            "ePfxServiceSystemFaultFault", Name="PfxServiceSystemFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxSecurityFaultException), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/Authenticat" +
            "ePfxSecurityFaultExceptionFault", Name="PfxSecurityFaultException", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        Melrilix.ProSystemFx.Security.Sso.AuthenticationResponse Authenticate(Melrilix.ProSystemFx.Security.Sso.AuthenticationRequest request);
        
        [OperationContract(Action="SyncAuthenticate", ReplyAction="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/Sync" +
            "AuthenticateResponse")]
        [FaultContractAttribute(typeof(PfxServiceSystemFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/SyncA" +
            "uthenticatePfxServiceSystemFaultFault", Name="PfxServiceSystemFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxServiceValidationFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/SyncA" +
            "uthenticatePfxServiceValidationFaultFault", Name="PfxServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxSecurityFaultException), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/SyncA" +
            "uthenticatePfxSecurityFaultExceptionFault", Name="PfxSecurityFaultException", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        Melrilix.ProSystemFx.Security.Sso.AuthenticationResponse SyncAuthenticate(Melrilix.ProSystemFx.Security.Sso.AuthenticationRequest request);
        
        [OperationContract(Action="GetAllSecurityQuestions", ReplyAction="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/GetAl" +
            "lSecurityQuestionsResponse")]
        [FaultContractAttribute(typeof(PfxServiceValidationFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/GetAll" +
            "SecurityQuestionsPfxServiceValidationFaultFault", Name="PfxServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxSecurityFaultException), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/GetAll" +
            "SecurityQuestionsPfxSecurityFaultExceptionFault", Name="PfxSecurityFaultException", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxServiceSystemFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/GetAll" +
            "SecurityQuestionsPfxServiceSystemFaultFault", Name="PfxServiceSystemFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        System.Collections.ObjectModel.ReadOnlyCollection<Melrilix.ProSystemFx.Security.Sso.PfxQuestionAnswer> GetAllSecurityQuestions();
        
        [OperationContract(Action="GetAllDefaultSecurityQuestions", ReplyAction="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/" +
            "GetAllDefaultSecurityQuestionsResponse")]
        [FaultContractAttribute(typeof(PfxServiceSystemFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/" +
            "GetAllDefaultSecurityQuestionsPfxServiceSystemFaultFault", Name="PfxServiceSystemFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxServiceValidationFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/" +
            "GetAllDefaultSecurityQuestionsPfxServiceValidationFaultFault", Name="PfxServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxSecurityFaultException), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/" +
            "GetAllDefaultSecurityQuestionsPfxSecurityFaultExceptionFault", Name="PfxSecurityFaultException", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        System.Collections.ObjectModel.ReadOnlyCollection<Melrilix.ProSystemFx.Security.Sso.PfxQuestionAnswer> GetAllDefaultSecurityQuestions(string AccountNo);
        
        [OperationContract(Action="ChangePassword", ReplyAction="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/ChangePass" +
            "wordResponse")]
        [FaultContractAttribute(typeof(PfxServiceSystemFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/Change" +
            "PasswordPfxServiceSystemFaultFault", Name="PfxServiceSystemFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxSecurityFaultException), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/Change" +
            "PasswordPfxSecurityFaultExceptionFault", Name="PfxSecurityFaultException", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxServiceValidationFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/Change" +
            "PasswordPfxServiceValidationFaultFault", Name="PfxServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        void ChangePassword(Melrilix.ProSystemFx.Security.Sso.ChangePasswordRequest request);
        
        [OperationContract(Action="ChangePasswordQuestionAndAnswer", ReplyAction="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/Chan" +
            "gePasswordQuestionAndAnswerResponse")]
        [FaultContractAttribute(typeof(PfxServiceSystemFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/Chan" +
            "gePasswordQuestionAndAnswerPfxServiceSystemFaultFault", Name="PfxServiceSystemFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxServiceValidationFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/Chan" +
            "gePasswordQuestionAndAnswerPfxServiceValidationFaultFault", Name="PfxServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxSecurityFaultException), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/Chan" +
            "gePasswordQuestionAndAnswerPfxSecurityFaultExceptionFault", Name="PfxSecurityFaultException", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        void ChangePasswordQuestionAndAnswer(Melrilix.ProSystemFx.Security.Sso.ChangePasswordQuestionAndAnswerRequest request);
        
        [OperationContract(Action="UserOptionsChangeQuestionAndAnswer", ReplyAction="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/UserO" +
            "ptionsChangeQuestionAndAnswerResponse")]
        [FaultContractAttribute(typeof(PfxServiceSystemFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/UserO" +
            "ptionsChangeQuestionAndAnswerPfxServiceSystemFaultFault", Name="PfxServiceSystemFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxServiceValidationFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/UserO" +
            "ptionsChangeQuestionAndAnswerPfxServiceValidationFaultFault", Name="PfxServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxSecurityFaultException), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/UserO" +
            "ptionsChangeQuestionAndAnswerPfxSecurityFaultExceptionFault", Name="PfxSecurityFaultException", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        void UserOptionsChangeQuestionAndAnswer(Melrilix.ProSystemFx.Security.Sso.UserOptionChangeQuestionAndAnswerRequest request);
        
        [OperationContract(Action="ChangeQuestionAndAnswer", ReplyAction="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/Change" +
            "QuestionAndAnswerResponse")]
        [FaultContractAttribute(typeof(PfxServiceValidationFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/Change" +
            "QuestionAndAnswerPfxServiceValidationFaultFault", Name="PfxServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxSecurityFaultException), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/Change" +
            "QuestionAndAnswerPfxSecurityFaultExceptionFault", Name="PfxSecurityFaultException", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxServiceSystemFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/Change" +
            "QuestionAndAnswerPfxServiceSystemFaultFault", Name="PfxServiceSystemFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        void ChangeQuestionAndAnswer(string strLoginName, string strAccountNumber, System.Collections.ObjectModel.ReadOnlyCollection<Melrilix.ProSystemFx.Security.Sso.PfxQuestionAnswer> pfxQuestionAnswerList);
        
        [OperationContract(Action="GetDefaultAdminStaffGuid", ReplyAction="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/GetDe" +
            "faultAdminStaffGuidResponse")]
        [FaultContractAttribute(typeof(PfxServiceSystemFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/GetDe" +
            "faultAdminStaffGuidPfxServiceSystemFaultFault", Name="PfxServiceSystemFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxSecurityFaultException), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/GetDe" +
            "faultAdminStaffGuidPfxSecurityFaultExceptionFault", Name="PfxSecurityFaultException", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxServiceValidationFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/GetDe" +
            "faultAdminStaffGuidPfxServiceValidationFaultFault", Name="PfxServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        System.Guid GetDefaultAdminStaffGuid();
        
        [OperationContract(Action="UserOptionChangePassword", ReplyAction="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/UserO" +
            "ptionChangePasswordResponse")]
        [FaultContractAttribute(typeof(PfxServiceSystemFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/UserO" +
            "ptionChangePasswordPfxServiceSystemFaultFault", Name="PfxServiceSystemFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxSecurityFaultException), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/UserO" +
            "ptionChangePasswordPfxSecurityFaultExceptionFault", Name="PfxSecurityFaultException", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [FaultContractAttribute(typeof(PfxServiceValidationFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IAuthentication/UserO" +
            "ptionChangePasswordPfxServiceValidationFaultFault", Name="PfxServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        void UserOptionChangePassword(Melrilix.ProSystemFx.Security.Sso.UserOptionChangePasswordRequest request);
    }
}
