using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel.Channels;
using System.ServiceModel;
using Microsoft.Extensions.Logging;

namespace ELDETEC.OpenTelemetry.Shared.Util
{
    /// <summary>
    /// Returns the client machine's ip address
    /// </summary>
    public static class IPAddressHelper
    {
        /// <summary>
        /// This is returned when no source yields an address or an exception cuts the lookup short.
        /// </summary>
        private const string emptyReturn = "0.0.0.0";
        private const string HTTP_X_FORWARDED_FOR = "HTTP_X_FORWARDED_FOR";
        private const string REMOTE_ADDR = "REMOTE_ADDR";
        private const string X_FORWARDED_FOR = "X_FORWARDED_FOR";

        /// <summary>
        /// Gets the client IP address
        /// </summary>
        /// <returns>The client's IP address as a string</returns>
        public static string GetClientIpAddress()
        {
            string ipAddress = null;

            try
            {
                string sHttpXForwardedFor = string.Empty;
                string sRemoteAddr = string.Empty;

                // When an operation context exists, HttpContext is never checked, even if both are
                // available.
                if (OperationContext.Current != null)
                {
                    MessageProperties properties = OperationContext.Current.IncomingMessageProperties;

                    ipAddress = GetForwardedIpAddress(properties);
                    // A whitespace-only forwarded value counts as missing, so the transport
                    // endpoint address is used instead.
                    if (string.IsNullOrWhiteSpace(ipAddress))
                    {
                        ipAddress = ClientAddress(properties);
                    }
                }
                else if (System.Web.HttpContext.Current != null && System.Web.HttpContext.Current.Request != null)
                {
                    // Headers are read only when the server variable collection is null or empty.
                    if (System.Web.HttpContext.Current.Request?.ServerVariables?.Count > 0)
                    {
                        sHttpXForwardedFor = System.Web.HttpContext.Current.Request.ServerVariables[HTTP_X_FORWARDED_FOR];
                        sRemoteAddr = System.Web.HttpContext.Current.Request.ServerVariables[REMOTE_ADDR];
                    }
                    else if (System.Web.HttpContext.Current.Request?.Headers?.Count > 0)
                    {
                        sHttpXForwardedFor = System.Web.HttpContext.Current.Request.Headers[X_FORWARDED_FOR];
                        sRemoteAddr = System.Web.HttpContext.Current.Request.Headers[REMOTE_ADDR];
                    }

                    if (!string.IsNullOrEmpty(sHttpXForwardedFor))
                    {
                        // Join over one string returns it unchanged, so a proxy chain such as "a,
                        // b" comes back whole rather than just its first hop.
                        return string.Join(", ", sHttpXForwardedFor);
                    }
                    else if (!string.IsNullOrEmpty(sRemoteAddr))
                    {
                        return string.Join(", ", sRemoteAddr);
                    }
                }
            }
            catch (Exception ex)
            {
                OtlpLogger.Logger.LogError(ex, ex.Message);
            }

            // The ASP.NET branch never sets ipAddress, so reaching this line from that branch
            // yields 0.0.0.0.
            return ipAddress ?? emptyReturn;
        }

        #region Private method

        [ExcludeFromCodeCoverage]
        private static string ClientAddress(MessageProperties properties)
        {
            // Takes the first RemoteEndpointMessageProperty and returns null when there is none.
            return properties.Where(w => w.Value is RemoteEndpointMessageProperty).Select(s => s.Value as RemoteEndpointMessageProperty)
                    ?.FirstOrDefault()?.Address;
        }

        [ExcludeFromCodeCoverage]
        private static string GetForwardedIpAddress(MessageProperties properties)
        {
            string ipAddress = string.Empty;

            // Find the HttpRequestMessageProperty
            var httpRequestProperty = properties.Where(w => w.Value is HttpRequestMessageProperty).Select(s => s.Value as HttpRequestMessageProperty).FirstOrDefault();

            // Get the X_FORWARDED_FOR header
            string forwardHeader = httpRequestProperty?.Headers?.AllKeys != null ? Array.Find(httpRequestProperty.Headers.AllKeys, p => p != null && p.Replace('-', '_').Equals(X_FORWARDED_FOR, StringComparison.InvariantCultureIgnoreCase)) : null;

            // Header names match after dashes become underscores and case is ignored, so both
            // X-Forwarded-For and x_forwarded_for qualify.
            if (!string.IsNullOrEmpty(forwardHeader))
            {
                return httpRequestProperty.Headers[forwardHeader];
            }

            // This fallback looks the property up by its registered name and reads the header
            // under the exact underscore key.
            if (string.IsNullOrEmpty(ipAddress))
            {
                if (properties.Any(a => a.Key == HttpRequestMessageProperty.Name))
                {
                    var endpointProperty = properties[HttpRequestMessageProperty.Name] as HttpRequestMessageProperty;
                    if (endpointProperty != null && endpointProperty.Headers[X_FORWARDED_FOR] != null)
                    {
                        ipAddress = endpointProperty.Headers[X_FORWARDED_FOR];
                    }
                }
            }
            // Returns an empty string rather than null when nothing is found, so the caller falls
            // through to ClientAddress.
            return ipAddress;
        }

        #endregion
    }
}
