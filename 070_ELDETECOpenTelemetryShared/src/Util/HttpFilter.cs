/*
 * Decides whether an outgoing HttpWebRequest should be traced; true means collect. The suppression
 * delegate runs first. Then the lowercased absolute path is checked against the comma-separated
 * built-in exclusions, and the custom filter is asked only when none of them match.
 */
using System;
using ELDETEC.OpenTelemetry.Shared.Providers;
using System.Net;

namespace ELDETEC.OpenTelemetry.Shared.Util
{
    /// <summary>
    /// A class to filter http calls
    /// </summary>
    public class HttpFilter
    {
        #region Property declaration

        private readonly WKInstrumentationOptions _wkInstrumentationOptions;
        #endregion

        /// <summary>
        /// Constructor with arguments
        /// </summary>
        /// <param name="wKInstrumentationOptions"></param>
        public HttpFilter(WKInstrumentationOptions wKInstrumentationOptions)
        {
            _wkInstrumentationOptions = wKInstrumentationOptions;
        }


        /// <summary>
        /// FilterExclusionsForHttp
        /// </summary>
        /// <returns>Bool</returns>
        public bool FilterExclusionsForHttp(object rawObject)
        {
            bool isExclusion = true; // default, should collect

            if (_wkInstrumentationOptions.SuppressWKInstrumentation(rawObject))
            {
                return default; // default false, should suppress
            }

            // Any other object type skips every exclusion check and is collected.
            if (rawObject is HttpWebRequest httpWeb)
            {
                // AbsolutePath leaves out the host and the query, so only path segments can match
                // an exclusion.
                string uri = httpWeb.RequestUri.AbsolutePath.ToLower();
                isExclusion = IsHttpFilterExclusion(uri, httpWeb);
            }

            return isExclusion;
        }

        #region Private method
        /// <summary>
        /// Http FilterExclusions
        /// </summary>
        /// <returns>Bool</returns>
        private bool IsHttpFilterExclusion(string uri, object request)
        {
            bool isMatch = false;
            // Empty entries from doubled commas are skipped. For example, "a,,healthcheckservice"
            // with the path /healthcheckservice/status matches on the third entry.
            bool isBuiltInMatch = Array.Exists(_wkInstrumentationOptions.HttpFilterExclusions.Split(','), (a) => a.Length > 0 && uri.Contains(a.ToLower()));
            if (!isBuiltInMatch)
            {
                isMatch = _wkInstrumentationOptions.CustomHttpFilter(request);
            }
            // The result is inverted: a match, built-in or custom, returns false to exclude the
            // request, and no match returns true to collect it.
            return isBuiltInMatch || isMatch ? false : true;
        }
        #endregion
    }
}
