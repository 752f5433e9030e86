using ELDETEC.OpenTelemetry.Shared.Providers;

namespace ELDETEC.OpenTelemetry.Shared.Util.Constants
{
    /// <summary>
    /// Class contains common tags for OpenTelemetry library
    /// </summary>
    public static class CommonTags
    {
        // Method attribute
        public const string METHOD_NAME = "method.name";
        /// <summary>
        /// Tag keys are lowercase and dotted; ActivityExtensions.SetTags lowercases keys anyway, so
        /// new keys should stay lowercase.
        /// </summary>
        public const string METHOD_NAMESPACE = "method.namespace";

        // common tags
        public const string HOST_NAME = "host.name";
        public const string TraceId = "traceid";
        public const string TraceParentId = "traceparentid";
        public const string ResourceName = "resource.name";

    }
}
