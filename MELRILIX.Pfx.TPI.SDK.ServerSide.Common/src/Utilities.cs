using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Xml.Linq;
using MELRILIX.Pfx.TPI.SDK.Common;
using MELRILIX.Pfx.TPI.SDK.ServerSide.Common;

namespace MELRILIX.Pfx.TPI.SDK.ServerSide.Utilities
{
    public static class Utility
    {
        public const string HeaderNamespace = "http://Melrilix.ProSystemFx.Sdk.MessageContracts/2010/06";

        /// <summary>
        /// The value of a claim of the sign-in service's token (a SAML assertion): the first AttributeValue of the
        /// Attribute of that name; null when the token has no such claim.
        /// </summary>
        public static string GetClaimValue(string claimType, string token)
        {
            return XDocument.Parse(token).Descendants()
                .Where(e => e.Name.LocalName == "Attribute" && ((string)e.Attribute("AttributeName") ?? (string)e.Attribute("Name")) == claimType)
                .SelectMany(e => e.Elements().Where(v => v.Name.LocalName == "AttributeValue"))
                .Select(v => v.Value).FirstOrDefault();
        }

        /// <summary>
        /// The integrator's licence key from the integrator licence-key file, sent with every call of the feature's
        /// APIs; null when there is no such file.
        /// </summary>
        public static IntegratorInfo GetIntegratorInfo(string featureName, string apiName)
        {
            string info = SDK.Common.Utilities.GetIntegratorInfo();
            return string.IsNullOrEmpty(info) ? null : SDK.Common.Utilities.Deserialize<IntegratorInfo>(info);
        }

        /// <summary>SOAP 1.1 text over HTTPS or HTTP, as the address's scheme says.</summary>
        public static CustomBinding GetBinding(string address, string featureName, string apiName)
        {
            return address.StartsWith("https", StringComparison.OrdinalIgnoreCase) ? GetPfxHttpsBinding() : GetPfxBinding();
        }

        public static CustomBinding GetPfxBinding()
        {
            return new CustomBinding(new TextMessageEncodingBindingElement(MessageVersion.Soap11, Encoding.UTF8), new HttpTransportBindingElement());
        }

        public static CustomBinding GetPfxHttpsBinding()
        {
            return new CustomBinding(new TextMessageEncodingBindingElement(MessageVersion.Soap11, Encoding.UTF8), new HttpsTransportBindingElement());
        }

        /// <summary>Adds the integrator's licence key to the outgoing message of the current operation context.</summary>
        public static void AddCustomHeader(IntegratorInfo integratorInfo)
        {
            OperationContext.Current.OutgoingMessageHeaders.Add(MessageHeader.CreateHeader("IntegratorInfo", HeaderNamespace, integratorInfo));
        }

        /// <summary>Ends the ticket's session at the session service beside the sign-in service.</summary>
        public static void LogOff(AuthenticationTicket authenticationTicket)
        {
            if (authenticationTicket == null)
            {
                throw new PfxValidationException("50111", "authenticationTicket is null");
            }

            string address = authenticationTicket.EndpointAddress + "/ServerSideSdk/01/Session";
            var client = new SessionServiceClient(GetBinding(address, "Security", "LogOff"), new EndpointAddress(address),
                authenticationTicket, GetIntegratorInfo("Security", "LogOff"));
            try
            {
                client.LogOff();
                client.Close();
            }
            catch
            {
                client.Abort();
                throw;
            }
        }
    }

    [ServiceContract(Namespace = "http://Melrilix.ProSystemFx.Sdk.ServiceContracts/2010/06")]
    public interface ISessionService
    {
        [OperationContract]
        void LogOff();
    }

    /// <summary>Calls the session service with the ticket's token in the "Security" header.</summary>
    public class SessionServiceClient : ClientBase<ISessionService>, ISessionService
    {
        private readonly AuthenticationTicket ticket;
        private readonly IntegratorInfo integratorInfo;

        public SessionServiceClient(Binding binding, EndpointAddress remoteAddress, AuthenticationTicket ticket, IntegratorInfo integratorInfo)
            : base(binding, remoteAddress)
        {
            this.ticket = ticket;
            this.integratorInfo = integratorInfo;
        }

        public void LogOff()
        {
            using (new OperationContextScope(InnerChannel))
            {
                OperationContext.Current.OutgoingMessageHeaders.Add(MessageHeader.CreateHeader("Security", string.Empty, ticket.Token));
                if (integratorInfo != null)
                {
                    Utility.AddCustomHeader(integratorInfo);
                }
                Channel.LogOff();
            }
        }
    }
}
