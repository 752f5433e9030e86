// The messages, data and faults of the sign-in (SSO) services that the generated clients in this folder name
// and do not hold: only the members that 012 reads or sets.
namespace Melrilix.ProSystemFx.Security.Sso
{
    using System;
    using System.Runtime.Serialization;
    using System.ServiceModel;

    /// <summary>
    /// Holds each namespace once so every contract below writes and matches the same value; the
    /// serializer pairs elements by name and namespace, so changing a string stops members from
    /// matching.
    /// </summary>
    internal static class SsoNamespaces
    {
        /// <summary>
        /// Used by every sign-in data contract here, including the empty ones, so their root
        /// elements carry this namespace.
        /// </summary>
        public const string Data = "http://MELRILIX.Pfx.Security.DataContracts/2007/07";
        /// <summary>
        /// The form the serializer gives by default, its fixed prefix plus this CLR namespace,
        /// written out for the fault contracts.
        /// </summary>
        public const string Faults = "http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Sso";
    }

    [MessageContract(WrapperName = "GetServiceHealth", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public partial class GetServiceHealthRequest
    {
    }

    [MessageContract(WrapperName = "GetServiceHealthResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public partial class GetServiceHealthResponse
    {
        /// <summary>
        /// Read as the first element inside the GetServiceHealthResponse wrapper, in the same
        /// namespace as the wrapper.
        /// </summary>
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public ServiceHealth GetServiceHealthResult;
    }

    [DataContract(Namespace = SsoNamespaces.Data)]
    public partial class ServiceHealth
    {
        /// <summary>
        /// Named after the property; a missing element reads as false, which looks the same as an
        /// unhealthy reply.
        /// </summary>
        [DataMember]
        public bool IsHealthy { get; set; }
    }

    [DataContract(Namespace = SsoNamespaces.Data)]
    public partial class AuthenticationRequest { }

    [DataContract(Namespace = SsoNamespaces.Data)]
    public partial class AuthenticationResponse { }

    [DataContract(Namespace = SsoNamespaces.Data)]
    public partial class ProdProcAuthenticationRequest { }

    [DataContract(Namespace = SsoNamespaces.Data)]
    public partial class ProdProcAuthenticationResponse { }

    [DataContract(Namespace = SsoNamespaces.Data)]
    public partial class PfxQuestionAnswer { }

    [DataContract(Namespace = SsoNamespaces.Data)]
    public partial class ChangePasswordRequest { }

    [DataContract(Namespace = SsoNamespaces.Data)]
    public partial class ChangePasswordQuestionAndAnswerRequest { }

    [DataContract(Namespace = SsoNamespaces.Data)]
    public partial class UserOptionChangePasswordRequest { }

    [DataContract(Namespace = SsoNamespaces.Data)]
    public partial class UserOptionChangeQuestionAndAnswerRequest { }

    [DataContract(Namespace = SsoNamespaces.Data)]
    public partial class ForgotPasswordRequest { }

    [DataContract(Namespace = SsoNamespaces.Data)]
    public partial class ResetPasswordRequest { }

    [DataContract(Namespace = SsoNamespaces.Data)]
    public partial class RetriveQuestionAnswerResponse { }

    [DataContract(Namespace = SsoNamespaces.Data)]
    public partial class GenerateLockCodeRequest { }

    [DataContract(Namespace = SsoNamespaces.Data)]
    public partial class GenerateLockCodeResponse { }

    [DataContract(Namespace = SsoNamespaces.Data)]
    public partial class LoadFirmConfigurationResponse { }

    [DataContract(Namespace = SsoNamespaces.Data)]
    public partial class PfxTermsOfUse { }

    /// <summary>What the anonymous sign-in service is asked before sign-in: the account's configuration.</summary>
    [DataContract(Namespace = SsoNamespaces.Data)]
    public partial class ClientConfigurationRequest
    {
        /// <summary>
        /// A null number is sent as a nil element, since the member keeps the default of emitting
        /// default values.
        /// </summary>
        [DataMember]
        public string AccountNumber { get; set; }

        /// <summary>
        /// With no Order set, members go out in alphabetical order: AccountNumber, then IsInternal.
        /// </summary>
        [DataMember]
        public bool IsInternal { get; set; }
    }

    [DataContract(Namespace = SsoNamespaces.Data)]
    public partial class ClientConfigurationResponse
    {
        /// <summary>
        /// Left null when the reply has no such element, so readers check it before use.
        /// </summary>
        [DataMember]
        public ServerMaintenanceInfo ServerMaintenanceSettings { get; set; }
    }

    /// <summary>The sign-in server's maintenance window (status I: in progress, S: scheduled).</summary>
    [DataContract(Namespace = SsoNamespaces.Data)]
    public partial class ServerMaintenanceInfo
    {
        /// <summary>
        /// Written in alphabetical order of names, whatever the declared order:
        /// ServerMaintenanceEndTime, ServerMaintenanceStatus, then ShowMaintenance.
        /// </summary>
        [DataMember]
        public ServerMaintenanceStatus ServerMaintenanceStatus { get; set; }

        /// <summary>
        /// If the reply lacks it, it stays DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime ServerMaintenanceEndTime { get; set; }

        /// <summary>
        /// If the reply lacks it, it stays false.
        /// </summary>
        [DataMember]
        public bool ShowMaintenance { get; set; }
    }

    [DataContract(Namespace = SsoNamespaces.Faults)]
    public partial class PfxServiceSystemFault
    {
        /// <summary>
        /// Message is the one member mapped here; elements without a matching member are skipped on
        /// read.
        /// </summary>
        [DataMember]
        public string Message { get; set; }
    }

    [DataContract(Namespace = SsoNamespaces.Faults)]
    public partial class PfxServiceValidationFault
    {
        /// <summary>
        /// Same shape as the system fault; only the type, and so the root element name, tells a
        /// validation fault apart.
        /// </summary>
        [DataMember]
        public string Message { get; set; }
    }

    [DataContract(Namespace = SsoNamespaces.Faults)]
    public partial class PfxSecurityFaultException
    {
        /// <summary>
        /// Its root element name is the class name, in the faults namespace.
        /// </summary>
        [DataMember]
        public string Message { get; set; }
    }

    [DataContract(Namespace = SsoNamespaces.Faults)]
    public partial class PfxAuthenticationFaultException
    {
        /// <summary>
        /// The Message element is matched by name in the faults namespace; if absent, it stays
        /// null.
        /// </summary>
        [DataMember]
        public string Message { get; set; }
    }
}

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    using System.Runtime.Serialization;
    using System.ServiceModel;

    /// <summary>
    /// Namespaces of the server maintenance service, kept apart from the sign-in ones; faults and
    /// messages use different strings.
    /// </summary>
    internal static class ServerMaintenanceNamespaces
    {
        /// <summary>
        /// The faults namespace for the three ErrorId contracts below.
        /// </summary>
        public const string Faults = "http://Melrilix.Pfx.Security.ServerMaintenance/FaultContracts/2012/02";
        /// <summary>
        /// The message namespace for the schedule request's body member.
        /// </summary>
        public const string Messages = "http://Melrilix.Pfx.Security.ServerMaintenance/MessageContracts/2012/02";
    }

    [MessageContract(IsWrapped = false)]
    public partial class ScheduleServerMaintenanceRequest
    {
        /// <summary>
        /// Unwrapped, so this member is itself the body's top element, named
        /// ServerMaintenanceSettingsInfo after the field.
        /// </summary>
        [MessageBodyMember(Namespace = ServerMaintenanceNamespaces.Messages, Order = 0)]
        public ServerMaintenanceSettings ServerMaintenanceSettingsInfo;
    }

    [MessageContract(IsWrapped = false)]
    public partial class ScheduleServerMaintenanceResponse
    {
    }

    [DataContract(Namespace = ServerMaintenanceNamespaces.Faults)]
    public partial class SystemFaultContract
    {
        /// <summary>
        /// ErrorId is the one member mapped; if absent, it stays null.
        /// </summary>
        [DataMember]
        public string ErrorId { get; set; }
    }

    [DataContract(Namespace = ServerMaintenanceNamespaces.Faults)]
    public partial class ValidationFaultContract
    {
        /// <summary>
        /// Same ErrorId shape as the system fault; the type name tells them apart.
        /// </summary>
        [DataMember]
        public string ErrorId { get; set; }
    }

    [DataContract(Namespace = ServerMaintenanceNamespaces.Faults)]
    public partial class FCAdFault
    {
        /// <summary>
        /// The same ErrorId shape again, under its own root element name.
        /// </summary>
        [DataMember]
        public string ErrorId { get; set; }
    }
}
