// Stand-in for the single sign-on client-credentials endpoint behavior, a sign-in service component that is not in
// this code base. EndpointBehaviors loads it by its type name alone, so it must live in this assembly. It carries the
// endpoint's authentication mode and adds nothing to the channel.
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Melrilix.ProSystemFx.Security.Sso.ClientCredentials
{
    public class CustomEndPointBehavior : IEndpointBehavior
    {
        public CustomEndPointBehavior(string authenticationMode)
        {
            AuthenticationMode = authenticationMode;
        }

        public string AuthenticationMode { get; private set; }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }
        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime) { }
        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher) { }
        public void Validate(ServiceEndpoint endpoint) { }
    }
}
