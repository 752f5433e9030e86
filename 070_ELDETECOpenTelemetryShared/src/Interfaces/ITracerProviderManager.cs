using System;
using OpenTelemetry.Metrics;
using OpenTelemetry.Trace;

namespace ELDETEC.OpenTelemetry.Shared.Interfaces
{
    /// <summary>
    /// An interface class to manage Tracer provider
    /// </summary>
    public interface ITracerProviderManager : IDisposable
    {
        /// <summary>
        /// Settable so the provider can be replaced after Build.
        /// </summary>
        TracerProvider TracerProvider
        {
            get; set;
        }

        MeterProvider MeterProvider
        {
            get; set;
        }

        void Build();
        bool Stop();
    }
}
