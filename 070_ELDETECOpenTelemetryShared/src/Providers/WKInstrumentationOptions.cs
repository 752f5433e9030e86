/*
 * Holds the settings that the filters and instrumentation read. By default SQL and WCF
 * instrumentation are on, health-check paths are excluded, and the delegates neither suppress nor
 * filter until they are replaced.
 */
using System;
using System.Collections.Specialized;

namespace ELDETEC.OpenTelemetry.Shared.Providers
{
    /// <summary>
    /// An Instrumentation class for enabling ELDETEC instrumentation provider
    /// </summary>
    public class WKInstrumentationOptions
    {
        #region Property declaration

        public bool AllowActivityOnSuppress { get; set; }
        public string ExporterEndpoint { get; set; }
        public string ExporterBasicAuthHeader { get; set; }
        public bool IsHttpInstrumentationEnabled { get; set; }
        public bool IsAspNetInstrumentationEnabled { get; set; }
        public bool IsMetricsEnabled { get; set; }
        public string OtelHost { get; set; }
        public NameValueCollection CommonData { get; set; } = new NameValueCollection();
        /// <summary>
        /// Both filters call this first, and a true result makes them skip the request.
        /// </summary>
        public Func<object, bool> SuppressWKInstrumentation { get; set; } = (obj) => false;
        #endregion

        #region Default properties

        public bool IsWcfInstrumentationEnabled { get; set; } = true;

        public bool IsSqlInstrumentationEnabled { get; set; } = true;
        public string WcfFilterExclusions { get; set; } = "getservicehealth";
        /// <summary>
        /// HttpFilter splits this on commas, ignores empty entries, and matches each entry as a
        /// lowercase substring of the request path.
        /// </summary>
        public string HttpFilterExclusions { get; set; } = "healthcheckservice";

        public string[] AspNetFilterExclusions { get; set; } = ["healthcheckservice"];
        /// <summary>
        /// HttpFilter asks this only when no built-in exclusion matched, and a true result excludes
        /// the request.
        /// </summary>
        public Func<object, bool> CustomHttpFilter { get; set; } = (object obj) => false;
        public Func<NameValueCollection> Enrich { get; set; } = () => new NameValueCollection();
        #endregion

    }

}
