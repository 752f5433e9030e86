#define CODE_ANALYSIS

namespace MELRILIX.Pfx.TPI.SDK.ServerSide.Security
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using MELRILIX.Pfx.TPI.SDK.ServerSide.Common;
    using MELRILIX.Pfx.TPI.SDK.ServerSide.Common.Exception;
    using __Session = MELRILIX.Pfx.TPI.SDK.ServerSide.Utilities.ISessionService;
    using __Utility = MELRILIX.Pfx.TPI.SDK.ServerSide.Utilities.Utility;
    using __Anonymous = IAnonymousAuthenticationEx;
    using System.Runtime.InteropServices;


    /// <summary>
    /// Provides Authentication and creates authenticated sessions.
    /// </summary>
    [ComVisible(false)]
    public class AuthenticationManager : IAuthenticationManager
    {
        private const string FEATURENAME = "Security";
        
        /// <summary>
        /// Specifies whether the server is staging or client based installation.
        /// This value is obtained from constructor.
        /// </summary>
        private readonly InstallationType __installationType;
        private AuthenticationTicket __authenticationTicket;

        /// <summary>
        /// Authentication Ticket for the logged in user.
        /// </summary>
        public AuthenticationTicket AuthenticationTicket
        {
            get { return __authenticationTicket; }
        }

        /// <summary>
        /// Gives whether the Auto renewal of ticket is allowed.
        /// </summary>
        private bool __IsAutoRenewSessionAllowed;

        /// <summary>
        /// Specifies the internetProtocolAddress of the webrequest.
        /// </summary>
        private readonly string __internetProtocolAddress = string.Empty;

        /// <summary>
        /// Initializes a new instance of the AuthenticationManager class.
        /// </summary>
        /// <param name="internetProtocolAddress">Specifies the internetProtocolAddress of webRequest to the Practice CS APIs.</param>
        /// <param name="installationType">Specifies whether the server is staging or client installation.</param>
        /// <exception cref="PfxValidationException">This exception is thrown if the internetProtocolAddress is null/empty.</exception>
        public AuthenticationManager(string internetProtocolAddress, InstallationType installationType)
        {
            if (string.IsNullOrEmpty(internetProtocolAddress))
            {
                throw new PfxValidationException("50111", "internetProtocolAddress is null/empty");
            }

            __internetProtocolAddress = internetProtocolAddress;
            // NotSpecified is stored as ClientBased, so the ticket never carries NotSpecified as
            // its installation type.
            if (installationType == Common.InstallationType.NotSpecified)
            {
                installationType = Common.InstallationType.ClientBased;
            }
           
            __installationType = installationType;
        }

        /// <summary>
        /// Initializes a new instance of the AuthenticationManager class.
        /// </summary>
        /// <param name="internetProtocolAddress">Specifies the internetProtocolAddress of webRequest to the Practice CS APIs.</param>
        /// <param name="installationType">Specifies whether the server is staging or client installation.</param>
        /// <param name="IsAutoRenewSessionAllowed">Specifies whether the session has to be auto renewed.</param>
        /// <exception cref="PfxValidationException">This exception is thrown if the internetProtocolAddress is null/empty.</exception>
        public AuthenticationManager(string internetProtocolAddress, InstallationType installationType, bool IsAutoRenewSessionAllowed)
        {
            if (string.IsNullOrEmpty(internetProtocolAddress))
            {
                throw new PfxValidationException("50111", "internetProtocolAddress is null/empty");
            }

            __internetProtocolAddress = internetProtocolAddress;
            if (installationType == Common.InstallationType.NotSpecified)
            {
                installationType = Common.InstallationType.ClientBased;
            }
           
            __installationType = installationType;
            // This constructor alone sets auto renewal; the two-argument constructor leaves it
            // false, and every ticket created here copies this value.
            __IsAutoRenewSessionAllowed = IsAutoRenewSessionAllowed;
        }

        /// <summary>
        /// Logs in to PFX system using userName and password.
        /// </summary>
        /// <param name="credential">specifies the credential which has the name, password of the user.</param>
        /// <exception cref="PfxValidationException">This exception is thrown if any of the credentials are null/empty. </exception>
        public void Login(NamePasswordCredential credential)
        {
            // Validations
            if (string.IsNullOrEmpty(credential.UserName))
            {
                throw new PfxValidationException("50111", "userName is null/empty");
            }
            if (string.IsNullOrEmpty(credential.UserSid))
            {
                throw new PfxValidationException("50111", "credential.UserSid is null/empty");
            }
            if (string.IsNullOrEmpty(credential.AccountNumber))
            {
                throw new PfxValidationException("50111", "accountNumber is null/empty");
            }

            try
            {
                // The ticket's endpoint is not known yet, so login goes through the anonymous
                // client built from the constructor address and not through the session client.
                __Anonymous client = CreateInstance(__internetProtocolAddress, "Login");

                // ws call for Login
                var request = Transformer.CreateAuthenticationRequest(credential,
                  DateTime.Parse(DateTime.Now.ToString(CultureInfo.InvariantCulture.DateTimeFormat), CultureInfo.InvariantCulture.DateTimeFormat));
                var response = client.Authenticate(request);
                // The mode is read from the token claims and not from the request; Enum.Parse
                // throws when the claim is not a ModeOfAuthentication name, and that error reaches
                // the caller as a 50402 application exception.
                string authenticationMode = __Utility.GetClaimValue("AuthenticationMode", response.AuthenticationResponseEx.Token);
                // The ticket is replaced only after the call and the parse both succeed, so a
                // failed login keeps any earlier ticket.
                __authenticationTicket = Transformer.CreateAuthenticationTicket(
                    response, (ModeOfAuthentication)Enum.Parse(typeof(ModeOfAuthentication), authenticationMode), ProxyType.FormsAuthentication, 
                    __installationType, __internetProtocolAddress, __IsAutoRenewSessionAllowed);
            }
            catch (FaultException<Faults.ValidationFault> ex)
            {
                throw ExceptionHelper.GetPfxValidationException(ex);
            }
            catch (FaultException<Faults.SystemFaultContract> ex)
            {
                throw ExceptionHelper.GetPfxApplicationException(ex);
            }
            catch (Exception ex)
            {
                // Every other failure, including the network and the claim parse, is rethrown as
                // 50402 with only the message kept; the inner exception and stack trace are
                // dropped.
                PfxApplicationException systemFault = new PfxApplicationException("50402", ex.Message);
                throw systemFault;
            }
        }

          /// <summary>
        /// Loggins in to PFX system using userName and password.
        /// </summary>
        /// <param name="credential">specifies the credential which has the AccountNumber, userName and IdentityObject of the user.</param>
        /// <exception cref="PfxValidationException">This exception is thrown if any of the credentials are null/empty. </exception>
        [Obsolete("CallBackLogin is deprecated")]
        public void CallBackLogin(NamePasswordCredential credential)
        {
            // Validations
            if (string.IsNullOrEmpty(credential.AccountNumber))
            {
                throw new PfxValidationException("50111", "AccountNumber is null/empty");
            }
            // Either the user name or the email address is enough; the call is rejected only when
            // both are empty.
            if (string.IsNullOrEmpty(credential.UserName) && string.IsNullOrEmpty(credential.EmailAddress))
            {
                throw new PfxValidationException("50111", "UserName or Email Address is null/empty");
            }
            if (string.IsNullOrEmpty(credential.IdentityObject))
            {
                throw new PfxValidationException("50111", "IdentityObject is null/empty");
            }

            try
            {
                // The callback login uses the same "Login" API name as Login for the integrator
                // info and binding lookup.
                __Anonymous client = CreateInstance(__internetProtocolAddress, "Login");

                // ws call for Login
                AuthenticateRequestCB request = Transformer.CreateFederatedAuthenticationRequest(credential,
                  DateTime.Parse(DateTime.Now.ToString(CultureInfo.InvariantCulture.DateTimeFormat), CultureInfo.InvariantCulture.DateTimeFormat));
                AuthenticateResponseCB response = client.CallBackAuthenticate(request);
                string authenticationMode = __Utility.GetClaimValue("AuthenticationMode", response.CallBackAuthenticationResponse.Token);
                __authenticationTicket = Transformer.CreateAuthenticationTicket(
                    response, (ModeOfAuthentication)Enum.Parse(typeof(ModeOfAuthentication), authenticationMode), ProxyType.FormsAuthentication, 
                    __installationType, __internetProtocolAddress, __IsAutoRenewSessionAllowed);
            }
            catch (FaultException<Faults.ValidationFault> ex)
            {
                throw ExceptionHelper.GetPfxValidationException(ex);
            }
            catch (FaultException<Faults.SystemFaultContract> ex)
            {
                throw ExceptionHelper.GetPfxApplicationException(ex);
            }
            catch (Exception ex)
            {
                PfxApplicationException systemFault = new PfxApplicationException("50402", ex.Message);
                throw systemFault;
            }
        }

        /// <summary>
        /// Authenticates Notification request and creates an authenticated session.
        /// </summary>
        /// <param name="IntegratorAccountNo">Specifies the integratorID of the Integrator.</param>
        /// <param name="FirmAccountNo">Specifies the AccountNumber of the firm.</param>
        /// <param name="AuthenticationGUID">Specifies the notification GUID that is sent in the notification request.</param>
        /// <exception cref="PfxValidationException">This exception is thrown if any of the credentials are null/empty. </exception>
        public void Authenticate(string IntegratorAccountNo, string FirmAccountNo, Guid AuthenticationGUID)
        {
            // Validations
            if (string.IsNullOrEmpty(IntegratorAccountNo))
            {
                throw new PfxValidationException("50111", "Integrator account number is null/empty");
            }
            if (string.IsNullOrEmpty(FirmAccountNo))
            {
                throw new PfxValidationException("50111", "Firm account number is null/empty");
            }
            // Guid.Empty counts as a missing GUID, because a Guid cannot be null.
            if (Guid.Empty == AuthenticationGUID)
            {
                throw new PfxValidationException("50111", "Authentication GUID is null/empty");
            }
           try
            {
                // The notification login is registered under its own API name,
                // "NotificationAuthenticate", which sets the binding and integrator info for this
                // call.
                __Anonymous client = CreateInstance(__internetProtocolAddress, "NotificationAuthenticate");

                // ws call for notification authentication
                var request = Transformer.CreateNotificationAuthenticationRequest(
                    IntegratorAccountNo, FirmAccountNo, AuthenticationGUID,
                  DateTime.Parse(DateTime.Now.ToString(CultureInfo.InvariantCulture.DateTimeFormat), CultureInfo.InvariantCulture.DateTimeFormat));
                var response = client.NotificationAuthenticate(request);
                string authenticationMode = __Utility.GetClaimValue("AuthenticationMode", response.AuthenticationResponseEx.Token);
                __authenticationTicket = Transformer.CreateAuthenticationTicket(
                    response, (ModeOfAuthentication)Enum.Parse(typeof(ModeOfAuthentication), authenticationMode), ProxyType.FormsAuthentication, 
                    __installationType, __internetProtocolAddress, __IsAutoRenewSessionAllowed);
            }
            catch (FaultException<Faults.ValidationFault> ex)
            {
                throw ExceptionHelper.GetPfxValidationException(ex);
            }
            catch (FaultException<Faults.SystemFaultContract> ex)
            {
                throw ExceptionHelper.GetPfxApplicationException(ex);
            }
            catch (Exception ex)
            {
                PfxApplicationException systemFault = new PfxApplicationException("50402", ex.Message);
                throw systemFault;
            }
        }

        /// <summary>
        /// Logoffs PFX System.
        /// </summary>
        public void LogOff()
        {
            // The ticket is handed over as it stands; if no login has succeeded yet, it is null
            // here.
            __Utility.LogOff(__authenticationTicket);
        }

        #region Private Methods
        /// <summary>
        /// Creates the session client instance for the endpoint address held by the authentication ticket.
        /// </summary>
        /// <param name="authenticationTicket">Authentication ticket used for the duration of the session.</param>
        /// <exception cref="PfxValidationException">This exception is thrown if the authenticationTicket is null.</exception>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        private __Session CreateInstance(AuthenticationTicket authenticationTicket, string apiName)
        {
            if (authenticationTicket == null)
            {
                throw new PfxValidationException("50111", "authenticationTicket is null");
            }

            var info = __Utility.GetIntegratorInfo(FEATURENAME, apiName);
            string address = authenticationTicket.EndpointAddress + "/ServerSideSdk/01/Session";
            EndpointAddress endPointAddress = new EndpointAddress(address);
            if (address.ToLower().StartsWith("https"))
            {
                return new Utilities.SessionServiceClient(__Utility.GetPfxHttpsBinding(), endPointAddress, authenticationTicket,info);
            }
            else
            {
                return new Utilities.SessionServiceClient(__Utility.GetPfxBinding(), endPointAddress, authenticationTicket, info);
            }
        }

        /// <summary>
        /// Creates an anonymous authentication client for the given endpoint address.
        /// </summary>
        /// <param name="endpointAddress">Endpoint address for the authentication API.</param>
        /// <exception cref="PfxValidationException">This exception is thrown if the endpointAddress is null/empty.</exception>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        private __Anonymous CreateInstance(string endpointAddress, string apiName)
        {
            if (string.IsNullOrEmpty(endpointAddress))
            {
                throw new PfxValidationException("50111", "endpointAddress is null/empty");
            }

            var info = __Utility.GetIntegratorInfo(FEATURENAME, apiName);
            string address = endpointAddress + "/ServerSideSdk/01/AnonymousAuthentication";
            EndpointAddress endPointAddress = new EndpointAddress(address);
            // The lower-cased address lets the binding lookup pick the transport from the scheme
            // without regard to case.
            CustomBinding binding = __Utility.GetBinding(address.ToLower(), FEATURENAME, apiName);
            return new AnonymousAuthenticationExClient(binding, endPointAddress, info);
        }
        #endregion Private Methods
    }
}
