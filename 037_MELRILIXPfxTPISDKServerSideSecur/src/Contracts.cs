/*
 * Declares the WCF message contracts, each of which carries one data contract as its unwrapped
 * message body, along with the data contracts themselves: three token replies and a health flag.
 * The body members share one message namespace, and each data contract has a fixed name and
 * namespace. The serialized XML therefore depends on these strings rather than on the C# names.
 */
namespace MELRILIX.Pfx.TPI.SDK.ServerSide.Security
{
    using System.Runtime.Serialization;
    using System.ServiceModel;

    // The messages and data of IAnonymousAuthenticationEx that the generated files above do not hold.

    [MessageContract(IsWrapped = false)]
    public partial class AuthenticateResponse
    {
        /// <summary>
        /// With IsWrapped set to false, this single element is written directly under the SOAP
        /// body.
        /// </summary>
        [MessageBodyMember(Namespace = "http://Melrilix.ProSystemFx.Sdk.MessageContracts/2010/06", Order = 0)]
        public AuthenticationResponseEx AuthenticationResponseEx;
    }

    [MessageContract(IsWrapped = false)]
    public partial class AuthenticateRequestCB
    {
        [MessageBodyMember(Namespace = "http://Melrilix.ProSystemFx.Sdk.MessageContracts/2010/06", Order = 0)]
        public CallBackAuthenticationRequest CallBackAuthenticationRequest;
    }

    [MessageContract(IsWrapped = false)]
    public partial class AuthenticateResponseCB
    {
        [MessageBodyMember(Namespace = "http://Melrilix.ProSystemFx.Sdk.MessageContracts/2010/06", Order = 0)]
        public CallBackAuthenticationResponse CallBackAuthenticationResponse;
    }

    [MessageContract(IsWrapped = false)]
    public partial class RenewSessionResponse
    {
        /// <summary>
        /// Order 0 places it first in the body; since it is the only member, it is also the whole
        /// body.
        /// </summary>
        [MessageBodyMember(Namespace = "http://Melrilix.ProSystemFx.Sdk.MessageContracts/2010/06", Order = 0)]
        public RenewSessionResponseEx RenewSessionResponseEx;
    }

    [MessageContract(WrapperName = "GetServiceHealth", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public partial class GetServiceHealthRequest
    {
    }

    /// <summary>The sign-in service's reply: its token (a SAML assertion with the session's claims).</summary>
    [DataContract(Name = "AuthenticationResponseEx", Namespace = "http://Melrilix.ProSystemFx.Sdk.DataContracts/2010/06")]
    public partial class AuthenticationResponseEx
    {
        /// <summary>
        /// Because the member is required, a reply without Token fails to deserialize instead of
        /// yielding null.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Token { get; set; }
    }

    [DataContract(Name = "CallBackAuthenticationResponse", Namespace = "http://Melrilix.ProSystemFx.Sdk.DataContracts/2010/06")]
    public partial class CallBackAuthenticationResponse
    {
        [DataMember(IsRequired = true)]
        public string Token { get; set; }
    }

    [DataContract(Name = "RenewSessionResponseEx", Namespace = "http://Melrilix.ProSystemFx.Sdk.DataContracts/2010/06")]
    public partial class RenewSessionResponseEx
    {
        [DataMember(IsRequired = true)]
        public string Token { get; set; }
    }

    [DataContract(Name = "ServiceHealth", Namespace = "http://Melrilix.ProSystemFx.Sdk.DataContracts/2010/06")]
    public partial class ServiceHealth
    {
        /// <summary>
        /// Because the member is not required, a reply without it deserializes with IsHealthy set
        /// to false.
        /// </summary>
        [DataMember]
        public bool IsHealthy { get; set; }
    }
}
