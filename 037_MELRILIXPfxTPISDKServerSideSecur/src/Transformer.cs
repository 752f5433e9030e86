/*
 * Validates caller input and turns it into the message contracts that the authentication client
 * sends, and turns the replies back into AuthenticationTicket objects. All methods are static and
 * share no state. Each method checks its arguments in order and throws PfxValidationException with
 * code "50111" at the first failed check, so only the message text tells which check failed. The
 * request builders fill the wrappers taken by Authenticate, CallBackAuthenticate and
 * NotificationAuthenticate. The ticket builders copy a token from an Authenticate,
 * CallBackAuthenticate or RenewSession reply and combine it with connection settings the caller
 * supplies.
 */
using MELRILIX.Pfx.TPI.SDK.ServerSide.Common;
using MELRILIX.Pfx.TPI.SDK.ServerSide.Utilities;
using System;

namespace MELRILIX.Pfx.TPI.SDK.ServerSide.Security
{
    /// <summary>
    /// Holds no instance data, and every member is static, so instances serve no purpose.
    /// </summary>
    class Transformer
    {
        #region public methods
        /// <summary>
        /// Builds the wrapper for the name-and-password Authenticate call. UserName, UserSid and
        /// AccountNumber must be non-empty, and the time stamp must be set.
        /// </summary>
        public static AuthenticateRequest CreateAuthenticationRequest(NamePasswordCredential credential, DateTime clientTimeStamp)
        {
            if (credential == null)
                throw new PfxValidationException("50111", "credential is null");
            if (string.IsNullOrEmpty(credential.UserName))
                throw new PfxValidationException("50111", "credential.UserName is null/empty");
            if (string.IsNullOrEmpty(credential.UserSid))
                throw new PfxValidationException("50111", "credential.UserSid is null/empty");
            if (string.IsNullOrEmpty(credential.AccountNumber))
                throw new PfxValidationException("50111", "credential.AccountNumber is null/empty");
            // DateTime is a value type and cannot be null, so DateTime.MinValue, the default
            // value, is treated as an unset time stamp.
            if (clientTimeStamp == DateTime.MinValue)
                throw new PfxValidationException("50111", "clientTimeStamp is null/empty");

            AuthenticateRequest request = new AuthenticateRequest();
            request.AuthenticationRequestEx = new AuthenticationRequestEx();
            request.AuthenticationRequestEx.UserName = credential.UserName;
            request.AuthenticationRequestEx.UserSid = credential.UserSid;
            // Password is copied without any check, so a null or empty password passes through as
            // given.
            request.AuthenticationRequestEx.Password = credential.Password;
            // The account number travels in the Realm field of the request.
            request.AuthenticationRequestEx.Realm = credential.AccountNumber;
            request.AuthenticationRequestEx.ClientTimeStamp = clientTimeStamp;
            request.AuthenticationRequestEx.IsADLogin = credential.IsADLogin;
            return request;
        }

        /// <summary>
        /// Accepts any AuthenticateResponse. Authenticate, BatchAuthenticate, KeyAuthenticate and
        /// NotificationAuthenticate all return this type, so tickets for all four calls are built
        /// here.
        /// </summary>
        public static AuthenticationTicket CreateAuthenticationTicket(AuthenticateResponse response, ModeOfAuthentication authenticationMode, ProxyType proxyType, InstallationType installationType, string endpointAddress, bool isAutoRenewSessionAllowed)
        {
            if (response == null)
                throw new PfxValidationException("50111", "response is null");
            // The None member of each enum means no value was chosen, so it is rejected like a
            // null argument.
            if (authenticationMode == ModeOfAuthentication.None)
                throw new PfxValidationException("50111", "authenticationMode is None");
            if (proxyType == ProxyType.None)
                throw new PfxValidationException("50111", "proxyType is None");
            if (installationType == InstallationType.None)
                throw new PfxValidationException("50111", "installationType is None");
            if (string.IsNullOrEmpty(endpointAddress))
                throw new PfxValidationException("50111", "endpointAddress is null/empty");

            // Only the response itself is checked. A response whose AuthenticationResponseEx is
            // null raises a NullReferenceException here instead of a PfxValidationException.
            AuthenticationTicket ticket = new AuthenticationTicket(response.AuthenticationResponseEx.Token);
            ticket.AuthenticationMode = authenticationMode;
            ticket.ProxyType = proxyType;
            ticket.InstallationType = installationType;
            ticket.EndpointAddress = endpointAddress;
            // The flag is not validated, and both values are stored as given.
            ticket.IsAutoRenewSessionAllowed = isAutoRenewSessionAllowed;
                
            return ticket;
        }
        #endregion

