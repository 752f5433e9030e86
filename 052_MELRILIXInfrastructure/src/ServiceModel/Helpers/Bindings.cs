using System.ServiceModel;
using System.ServiceModel.Channels;
using MELRILIX.Infrastructure.ServiceModel.Configuration;
using WcfExtensions.ServiceModel.Channels;

namespace MELRILIX.Infrastructure.ServiceModel.Helpers
{
    /// <summary>
    ///     Provides access to the different types of bindings.
    /// </summary>
    internal static class Bindings
    {
        /// <summary>
        ///     Gets the type of binding based on the protocol and endpoint information.
        /// </summary>
        /// <param name="endpoint">The endpoint information used to create a binding.</param>
        /// <param name="uriScheme">The scheme portion of the URI.</param>
        /// <returns>
        ///     An instance of <see cref="Binding" /> appropriate for the protocol and endpoint
        ///     specified.
        /// </returns>
        internal static Binding GetBinding(EndpointElement endpoint, string uriScheme)
        {
            // A null endpoint, or any Binding value other than these three lower-case names, falls
            // through to the custom binding; the match is case-sensitive, so "basicHttpBinding"
            // also ends up there.
            if (endpoint != null)
            {
                switch (endpoint.Binding)
                {
                    case "custombinding":
                        return GetCustomBinding(endpoint, uriScheme);
                    case "basichttpbinding":
                        return GetBasicHttpBinding(endpoint, uriScheme);
                    case "wshttpbinding":
                        return GetWsHttpBinding(endpoint, uriScheme);
                }
            }

            return GetCustomBinding(endpoint, uriScheme);
        }

        /// <summary>
        ///     Gets the Web Service HTTP binding.
        /// </summary>
        /// <param name="endpoint">The endpoint information used to create a binding.</param>
        /// <param name="uriScheme">The scheme portion of the URI.</param>
        /// <returns>
        ///     An instance of <see cref="Binding" /> to describe the binding for a Web Service protocol and endpoint
        ///     specified.
        /// </returns>
        private static Binding GetWsHttpBinding(EndpointElement endpoint, string uriScheme)
        {
            var binding = new WSHttpBinding();

            // Close, open and send share the single endpoint timeout.
            binding.CloseTimeout = endpoint.TimeSpan;
            binding.OpenTimeout = endpoint.TimeSpan;
            binding.SendTimeout = endpoint.TimeSpan;

            // A timeout of exactly one minute widens only the receive timeout, to ten minutes; any
            // other value, e.g. five minutes, is also used for receive.
            if (endpoint.TimeSpan == System.TimeSpan.FromMinutes(1))
            {
                binding.ReceiveTimeout = new System.TimeSpan(0, 10, 0);
            }
            else
            {
                binding.ReceiveTimeout = endpoint.TimeSpan;
            }

            // Reader quotas are raised to int.MaxValue so large or deeply nested messages are not
            // rejected by the default limits.
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.ReaderQuotas.MaxDepth = int.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
            binding.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            // WSHttpBinding offers only Text and Mtom, so every non-Text value, Binary included,
            // becomes Mtom.
            binding.MessageEncoding = endpoint.Encoding == Encoding.Text
                                          ? WSMessageEncoding.Text
                                          : WSMessageEncoding.Mtom;

            // Only an exact lower-case "https" scheme enables transport security; anything else,
            // including an empty scheme, sends without it.
            binding.Security.Mode = uriScheme == "https" ? SecurityMode.Transport : SecurityMode.None;

            return binding;
        }

        /// <summary>
        ///     Gets a Basic HTTP binding.
        /// </summary>
        /// <param name="endpoint">The endpoint information used to create a binding.</param>
        /// <param name="uriScheme">The scheme portion of the URI.</param>
        /// <returns>
        ///     An instance of <see cref="Binding" /> appropriate for the protocol and endpoint
        ///     specified.
        /// </returns>
        private static Binding GetBasicHttpBinding(EndpointElement endpoint, string uriScheme)
        {
            var binding = new BasicHttpBinding();

            binding.CloseTimeout = endpoint.TimeSpan;
            binding.OpenTimeout = endpoint.TimeSpan;
            binding.SendTimeout = endpoint.TimeSpan;

            // Same rule as the WS binding: one minute widens receive to ten minutes; other values
            // apply as given.
            if (endpoint.TimeSpan == System.TimeSpan.FromMinutes(1))
            {
                binding.ReceiveTimeout = new System.TimeSpan(0, 10, 0);
            }
            else
            {
                binding.ReceiveTimeout = endpoint.TimeSpan;
            }

            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.ReaderQuotas.MaxDepth = int.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
            binding.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            // Binary has no BasicHttpBinding equivalent and maps to Mtom along with Mtom itself.
            binding.MessageEncoding = endpoint.Encoding == Encoding.Text
                                          ? WSMessageEncoding.Text
                                          : WSMessageEncoding.Mtom;
            // Any value other than Buffered selects streamed transfer.
            binding.TransferMode = endpoint.TransferMode == Configuration.TransferMode.Buffered
                                       ? System.ServiceModel.TransferMode.Buffered
                                       : System.ServiceModel.TransferMode.Streamed;
            binding.Security.Mode = uriScheme == "https" ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None;

            return binding;
        }

