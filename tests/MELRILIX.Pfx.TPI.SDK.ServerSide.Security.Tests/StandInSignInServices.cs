// Plain stand-ins for the product's sign-in service (IAnonymousAuthenticationEx) and its session service,
// which are not here, hosted by the tests on 127.0.0.1. Sign-in refuses a request that carries no
// integrator licence key (the IntegratorInfo header; no key file is here, so every sign-in is refused), and
// answers one that does with a SAML token naming the user and the authentication mode. The session service
// notes the tokens it logs off.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using MELRILIX.Pfx.TPI.SDK.Faults;
using MELRILIX.Pfx.TPI.SDK.ServerSide.Utilities;

namespace MELRILIX.Pfx.TPI.SDK.ServerSide.Security.Tests
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class StandInSignInService : IAnonymousAuthenticationEx
    {
        public string Mode = "Forms";

        string Token(string user)
        {
            return "<saml:Assertion xmlns:saml=\"urn:oasis:names:tc:SAML:1.0:assertion\"><saml:AttributeStatement>" +
                "<saml:Attribute AttributeName=\"Name\"><saml:AttributeValue>" + user + "</saml:AttributeValue></saml:Attribute>" +
                "<saml:Attribute AttributeName=\"AuthenticationMode\"><saml:AttributeValue>" + Mode + "</saml:AttributeValue></saml:Attribute>" +
                "</saml:AttributeStatement></saml:Assertion>";
        }

        static AuthenticateResponse Response(string token)
        {
            return new AuthenticateResponse { AuthenticationResponseEx = new AuthenticationResponseEx { Token = token } };
        }

        public readonly List<string> Refused = new List<string>();

        void RequireIntegratorLicenseKey(string user)
        {
            if (OperationContext.Current.IncomingMessageHeaders.FindHeader("IntegratorInfo", Utility.HeaderNamespace) < 0)
            {
                Refused.Add(user);
                throw new FaultException<ValidationFault>(new ValidationFault { ErrorId = "50110", ErrorMessage = "No integrator licence key" });
            }
        }

        public AuthenticateResponse Authenticate(AuthenticateRequest request)
        {
            RequireIntegratorLicenseKey(request.AuthenticationRequestEx.UserName);
            return Response(Token(request.AuthenticationRequestEx.Realm + "\\" + request.AuthenticationRequestEx.UserName));
        }

        public AuthenticateResponse NotificationAuthenticate(NotificationAuthenticationRequest request)
        {
            RequireIntegratorLicenseKey(request.NotificationAuthenticationRequestEx.FirmAccountNo);
            return Response(Token(request.NotificationAuthenticationRequestEx.FirmAccountNo));
        }

        public AuthenticateResponseCB CallBackAuthenticate(AuthenticateRequestCB request) { throw new NotSupportedException(); }
        public AuthenticateResponse BatchAuthenticate(BatchAuthenticateRequest request) { throw new NotSupportedException(); }
        public AuthenticateResponse KeyAuthenticate(KeyAuthenticationRequest request) { throw new NotSupportedException(); }
        public GetServiceHealthResponse GetServiceHealth(GetServiceHealthRequest request) { throw new NotSupportedException(); }
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class StandInSessionService : ISessionService
    {
        public List<string> LoggedOff = new List<string>();

        public void LogOff()
        {
            var headers = OperationContext.Current.IncomingMessageHeaders;
            LoggedOff.Add(headers.GetHeader<string>(headers.FindHeader("Security", string.Empty)));
        }
    }
}
