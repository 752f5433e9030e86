/*
 * Adds the machine's DNS host name to a shared name-value collection under the host-name tag.
 * Append is the public entry point and runs only that step.
 */
using System.Collections.Specialized;
using System.Net;
using System.Net.Sockets;
using Microsoft.Extensions.Logging;
using ELDETEC.OpenTelemetry.Shared.Util;
using ELDETEC.OpenTelemetry.Shared.Util.Constants;

namespace ELDETEC.OpenTelemetry.Shared.Extensions
{
    public static class CommonDataExtensions
    {
        private static void SetHostName(NameValueCollection commonData)
        {
            try
            {
                // The check keeps a host name the caller already supplied, because Add would
                // otherwise attach a second value to the same key.
                if (commonData[CommonTags.HOST_NAME] == null)
                {
                    commonData.Add(CommonTags.HOST_NAME, Dns.GetHostName());
                }
            }
            catch (SocketException ex)
            {
                OtlpLogger.Logger.LogError(ex, "An error occurred when attempting to fetch hostname.");
            }
        }

        public static void Append(this NameValueCollection commonData)
        {
            SetHostName(commonData);
        }        
    }
}