        /// <summary>
        ///     Gets a custom binding configured with compression (based on endpoint setting), encoding (based on endpoint
        ///     setting),
        ///     and is an HTTP or HTTPS route.
        /// </summary>
        /// <param name="endpoint">The endpoint information used to create a binding.</param>
        /// <param name="uriScheme">The scheme portion of the URI.</param>
        /// <returns>
        ///     An instance of <see cref="Binding" /> appropriate for the protocol and endpoint
        ///     specified.
        /// </returns>
        private static Binding GetCustomBinding(EndpointElement endpoint, string uriScheme)
        {
            // Elements are added in channel-stack order: compression, then encoder, then
            // transport. WCF requires the transport element to be last.
            var binding = new CustomBinding();

            if (endpoint != null)
            {
                binding.CloseTimeout = endpoint.TimeSpan;
                binding.OpenTimeout = endpoint.TimeSpan;
                binding.SendTimeout = endpoint.TimeSpan;

                if (endpoint.TimeSpan == System.TimeSpan.FromMinutes(1))
                {
                    binding.ReceiveTimeout = new System.TimeSpan(0, 10, 0);
                }
                else
                {
                    binding.ReceiveTimeout = endpoint.TimeSpan;
                }
            }

            // Compression is added only when the endpoint enables it, and always at the maximum
            // level.
            if (endpoint != null && endpoint.EnableCompression)
            {
                var compression = new CompressionBindingElement();
                compression.Level = CompressionLevel.Maximum;
                binding.Elements.Add(compression);
            }

            // Text adds no encoder element here; the HTTP transport then supplies its default text
            // encoder.
            if (endpoint != null && endpoint.Encoding == Encoding.Binary)
            {
                var encoding = new BinaryMessageEncodingBindingElement();
                encoding.ReaderQuotas.MaxDepth = int.MaxValue;
                encoding.ReaderQuotas.MaxArrayLength = int.MaxValue;
                encoding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
                encoding.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;
                encoding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
                binding.Elements.Add(encoding);
            }
            else if (endpoint != null && endpoint.Encoding == Encoding.Mtom)
            {
                var encoding = new MtomMessageEncodingBindingElement();
                encoding.ReaderQuotas.MaxDepth = int.MaxValue;
                encoding.ReaderQuotas.MaxArrayLength = int.MaxValue;
                encoding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
                encoding.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;
                encoding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
                binding.Elements.Add(encoding);
            }

            // The same lower-case "https" rule as the other bindings picks the secure transport.
            if (uriScheme == "https")
            {
                // The endpoint's transfer mode is applied in this branch only; the HTTP branch
                // keeps the transport default.
                var messaging = new HttpsTransportBindingElement();
                // In buffered mode WCF requires MaxBufferSize and MaxReceivedMessageSize to be
                // equal, so both are set to int.MaxValue.
                messaging.MaxBufferSize = int.MaxValue;
                messaging.MaxReceivedMessageSize = int.MaxValue;
                messaging.TransferMode = endpoint == null || endpoint.TransferMode == Configuration.TransferMode.Buffered
                                             ? System.ServiceModel.TransferMode.Buffered
                                             : System.ServiceModel.TransferMode.Streamed;
                binding.Elements.Add(messaging);
            }
            else
            {
                var messaging = new HttpTransportBindingElement();
                messaging.MaxBufferSize = int.MaxValue;
                messaging.MaxReceivedMessageSize = int.MaxValue;
                binding.Elements.Add(messaging);
            }

            return binding;
        }
    }
}
