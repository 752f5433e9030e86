using System;
using System.Diagnostics;

namespace ELDETEC.OpenTelemetry.Shared.Interfaces
{
    /// <summary>
    /// An interface to represent tracer activities
    /// </summary>
    internal interface IWKTracer
    {
        Activity Activity { get; set; }
        string TraceName { get; set; }

        /// <summary>
        /// Begin observing the activity
        /// </summary>
        /// <param name="kind"></param>
        void Begin(ActivityKind kind);

        /// <summary>
        /// Add a metadata 
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        void SetTag(string key, object value);

        /// <summary>
        /// End the activity
        /// </summary>
        /// <returns></returns>
        bool End();

        /// <summary>
        /// Record exception in case of failure of activity
        /// </summary>
        /// <param name="exception"></param>
        /// <returns></returns>
        bool OnException(Exception exception);

    }
}