        #region internal methods
        /// <summary>
        /// Builds the CallBackAuthenticate wrapper. No password is used. Either UserName or
        /// EmailAddress is enough, so UserName null with EmailAddress set passes, while both empty
        /// fails. IdentityObject and AccountNumber are always required.
        /// </summary>
        internal static AuthenticateRequestCB CreateFederatedAuthenticationRequest(NamePasswordCredential credential, DateTime dateTime)
        {
            if (credential == null)
                throw new PfxValidationException("50111", "credential is null");
            if (string.IsNullOrEmpty(credential.AccountNumber))
                throw new PfxValidationException("50111", "AccountNumber is null/empty");
            if (string.IsNullOrEmpty(credential.UserName) && string.IsNullOrEmpty(credential.EmailAddress))
                throw new PfxValidationException("50111", "UserName or Email Address is null/empty");
            if (string.IsNullOrEmpty(credential.IdentityObject))
                throw new PfxValidationException("50111", "IdentityObject is null/empty");
            if (dateTime == DateTime.MinValue)
                throw new PfxValidationException("50111", "clientTimeStamp is null/empty");

            AuthenticateRequestCB request = new AuthenticateRequestCB();
            request.CallBackAuthenticationRequest = new CallBackAuthenticationRequest();
            // UserName goes to UserID and may be null when only an email address was given.
            request.CallBackAuthenticationRequest.UserID = credential.UserName;
            request.CallBackAuthenticationRequest.AccountNumber = credential.AccountNumber;
            request.CallBackAuthenticationRequest.EmailAddress = credential.EmailAddress;
            request.CallBackAuthenticationRequest.IdentityObject = credential.IdentityObject;
            request.CallBackAuthenticationRequest.ClientTimeStamp = dateTime;
            return request;
        }

        /// <summary>
        /// Overload for CallBackAuthenticate replies. It runs the same checks as the public
        /// overload, and the address argument is stored as EndpointAddress, which matches the field
        /// named in its error message.
        /// </summary>
        internal static AuthenticationTicket CreateAuthenticationTicket(AuthenticateResponseCB response, ModeOfAuthentication modeOfAuthentication, ProxyType proxyType, InstallationType installationType, string internetProtocolAddress, bool isAutoRenewSessionAllowed)
        {
            if (response == null)
                throw new PfxValidationException("50111", "response is null");
            if (modeOfAuthentication == ModeOfAuthentication.None)
                throw new PfxValidationException("50111", "authenticationMode is None");
            if (proxyType == ProxyType.None)
                throw new PfxValidationException("50111", "proxyType is None");
            if (installationType == InstallationType.None)
                throw new PfxValidationException("50111", "installationType is None");
            if (string.IsNullOrEmpty(internetProtocolAddress))
                throw new PfxValidationException("50111", "endpointAddress is null/empty");

            // The token comes from CallBackAuthenticationResponse. A null inner response throws a
            // NullReferenceException rather than a validation error.
            AuthenticationTicket ticket = new AuthenticationTicket(response.CallBackAuthenticationResponse.Token);
            ticket.AuthenticationMode = modeOfAuthentication;
            ticket.ProxyType = proxyType;
            ticket.InstallationType = installationType;
            ticket.EndpointAddress = internetProtocolAddress;
            ticket.IsAutoRenewSessionAllowed = isAutoRenewSessionAllowed;
            return ticket;
        }

        /// <summary>
        /// Overload for RenewSession replies, so a renewed session yields a new ticket with the
        /// same settings the caller passes in again.
        /// </summary>
        internal static AuthenticationTicket CreateAuthenticationTicket(RenewSessionResponse response, ModeOfAuthentication modeOfAuthentication, ProxyType proxyType, InstallationType installationType, string internetProtocolAddress, bool isAutoRenewSessionAllowed)
        {
            if (response == null)
                throw new PfxValidationException("50111", "response is null");
            if (modeOfAuthentication == ModeOfAuthentication.None)
                throw new PfxValidationException("50111", "authenticationMode is None");
            if (proxyType == ProxyType.None)
                throw new PfxValidationException("50111", "proxyType is None");
            if (installationType == InstallationType.None)
                throw new PfxValidationException("50111", "installationType is None");
            if (string.IsNullOrEmpty(internetProtocolAddress))
                throw new PfxValidationException("50111", "endpointAddress is null/empty");

            // The new token is read from RenewSessionResponseEx.
            AuthenticationTicket ticket = new AuthenticationTicket(response.RenewSessionResponseEx.Token);
            ticket.AuthenticationMode = modeOfAuthentication;
            ticket.ProxyType = proxyType;
            ticket.InstallationType = installationType;
            ticket.EndpointAddress = internetProtocolAddress;
            ticket.IsAutoRenewSessionAllowed = isAutoRenewSessionAllowed;
            return ticket;
        }

        /// <summary>
        /// Builds the NotificationAuthenticate wrapper from two account numbers, a notification id
        /// and a time stamp.
        /// </summary>
        public static NotificationAuthenticationRequest CreateNotificationAuthenticationRequest(string IntegratorAccountNo, string FirmAccountNo, Guid NotificationGUID, DateTime clientTimeStamp)
        {
            // NotificationGUID is never checked, so Guid.Empty is accepted and sent as is.
            if (String.IsNullOrEmpty(IntegratorAccountNo))
                throw new PfxValidationException("50111", "IntegratorAccountNo is null/empty");
            if (String.IsNullOrEmpty(FirmAccountNo))
                throw new PfxValidationException("50111", "FirmAccountNo is null/empty");
            if (clientTimeStamp == DateTime.MinValue)
                throw new PfxValidationException("50111", "clientTimeStamp is null/empty");

            NotificationAuthenticationRequest request = new NotificationAuthenticationRequest();
            request.NotificationAuthenticationRequestEx = new NotificationAuthenticationRequestEx();
            request.NotificationAuthenticationRequestEx.IntegratorAccountNo = IntegratorAccountNo;
            request.NotificationAuthenticationRequestEx.FirmAccountNo = FirmAccountNo;
            request.NotificationAuthenticationRequestEx.NotificationGUID = NotificationGUID;
            request.NotificationAuthenticationRequestEx.ClientTimeStamp = clientTimeStamp;
            return request;
        }

        #endregion
    }
}
