/*
 * Base for instrumentation builders. Each constructor stores the options, a tracer provider
 * manager and an activity-source holder, then asks the holder to create its source. The service
 * name and namespace come either from the caller or from a type's namespace, with version "1.0.0"
 * unless one is given. Build and Stop delegate to the manager, and Build logs failures instead of
 * throwing. Disposing the builder also disposes both the manager and the holder it was given.
 */
using Microsoft.Extensions.Logging;

using System;

using ELDETEC.OpenTelemetry.Shared.Interfaces;
using ELDETEC.OpenTelemetry.Shared.Providers;

namespace ELDETEC.OpenTelemetry.Shared.Util
{
    public abstract class WKInstrumentationBuilderBase : IDisposable
    {
        protected readonly WKInstrumentationActivitySource WKInstrumentationActivitySource;
        protected readonly WKInstrumentationOptions WKInstrumentationOptions;
        public ITracerProviderManager TracerProviderManager { get; set; }


        /// <summary>
        /// The type must not be null, since its Namespace is read. A type in the global namespace
        /// has a null Namespace, which falls back to the default string for both name and
        /// namespace.
        /// </summary>
        protected WKInstrumentationBuilderBase(
            Type type,
            WKInstrumentationOptions wkInstrumentationOptions,
            ITracerProviderManager tracerProviderManager,
            WKInstrumentationActivitySource wkInstrumentationActivitySource)
        : this(
            type.Namespace ?? "ELDETEC.OpenTelemetry.Contrib",
            type.Namespace ?? "ELDETEC.OpenTelemetry.Contrib",
            "1.0.0",
            wkInstrumentationOptions,
            tracerProviderManager,
            wkInstrumentationActivitySource) {}


        protected WKInstrumentationBuilderBase(
            string serviceName,
            string serviceNamespace,
            WKInstrumentationOptions wkInstrumentationOptions,
            ITracerProviderManager tracerProviderManager,
            WKInstrumentationActivitySource wkInstrumentationActivitySource)
        : this(serviceName, serviceNamespace, "1.0.0", wkInstrumentationOptions, tracerProviderManager, wkInstrumentationActivitySource) {}


        protected WKInstrumentationBuilderBase(
            string serviceName,
            string serviceNamespace,
            string version,
            WKInstrumentationOptions wkInstrumentationOptions,
            ITracerProviderManager tracerProviderManager,
            WKInstrumentationActivitySource wkInstrumentationActivitySource)

        {
            WKInstrumentationOptions = wkInstrumentationOptions;
            TracerProviderManager = tracerProviderManager;
            WKInstrumentationActivitySource = wkInstrumentationActivitySource;
      
            // A null holder throws here. If the holder already has a source, for example because
            // it is shared with an earlier builder, these names are ignored.
            WKInstrumentationActivitySource.SetActivitySource(serviceName, serviceNamespace, version);
        }


        /// <summary>
        /// Build TracerProvider
        /// </summary>
        public void Build()
        {
            // Any exception from the manager, including a null manager, is logged through
            // OtlpLogger and swallowed. Callers cannot tell from this method whether building
            // succeeded.
            try
            {
                TracerProviderManager.Build();
            }
            catch (Exception ex)
            {
                OtlpLogger.Logger.LogError(ex, ex.Message);
            }
        }

        /// <summary>
        /// The action edits the same options instance passed to the constructor. A null action is
        /// ignored, and the method returns this so calls can be chained.
        /// </summary>
        public virtual WKInstrumentationBuilderBase SetWkInstrumentationOptions(Action<WKInstrumentationOptions> options)
        {

           options?.Invoke(WKInstrumentationOptions);

            return this;
        }

        public bool Stop()
        {
            // With no manager this reports true; otherwise it returns the manager's own result.
            return TracerProviderManager is null || TracerProviderManager.Stop();
        }
        #region IDispose
        // Kaynakları serbest bırakmak için kullanılan IDisposable arayüzü
        private bool _disposedValue;

        /// <summary>
        /// The manager is disposed before the holder, and only on the first call.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    // Yönetilen kaynakları serbest bırak
                    TracerProviderManager?.Dispose();
                    WKInstrumentationActivitySource?.Dispose();
                }
                _disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

    }

}
