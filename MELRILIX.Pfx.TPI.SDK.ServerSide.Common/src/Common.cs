/*
 * Holds the server-side SDK's session and error types. AuthenticationTicket keeps the sign-in
 * token together with the endpoint and mode it came from, and Utility.LogOff builds the session
 * service's address from its EndpointAddress. The ticket and credential classes are hidden from
 * COM but implement the COM-visible CCW interfaces, so COM callers see only the members those
 * interfaces list. ExceptionHelper turns WCF typed faults into PfxValidationException or
 * PfxApplicationException, keeping the fault's ErrorId as the code.
 */
using System;
using System.Runtime.InteropServices;

namespace MELRILIX.Pfx.TPI.SDK.ServerSide.Common
{
    /// <summary>Whether the server is a staging or a client based installation.</summary>
    public enum InstallationType
    {
        /// <summary>
        /// None and NotSpecified are separate values, 0 and 1, so a check for one does not catch
        /// the other.
        /// </summary>
        None,
        NotSpecified,
        ClientBased,
        Staging
    }

    /// <summary>How the user signed in; the sign-in service names it in the token's "AuthenticationMode" claim.</summary>
    public enum ModeOfAuthentication
    {
        None,
        Forms,
        Windows,
        Federated
    }

    public enum ProxyType
    {
        None,
        FormsAuthentication
    }

    public enum PlatformType
    {
        O_Add_in
    }

    public enum PartnerType
    {
        O_Add_in
    }

    /// <summary>The signed-in session: the sign-in service's token and where and how it was had.</summary>
    [ComVisible(false)]
    public class AuthenticationTicket : CCW.IAuthenticationTicket
    {
        /// <summary>
        /// The token is fixed at construction; the other properties are set afterwards.
        /// </summary>
        public AuthenticationTicket(string token)
        {
            Token = token;
        }

        public string Token { get; private set; }
        public ModeOfAuthentication AuthenticationMode { get; set; }
        public ProxyType ProxyType { get; set; }
        public InstallationType InstallationType { get; set; }
        /// <summary>
        /// Utility.LogOff appends "/ServerSideSdk/01/Session" to this value, so it must be a base
        /// address without a trailing slash, or the path gets a double slash.
        /// </summary>
        public string EndpointAddress { get; set; }
        public bool IsAutoRenewSessionAllowed { get; set; }
    }

    [ComVisible(false)]
    public class NamePasswordCredential : CCW.INamePasswordCredential
    {
        /// <summary>
        /// Only UserName, UserSid, AccountNumber and Password reach COM through
        /// INamePasswordCredential; EmailAddress, IdentityObject and IsADLogin are visible to .NET
        /// callers only.
        /// </summary>
        public string UserName { get; set; }
        public string UserSid { get; set; }
        public string AccountNumber { get; set; }
        public string Password { get; set; }
        public string EmailAddress { get; set; }
        public string IdentityObject { get; set; }
        public bool IsADLogin { get; set; }
    }

    public interface IAuthenticationManager
    {
        AuthenticationTicket AuthenticationTicket { get; }
        void Login(NamePasswordCredential credential);
        void Authenticate(string IntegratorAccountNo, string FirmAccountNo, Guid AuthenticationGUID);
        void LogOff();
    }

    /// <summary>Wrong input, or the service's validation fault; the code says what failed.</summary>
    [Serializable]
    public class PfxValidationException : System.Exception
    {
        /// <summary>
        /// The code is kept as text, exactly as the fault's ErrorId gives it, not as a number.
        /// </summary>
        public PfxValidationException(string errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public string ErrorCode { get; private set; }
    }

    /// <summary>A failed call, or the service's system fault.</summary>
    [Serializable]
    public class PfxApplicationException : System.Exception
    {
        public PfxApplicationException(string errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public string ErrorCode { get; private set; }
    }
}

namespace MELRILIX.Pfx.TPI.SDK.ServerSide.Common.CCW
{
    /// <summary>
    /// Each CCW interface has its own fixed GUID. The two here differ only in the last digit, and
    /// changing either one breaks COM clients built against it.
    /// </summary>
    [ComVisible(true)]
    [Guid("9E2B6C1D-3A4F-4B8E-8D7C-5F1A2B3C4D61")]
    public interface IAuthenticationTicket
    {
        string Token { get; }
        string EndpointAddress { get; }
    }

    [ComVisible(true)]
    [Guid("9E2B6C1D-3A4F-4B8E-8D7C-5F1A2B3C4D62")]
    public interface INamePasswordCredential
    {
        string UserName { get; set; }
        string UserSid { get; set; }
        string AccountNumber { get; set; }
        string Password { get; set; }
    }
}

namespace MELRILIX.Pfx.TPI.SDK.ServerSide.Common.Exception
{
    using System.ServiceModel;
    using MELRILIX.Pfx.TPI.SDK.Faults;

    /// <summary>Turns the service's faults into the SDK's exceptions.</summary>
    public static class ExceptionHelper
    {
        public static PfxValidationException GetPfxValidationException(FaultException<ValidationFault> fault)
        {
            return new PfxValidationException(fault.Detail.ErrorId, fault.Detail.ErrorMessage);
        }

        public static PfxApplicationException GetPfxApplicationException(FaultException<SystemFaultContract> fault)
        {
            return new PfxApplicationException(fault.Detail.ErrorId, fault.Detail.ErrorMessage);
        }
    }
}

namespace MELRILIX.Pfx.TPI.SDK.Faults
{
    using System.Runtime.Serialization;

    /// <summary>
    /// WCF matches the fault detail by this namespace and the type name, so the namespace must
    /// equal the service's; both fault contracts share it.
    /// </summary>
    [DataContract(Namespace = "http://Melrilix.ProSystemFx.Sdk.FaultContracts/2010/06")]
    public class SystemFaultContract
    {
        [DataMember]
        public string ErrorId { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }
    }

    [DataContract(Namespace = "http://Melrilix.ProSystemFx.Sdk.FaultContracts/2010/06")]
    public class ValidationFault
    {
        [DataMember]
        public string ErrorId { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }
    }
}
