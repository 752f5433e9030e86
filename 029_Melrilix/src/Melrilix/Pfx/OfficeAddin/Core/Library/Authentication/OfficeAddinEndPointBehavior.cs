/*
 * A WCF endpoint behavior whose only effect is on the client side: it registers the header-adding
 * message inspector on each client runtime it is applied to, and the other three hooks are empty.
 */
namespace Melrilix.Pfx.OfficeAddin.Core.Library.Authentication
{
    using System.ServiceModel.Channels;
    using System.ServiceModel.Description;
    using System.ServiceModel.Dispatcher;

    internal class OfficeAddinEndPointBehavior : IEndpointBehavior
    {
        void IEndpointBehavior.AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        void IEndpointBehavior.ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            // The inspector keeps no state and reads the headers from the cache singleton at send
            // time, so a fresh instance per endpoint is enough.
            clientRuntime.MessageInspectors.Add(new OfficeAddinClientMessageInspector());
        }

        void IEndpointBehavior.ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        void IEndpointBehavior.Validate(ServiceEndpoint endpoint)
        {
        }
    }
}
