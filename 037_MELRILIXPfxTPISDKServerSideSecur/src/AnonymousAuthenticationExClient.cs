using System;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.CodeDom.Compiler;
using MELRILIX.Pfx.TPI.SDK.Common;

namespace MELRILIX.Pfx.TPI.SDK.ServerSide.Security
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AnonymousAuthenticationExClient : System.ServiceModel.ClientBase<MELRILIX.Pfx.TPI.SDK.ServerSide.Security.IAnonymousAuthenticationEx>, MELRILIX.Pfx.TPI.SDK.ServerSide.Security.IAnonymousAuthenticationEx
    {
        private MELRILIX.Pfx.TPI.SDK.Common.IntegratorInfo integratorLicenseKey;

        internal AnonymousAuthenticationExClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        internal AnonymousAuthenticationExClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress,
            MELRILIX.Pfx.TPI.SDK.Common.IntegratorInfo integratorLicenseKey) :
                base(binding, remoteAddress)
        {
            this.integratorLicenseKey = integratorLicenseKey;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AuthenticateResponse MELRILIX.Pfx.TPI.SDK.ServerSide.Security.IAnonymousAuthenticationEx.Authenticate(AuthenticateRequest request)
        {
            AuthenticateResponse result;

            if (integratorLicenseKey != null)
            {
                using (new OperationContextScope((IContextChannel)this.Channel))
                {
                    MELRILIX.Pfx.TPI.SDK.ServerSide.Utilities.Utility.AddCustomHeader(integratorLicenseKey);
                    result = this.Channel.Authenticate(request);
                }
            }
            else
            {
                return base.Channel.Authenticate(request);
            }
            
            return result;
        }
        
        public MELRILIX.Pfx.TPI.SDK.ServerSide.Security.AuthenticationResponseEx Authenticate(MELRILIX.Pfx.TPI.SDK.ServerSide.Security.AuthenticationRequestEx AuthenticationRequestEx)
        {
            MELRILIX.Pfx.TPI.SDK.ServerSide.Security.AuthenticateRequest inValue = new MELRILIX.Pfx.TPI.SDK.ServerSide.Security.AuthenticateRequest();
            inValue.AuthenticationRequestEx = AuthenticationRequestEx;
            MELRILIX.Pfx.TPI.SDK.ServerSide.Security.AuthenticateResponse retVal = ((MELRILIX.Pfx.TPI.SDK.ServerSide.Security.IAnonymousAuthenticationEx)(this)).Authenticate(inValue);
            return retVal.AuthenticationResponseEx;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AuthenticateResponse MELRILIX.Pfx.TPI.SDK.ServerSide.Security.IAnonymousAuthenticationEx.BatchAuthenticate(BatchAuthenticateRequest request)
        {
            AuthenticateResponse result;

            if (integratorLicenseKey != null)
            {
                using (new OperationContextScope((IContextChannel)this.Channel))
                {
                    MELRILIX.Pfx.TPI.SDK.ServerSide.Utilities.Utility.AddCustomHeader(integratorLicenseKey);
                    result = this.Channel.BatchAuthenticate(request);
                }
            }
            else
            {
                return base.Channel.BatchAuthenticate(request);
            }
            
            return result;
        }
        
        public MELRILIX.Pfx.TPI.SDK.ServerSide.Security.AuthenticationResponseEx BatchAuthenticate(MELRILIX.Pfx.TPI.SDK.ServerSide.Security.BatchAuthenticationRequest BatchAuthenticationRequest)
        {
            MELRILIX.Pfx.TPI.SDK.ServerSide.Security.BatchAuthenticateRequest inValue = new MELRILIX.Pfx.TPI.SDK.ServerSide.Security.BatchAuthenticateRequest();
            inValue.BatchAuthenticationRequest = BatchAuthenticationRequest;
            MELRILIX.Pfx.TPI.SDK.ServerSide.Security.AuthenticateResponse retVal = ((MELRILIX.Pfx.TPI.SDK.ServerSide.Security.IAnonymousAuthenticationEx)(this)).BatchAuthenticate(inValue);
            return retVal.AuthenticationResponseEx;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AuthenticateResponseCB MELRILIX.Pfx.TPI.SDK.ServerSide.Security.IAnonymousAuthenticationEx.CallBackAuthenticate(AuthenticateRequestCB request)
        {
            AuthenticateResponseCB result;

            if (integratorLicenseKey != null)
            {
                using (new OperationContextScope((IContextChannel)this.Channel))
                {
                    MELRILIX.Pfx.TPI.SDK.ServerSide.Utilities.Utility.AddCustomHeader(integratorLicenseKey);
                    result = this.Channel.CallBackAuthenticate(request);
                }
            }
            else
            {
                return base.Channel.CallBackAuthenticate(request);
            }

            return result;
        }
        
        public MELRILIX.Pfx.TPI.SDK.ServerSide.Security.CallBackAuthenticationResponse CallBackAuthenticate(MELRILIX.Pfx.TPI.SDK.ServerSide.Security.CallBackAuthenticationRequest CallBackAuthenticationRequest)
        {
            MELRILIX.Pfx.TPI.SDK.ServerSide.Security.AuthenticateRequestCB inValue = new MELRILIX.Pfx.TPI.SDK.ServerSide.Security.AuthenticateRequestCB();
            inValue.CallBackAuthenticationRequest = CallBackAuthenticationRequest;
            MELRILIX.Pfx.TPI.SDK.ServerSide.Security.AuthenticateResponseCB retVal = ((MELRILIX.Pfx.TPI.SDK.ServerSide.Security.IAnonymousAuthenticationEx)(this)).CallBackAuthenticate(inValue);
            return retVal.CallBackAuthenticationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AuthenticateResponse MELRILIX.Pfx.TPI.SDK.ServerSide.Security.IAnonymousAuthenticationEx.KeyAuthenticate(KeyAuthenticationRequest request)
        {
            AuthenticateResponse result;

            if (integratorLicenseKey != null)
            {
                using (new OperationContextScope((IContextChannel)this.Channel))
                {
                    MELRILIX.Pfx.TPI.SDK.ServerSide.Utilities.Utility.AddCustomHeader(integratorLicenseKey);
                    result = this.Channel.KeyAuthenticate(request);
                }
            }
            else
            {
                return base.Channel.KeyAuthenticate(request);
            }

            return result;
        }
        
        public MELRILIX.Pfx.TPI.SDK.ServerSide.Security.AuthenticationResponseEx KeyAuthenticate(MELRILIX.Pfx.TPI.SDK.ServerSide.Security.KeyAuthenticationRequestEx KeyAuthenticationRequestEx)
        {
            MELRILIX.Pfx.TPI.SDK.ServerSide.Security.KeyAuthenticationRequest inValue = new MELRILIX.Pfx.TPI.SDK.ServerSide.Security.KeyAuthenticationRequest();
            inValue.KeyAuthenticationRequestEx = KeyAuthenticationRequestEx;
            MELRILIX.Pfx.TPI.SDK.ServerSide.Security.AuthenticateResponse retVal = ((MELRILIX.Pfx.TPI.SDK.ServerSide.Security.IAnonymousAuthenticationEx)(this)).KeyAuthenticate(inValue);
            return retVal.AuthenticationResponseEx;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AuthenticateResponse MELRILIX.Pfx.TPI.SDK.ServerSide.Security.IAnonymousAuthenticationEx.NotificationAuthenticate(NotificationAuthenticationRequest request)
        {
            AuthenticateResponse result;

            if (integratorLicenseKey != null)
            {
                using (new OperationContextScope((IContextChannel)this.Channel))
                {
                    MELRILIX.Pfx.TPI.SDK.ServerSide.Utilities.Utility.AddCustomHeader(integratorLicenseKey);
                    result = this.Channel.NotificationAuthenticate(request);
                }
            }
            else
            {
                return base.Channel.NotificationAuthenticate(request);
            }

            return result;
        }
        
        public MELRILIX.Pfx.TPI.SDK.ServerSide.Security.AuthenticationResponseEx NotificationAuthenticate(MELRILIX.Pfx.TPI.SDK.ServerSide.Security.NotificationAuthenticationRequestEx NotificationAuthenticationRequestEx)
        {
            MELRILIX.Pfx.TPI.SDK.ServerSide.Security.NotificationAuthenticationRequest inValue = new MELRILIX.Pfx.TPI.SDK.ServerSide.Security.NotificationAuthenticationRequest();
            inValue.NotificationAuthenticationRequestEx = NotificationAuthenticationRequestEx;
            MELRILIX.Pfx.TPI.SDK.ServerSide.Security.AuthenticateResponse retVal = ((MELRILIX.Pfx.TPI.SDK.ServerSide.Security.IAnonymousAuthenticationEx)(this)).NotificationAuthenticate(inValue);
            return retVal.AuthenticationResponseEx;
        }

        public GetServiceHealthResponse GetServiceHealth(GetServiceHealthRequest request)
        {
            throw new NotImplementedException();
        }
    }

}
