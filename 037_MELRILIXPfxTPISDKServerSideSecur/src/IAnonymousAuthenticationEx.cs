using System.CodeDom.Compiler;
using System.ServiceModel;
using System.Xml.Serialization;
using MELRILIX.Pfx.TPI.SDK.Faults;

namespace MELRILIX.Pfx.TPI.SDK.ServerSide.Security {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://Melrilix.ProSystemFx.Sdk.ServiceContracts/2010/06", ConfigurationName="MELRILIX.Pfx.TPI.SDK.ServerSide.Security.IAnonymousAuthenticationEx", SessionMode=System.ServiceModel.SessionMode.NotAllowed)]
    public interface IAnonymousAuthenticationEx {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfxServiceHealth/GetServiceHealth", ReplyAction="http://tempuri.org/IPfxServiceHealth/GetServiceHealthResponse")]
        MELRILIX.Pfx.TPI.SDK.ServerSide.Security.GetServiceHealthResponse GetServiceHealth(MELRILIX.Pfx.TPI.SDK.ServerSide.Security.GetServiceHealthRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Authenticate", ReplyAction="http://Melrilix.ProSystemFx.Sdk.ServiceContracts/2010/06/IAnonymousAuthenticationEx/" +
            "AuthenticateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.TPI.SDK.Faults.SystemFaultContract), Action="http://Melrilix.ProSystemFx.Sdk.ServiceContracts/2010/06/IAnonymousAuthenticationEx/" +
            "AuthenticateSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://Melrilix.ProSystemFx.Sdk.FaultContracts/2010/06")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.TPI.SDK.Faults.ValidationFault), Action="http://Melrilix.ProSystemFx.Sdk.ServiceContracts/2010/06/IAnonymousAuthenticationEx/" +
            "AuthenticateValidationFaultFault", Name="ValidationFault", Namespace="http://Melrilix.ProSystemFx.Sdk.FaultContracts/2010/06")]
        MELRILIX.Pfx.TPI.SDK.ServerSide.Security.AuthenticateResponse Authenticate(MELRILIX.Pfx.TPI.SDK.ServerSide.Security.AuthenticateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="CallBackAuthenticate", ReplyAction="http://Melrilix.ProSystemFx.Sdk.ServiceContracts/2010/06/IAnonymousAuthenticationEx/" +
            "CallBackAuthenticateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.TPI.SDK.Faults.SystemFaultContract), Action="http://Melrilix.ProSystemFx.Sdk.ServiceContracts/2010/06/IAnonymousAuthenticationEx/" +
            "CallBackAuthenticateSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://Melrilix.ProSystemFx.Sdk.FaultContracts/2010/06")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.TPI.SDK.Faults.ValidationFault), Action="http://Melrilix.ProSystemFx.Sdk.ServiceContracts/2010/06/IAnonymousAuthenticationEx/" +
            "CallBackAuthenticateValidationFaultFault", Name="ValidationFault", Namespace="http://Melrilix.ProSystemFx.Sdk.FaultContracts/2010/06")]
        MELRILIX.Pfx.TPI.SDK.ServerSide.Security.AuthenticateResponseCB CallBackAuthenticate(MELRILIX.Pfx.TPI.SDK.ServerSide.Security.AuthenticateRequestCB request);
        
        [System.ServiceModel.OperationContractAttribute(Action="BatchAuthenticate", ReplyAction="http://Melrilix.ProSystemFx.Sdk.ServiceContracts/2010/06/IAnonymousAuthenticationEx/" +
            "BatchAuthenticateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.TPI.SDK.Faults.SystemFaultContract), Action="http://Melrilix.ProSystemFx.Sdk.ServiceContracts/2010/06/IAnonymousAuthenticationEx/" +
            "BatchAuthenticateSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://Melrilix.ProSystemFx.Sdk.FaultContracts/2010/06")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.TPI.SDK.Faults.ValidationFault), Action="http://Melrilix.ProSystemFx.Sdk.ServiceContracts/2010/06/IAnonymousAuthenticationEx/" +
            "BatchAuthenticateValidationFaultFault", Name="ValidationFault", Namespace="http://Melrilix.ProSystemFx.Sdk.FaultContracts/2010/06")]
        MELRILIX.Pfx.TPI.SDK.ServerSide.Security.AuthenticateResponse BatchAuthenticate(MELRILIX.Pfx.TPI.SDK.ServerSide.Security.BatchAuthenticateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="KeyAuthenticate", ReplyAction="http://Melrilix.ProSystemFx.Sdk.ServiceContracts/2010/06/IAnonymousAuthenticationEx/" +
            "KeyAuthenticateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.TPI.SDK.Faults.ValidationFault), Action="http://Melrilix.ProSystemFx.Sdk.ServiceContracts/2010/06/IAnonymousAuthenticationEx/" +
            "KeyAuthenticateValidationFaultFault", Name="ValidationFault", Namespace="http://Melrilix.ProSystemFx.Sdk.FaultContracts/2010/06")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.TPI.SDK.Faults.SystemFaultContract), Action="http://Melrilix.ProSystemFx.Sdk.ServiceContracts/2010/06/IAnonymousAuthenticationEx/" +
            "KeyAuthenticateSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://Melrilix.ProSystemFx.Sdk.FaultContracts/2010/06")]
        MELRILIX.Pfx.TPI.SDK.ServerSide.Security.AuthenticateResponse KeyAuthenticate(MELRILIX.Pfx.TPI.SDK.ServerSide.Security.KeyAuthenticationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="NotificationAuthenticate", ReplyAction="http://Melrilix.ProSystemFx.Sdk.ServiceContracts/2010/06/IAnonymousAuthenticationEx/" +
            "NotificationAuthenticateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.TPI.SDK.Faults.SystemFaultContract), Action="http://Melrilix.ProSystemFx.Sdk.ServiceContracts/2010/06/IAnonymousAuthenticationEx/" +
            "NotificationAuthenticateSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://Melrilix.ProSystemFx.Sdk.FaultContracts/2010/06")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.TPI.SDK.Faults.ValidationFault), Action="http://Melrilix.ProSystemFx.Sdk.ServiceContracts/2010/06/IAnonymousAuthenticationEx/" +
            "NotificationAuthenticateValidationFaultFault", Name="ValidationFault", Namespace="http://Melrilix.ProSystemFx.Sdk.FaultContracts/2010/06")]
        MELRILIX.Pfx.TPI.SDK.ServerSide.Security.AuthenticateResponse NotificationAuthenticate(MELRILIX.Pfx.TPI.SDK.ServerSide.Security.NotificationAuthenticationRequest request);
    }

}
