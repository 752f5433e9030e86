/*
 * Decides whether an ASP.NET request should be traced; true means collect. The suppression
 * delegate is asked first, and then the lowercased request path is checked against the configured
 * exclusion list.
 */
using System;
using ELDETEC.OpenTelemetry.Shared.Providers;
using System.Web;

namespace ELDETEC.OpenTelemetry.Shared.Util
{
    public class AspDotNetFilter
    {
        #region Property declaration

        private readonly WKInstrumentationOptions _wkInstrumentationOptions;
        #endregion

        public AspDotNetFilter(WKInstrumentationOptions wKInstrumentationOptions)
        {
            _wkInstrumentationOptions = wKInstrumentationOptions;
        }

        /// <summary>
        /// ShouldCollectAspNetRequest Check the condition
        /// </summary>
        /// <returns>bool</returns>
        public bool ShouldCollectAspNetRequest(object rawObject)
        {
            bool exceptionMatch = false;
            string uri = string.Empty;

            // A suppressed request returns false, so it is not collected.
            if (_wkInstrumentationOptions.SuppressWKInstrumentation(rawObject))
            {
                return default;
            }

            // Any object that is not an HttpContext is collected, because no exclusion is tested
            // for it.
            if (rawObject is HttpContext ctx)
            {
                uri = ctx.Request.Path.ToLower();
                exceptionMatch = IsExclusionFilterMatchForAspNetRequest(uri);
            }
            return !exceptionMatch;
        }

        #region Private method

        private bool IsExclusionFilterMatchForAspNetRequest(string uri)
        {
            // This is a case-insensitive substring test: /api/HealthCheckService/ping lowercases
            // to /api/healthcheckservice/ping and matches the default entry. An empty entry
            // matches every path.
            return Array.Exists(_wkInstrumentationOptions.AspNetFilterExclusions, (a) => uri.Contains(a.ToLower()));
        }

        #endregion
    }
}
