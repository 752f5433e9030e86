using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Melrilix.ProSystemFx.ServiceBehaviors.CookieHandlerInspector
{
    /// <summary>
    /// Keeps the cookies that the service sets (e.g. for server affinity) and sends them back with every later
    /// request made through the endpoint.
    /// </summary>
    public class CookieManagerEndpointBehavior : IEndpointBehavior
    {
        /// <summary>
        /// There is one inspector per behavior instance, so every client the behavior is added to
        /// shares one cookie.
        /// </summary>
        private readonly CookieMessageInspector inspector = new CookieMessageInspector();

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(inspector);
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher) { }

        public void Validate(ServiceEndpoint endpoint) { }

        private sealed class CookieMessageInspector : IClientMessageInspector
        {
            /// <summary>
            /// Requests and replies on several channels can run on different threads, so the cookie
            /// is read and written under this lock.
            /// </summary>
            private readonly object sync = new object();
            private string cookie;

            public object BeforeSendRequest(ref Message request, IClientChannel channel)
            {
                string current;
                lock (sync) current = cookie;
                // Before the first Set-Cookie, nothing is added.
                if (string.IsNullOrEmpty(current)) return null;

                object property;
                HttpRequestMessageProperty httpRequest;
                // An existing HTTP property is reused so that headers already set on it survive.
                if (request.Properties.TryGetValue(HttpRequestMessageProperty.Name, out property))
                    httpRequest = (HttpRequestMessageProperty)property;
                else
                {
                    httpRequest = new HttpRequestMessageProperty();
                    request.Properties.Add(HttpRequestMessageProperty.Name, httpRequest);
                }
                // Replaces any Cookie header already on the request.
                httpRequest.Headers[HttpRequestHeader.Cookie] = current;
                return null;
            }

            public void AfterReceiveReply(ref Message reply, object correlationState)
            {
                object property;
                // Non-HTTP replies carry no response property and are ignored.
                if (reply == null || !reply.Properties.TryGetValue(HttpResponseMessageProperty.Name, out property)) return;
                string setCookie = ((HttpResponseMessageProperty)property).Headers[HttpResponseHeader.SetCookie];
                // A reply without Set-Cookie keeps the last cookie. Example: "SRV=7; Path=/;
                // HttpOnly" is stored as "SRV=7".
                if (string.IsNullOrEmpty(setCookie)) return;
                // Only the name=value part of the cookie is sent back; attributes such as path are dropped.
                lock (sync) cookie = setCookie.Split(';')[0];
            }
        }
    }
}
