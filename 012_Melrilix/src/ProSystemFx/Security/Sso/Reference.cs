namespace Melrilix.ProSystemFx.Security.Sso
 {
    using System.Runtime.Serialization;
    using System;
    

    /// <summary>
    /// Used to indicate the password policy mode for an account.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PolicyMode", Namespace="http://MELRILIX.Pfx.Security.DataContracts/2007/07")]
    public enum PolicyMode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Default = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Custom = 1,
    }
    
    /// <summary>
    /// Used to define the policy requirement for password formats
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MustContainAtleastOne", Namespace="http://MELRILIX.Pfx.Security.DataContracts/2007/07")]
    public enum MustContainAtleastOne : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Number = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Uppercase = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Lowercase = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Specialcharacter = 4,
    }
    
    /// <summary>
    /// Server Maintenance status
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServerMaintenanceStatus", Namespace="http://MELRILIX.Pfx.Security.DataContracts/2007/07")]
    public enum ServerMaintenanceStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        S = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        I = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        U = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        N = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07", ConfigurationName="Melrilix.ProSystemFx.Security.Sso.IPinValidation", SessionMode=System.ServiceModel.SessionMode.NotAllowed)]
    public interface IPinValidation {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfxServiceHealth/GetServiceHealth", ReplyAction="http://tempuri.org/IPfxServiceHealth/GetServiceHealthResponse")]
        GetServiceHealthResponse GetServiceHealth(GetServiceHealthRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="IsValidPin", ReplyAction="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPinValidation/IsValidPinRespons" +
            "e")]
        [System.ServiceModel.FaultContractAttribute(typeof(PfxServiceSystemFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPinValidation/IsValidPinPfxS" +
            "erviceSystemFaultFault", Name="PfxServiceSystemFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [System.ServiceModel.FaultContractAttribute(typeof(PfxSecurityFaultException), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPinValidation/IsValidPinPfxS" +
            "ecurityFaultExceptionFault", Name="PfxSecurityFaultException", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [System.ServiceModel.FaultContractAttribute(typeof(PfxServiceValidationFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPinValidation/IsValidPinPfxS" +
            "erviceValidationFaultFault", Name="PfxServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        bool IsValidPin(string accountNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="ValidatePin", ReplyAction="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPinValidation/ValidatePi" +
            "nResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(PfxSecurityFaultException), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPinValidation/ValidatePi" +
            "nPfxSecurityFaultExceptionFault", Name="PfxSecurityFaultException", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [System.ServiceModel.FaultContractAttribute(typeof(PfxServiceSystemFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPinValidation/ValidatePi" +
            "nPfxServiceSystemFaultFault", Name="PfxServiceSystemFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [System.ServiceModel.FaultContractAttribute(typeof(PfxServiceValidationFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPinValidation/ValidatePi" +
            "nPfxServiceValidationFaultFault", Name="PfxServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        AuthenticationResponse ValidatePin(AuthenticationRequest request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07", ConfigurationName="Melrilix.ProSystemFx.Security.Sso.IPartialAuthentication", SessionMode=System.ServiceModel.SessionMode.NotAllowed)]
    public interface IPartialAuthentication {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfxServiceHealth/GetServiceHealth", ReplyAction="http://tempuri.org/IPfxServiceHealth/GetServiceHealthResponse")]
        GetServiceHealthResponse GetServiceHealth(GetServiceHealthRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="AcceptTermsOfUse", ReplyAction="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPartialAuthentication/PartialAccep" +
            "tTermsinPartialModeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(PfxServiceValidationFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPartialAuthentication/PartialAccep" +
            "tTermsinPartialModePfxServiceValidationFaultFault", Name="PfxServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [System.ServiceModel.FaultContractAttribute(typeof(PfxSecurityFaultException), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPartialAuthentication/PartialAccep" +
            "tTermsinPartialModePfxSecurityFaultExceptionFault", Name="PfxSecurityFaultException", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [System.ServiceModel.FaultContractAttribute(typeof(PfxServiceSystemFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPartialAuthentication/PartialAccep" +
            "tTermsinPartialModePfxServiceSystemFaultFault", Name="PfxServiceSystemFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        void PartialAcceptTermsinPartialMode(SaveTermsOfUseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllSecurityQuestions", ReplyAction="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPartialAuthentication/PartialGe" +
            "tAllSecurityQuestionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(PfxServiceSystemFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPartialAuthentication/PartialGe" +
            "tAllSecurityQuestionsPfxServiceSystemFaultFault", Name="PfxServiceSystemFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [System.ServiceModel.FaultContractAttribute(typeof(PfxServiceValidationFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPartialAuthentication/PartialGe" +
            "tAllSecurityQuestionsPfxServiceValidationFaultFault", Name="PfxServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [System.ServiceModel.FaultContractAttribute(typeof(PfxSecurityFaultException), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPartialAuthentication/PartialGe" +
            "tAllSecurityQuestionsPfxSecurityFaultExceptionFault", Name="PfxSecurityFaultException", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        System.Collections.ObjectModel.ReadOnlyCollection<PfxQuestionAnswer> PartialGetAllSecurityQuestions(string strLoginName, string strAccountNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="ChangePassword", ReplyAction="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPartialAuthentication/ChangePass" +
            "wordinPartialModeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(PfxServiceValidationFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPartialAuthentication/ChangePass" +
            "wordinPartialModePfxServiceValidationFaultFault", Name="PfxServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [System.ServiceModel.FaultContractAttribute(typeof(PfxSecurityFaultException), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPartialAuthentication/ChangePass" +
            "wordinPartialModePfxSecurityFaultExceptionFault", Name="PfxSecurityFaultException", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [System.ServiceModel.FaultContractAttribute(typeof(PfxServiceSystemFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPartialAuthentication/ChangePass" +
            "wordinPartialModePfxServiceSystemFaultFault", Name="PfxServiceSystemFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        void ChangePasswordinPartialMode(ChangePasswordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ChangePasswordQuestionAndAnswer", ReplyAction="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPartialAuthenticatio" +
            "n/PartialChangePasswordQuestionAndAnswerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(PfxSecurityFaultException), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPartialAuthenticatio" +
            "n/PartialChangePasswordQuestionAndAnswerPfxSecurityFaultExceptionFault", Name="PfxSecurityFaultException", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [System.ServiceModel.FaultContractAttribute(typeof(PfxServiceValidationFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPartialAuthenticatio" +
            "n/PartialChangePasswordQuestionAndAnswerPfxServiceValidationFaultFault", Name="PfxServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [System.ServiceModel.FaultContractAttribute(typeof(PfxServiceSystemFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPartialAuthenticatio" +
            "n/PartialChangePasswordQuestionAndAnswerPfxServiceSystemFaultFault", Name="PfxServiceSystemFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        void PartialChangePasswordQuestionAndAnswer(ChangePasswordQuestionAndAnswerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="PartialAuthChangeQuestionAndAnswer", ReplyAction="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPartialAuthenticat" +
            "ion/PartialAuthChangeQuestionAndAnswerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(PfxServiceValidationFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPartialAuthenticat" +
            "ion/PartialAuthChangeQuestionAndAnswerPfxServiceValidationFaultFault", Name="PfxServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [System.ServiceModel.FaultContractAttribute(typeof(PfxSecurityFaultException), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPartialAuthenticat" +
            "ion/PartialAuthChangeQuestionAndAnswerPfxSecurityFaultExceptionFault", Name="PfxSecurityFaultException", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [System.ServiceModel.FaultContractAttribute(typeof(PfxServiceSystemFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPartialAuthenticat" +
            "ion/PartialAuthChangeQuestionAndAnswerPfxServiceSystemFaultFault", Name="PfxServiceSystemFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        void PartialAuthChangeQuestionAndAnswer(string strLoginName, string strAccountNumber, System.Collections.ObjectModel.ReadOnlyCollection<PfxQuestionAnswer> pfxQuestionAnswerList);
        
        [System.ServiceModel.OperationContractAttribute(Action="LoadTermsOfUse", ReplyAction="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPartialAuthentication/LoadTer" +
            "msOfUseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(PfxSecurityFaultException), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPartialAuthentication/LoadTer" +
            "msOfUsePfxSecurityFaultExceptionFault", Name="PfxSecurityFaultException", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [System.ServiceModel.FaultContractAttribute(typeof(PfxServiceValidationFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPartialAuthentication/LoadTer" +
            "msOfUsePfxServiceValidationFaultFault", Name="PfxServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [System.ServiceModel.FaultContractAttribute(typeof(PfxServiceSystemFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPartialAuthentication/LoadTer" +
            "msOfUsePfxServiceSystemFaultFault", Name="PfxServiceSystemFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        PfxTermsOfUse LoadTermsOfUse();
        
        [System.ServiceModel.OperationContractAttribute(Action="LoadFirmConfiguration", ReplyAction="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPartialAuthentication/Load" +
            "FirmConfigurationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(PfxServiceValidationFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPartialAuthentication/Load" +
            "FirmConfigurationPfxServiceValidationFaultFault", Name="PfxServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [System.ServiceModel.FaultContractAttribute(typeof(PfxSecurityFaultException), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPartialAuthentication/Load" +
            "FirmConfigurationPfxSecurityFaultExceptionFault", Name="PfxSecurityFaultException", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [System.ServiceModel.FaultContractAttribute(typeof(PfxServiceSystemFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IPartialAuthentication/Load" +
            "FirmConfigurationPfxServiceSystemFaultFault", Name="PfxServiceSystemFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        LoadFirmConfigurationResponse LoadFirmConfiguration(string accountNumber);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07", ConfigurationName="Melrilix.ProSystemFx.Security.Sso.IProdProcAuthentication", SessionMode=System.ServiceModel.SessionMode.NotAllowed)]
    public interface IProdProcAuthentication {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfxServiceHealth/GetServiceHealth", ReplyAction="http://tempuri.org/IPfxServiceHealth/GetServiceHealthResponse")]
        GetServiceHealthResponse GetServiceHealth(GetServiceHealthRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Authenticate", ReplyAction="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IProdProcAuthentication/Pr" +
            "odProcAuthenticationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(PfxServiceSystemFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IProdProcAuthentication/Pr" +
            "odProcAuthenticationPfxServiceSystemFaultFault", Name="PfxServiceSystemFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [System.ServiceModel.FaultContractAttribute(typeof(PfxAuthenticationFaultException), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IProdProcAuthentication/Pr" +
            "odProcAuthenticationPfxAuthenticationFaultExceptionFault", Name="PfxAuthenticationFaultException", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        [System.ServiceModel.FaultContractAttribute(typeof(PfxServiceValidationFault), Action="http://MELRILIX.Pfx.Security.ServiceContracts/2007/07/IProdProcAuthentication/Pr" +
            "odProcAuthenticationPfxServiceValidationFaultFault", Name="PfxServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso")]
        ProdProcAuthenticationResponse ProdProcAuthentication(ProdProcAuthenticationRequest request);
    }
}
