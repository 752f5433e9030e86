using System;
using System.Net;
using System.ServiceModel;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
    /// <summary>
    /// Contains methods related to establishing connection and authenticating Proxy
    /// </summary>
    public class ProxyHelper
    {
        /// <summary>
        /// Determines whether Local Proxy is enabled
        /// </summary>
        /// <param name="url">Provided url we check whether Local Proxy is enabled</param>
        /// <returns>True - if Local Proxy is enabled, False - if Local Proxy is not enabled</returns>
        public static bool IsProxyEnabled(string url)
        {
            // Any failure, including a null or malformed url, is logged and reported as false
            // rather than thrown.
            try
            {
                Uri proxy = null;
                proxy = WebRequest.GetSystemWebProxy().GetProxy(new Uri(url));
                // When no proxy applies, GetProxy hands back the destination itself, so a
                // different address means a proxy is in use. The comparison is an exact,
                // case-sensitive string match against the caller's text.
                if (!proxy.OriginalString.Equals(url))
                {
                    return true;
                }
                return false;
            }
            catch (Exception exception)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("ProxyHelper.IsProxyEnabled", exception.ToString());
            }
            return false;
        }

        /// <summary>
        /// Checks WCF Service Connection
        /// </summary>
        /// <param name="url">Provided url we check WCF Service Connection</param>
        /// <returns>False; a RetryRequiredException is thrown when retry is required for proxy authentication</returns>
        public static bool CheckWCFServiceConnection(string url)
        {
            try
            {
                WebClient webClient = new WebClient();
                // The downloaded bytes are discarded; only whether the request fails matters here.
                webClient.DownloadData(url);
            }
            catch (CommunicationException communicationException)
            {
                // A RetryRequiredException tells the caller to repeat the call once proxy
                // credentials are supplied. Any other failure is swallowed, and the method returns
                // false.
                if (ProxyCredentialsPrompt.TryProxyAuthentication(communicationException))
                {
                    throw new RetryRequiredException("Proxy authentication required", communicationException);
                }
            }
            catch (WebException webException)
            {
                if (ProxyCredentialsPrompt.TryProxyAuthentication(webException))
                {
                    throw new RetryRequiredException("Proxy authentication required", webException);
                }
            }
            // Always false when it returns normally, whether or not the download succeeded.
            return false;
        }
    }
}
