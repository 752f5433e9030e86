/*
 * Compile-time defaults for instrumentation switches, exclusion lists, names and OTLP signal
 * names.
 */
namespace ELDETEC.OpenTelemetry.Shared.Util
{
    public static class Defaults
    {
        /// <summary>
        /// These match the initial WCF and SQL switch values that WKInstrumentationOptions sets
        /// with its own literals.
        /// </summary>
        public const bool OtelWcfInstrumentation = true;
        public const bool OtelSqlInstrumentation = true;
        public const bool OtelHttpInstrumentation = false;
        public const bool OtelAspNetInstrumentation = false;
        public const bool OtelMetrics = false;
        public const bool ActivityOnSuppress = false; // by default suppress = allowactivity else if suppress = true then allowactivty= false
        /// <summary>
        /// This holds the same value as the WcfFilterExclusions default in
        /// WKInstrumentationOptions, which does not read this constant.
        /// </summary>
        public const string OtelWcfExclusions = "getservicehealth";
        public const bool SuppressWKInstrumentation = false;
        public const string ServiceName = "ELDETEC.OpenTelemetry.Contrib";
        public const string InternalActivitySourceName = "ELDETEC.Internal";
        public const string OtelHttpExclusions = "healthcheckservice";

        // Tracer Provider
        public const int SamplingThresholdMilliseconds = 1;
        /// <summary>
        /// These are the three signal names; the log exporter uses the same words as literals when
        /// it rewrites a traces endpoint into a logs endpoint.
        /// </summary>
        public const string traces = "traces";
        public const string logs = "logs";
        public const string metrics = "metrics";

        public const string Version = "1.0.0";
    }
}
