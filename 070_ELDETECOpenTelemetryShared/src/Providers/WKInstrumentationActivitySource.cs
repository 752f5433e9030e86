/*
 * Holds one ActivitySource, made once from a lower-cased service name and a version, together with
 * the names it was made from. The source is disposed along with this holder. SetActivitySource
 * works as a set-once initializer, so the first caller's names win.
 */
using System;
using System.Diagnostics;

namespace ELDETEC.OpenTelemetry.Shared.Providers
{
    public class WKInstrumentationActivitySource : IDisposable
    {
        public string Version { get; set; } = "1.0.0";
        public string ServiceName { get; set; } = "ELDETEC.OpenTelemetry.Contrib";
        public string ServiceNamespace { get; set; } = "ELDETEC.OpenTelemetry.Contrib";
        public ActivitySource ActivitySource { get; internal set; }

        /// <summary>
        /// Later calls return at once; after a first call with "Orders", a call with "Billing"
        /// changes nothing. A null name or namespace falls back to the default string; other values
        /// are lower-cased.
        /// </summary>
        public void SetActivitySource(string serviceName, string serviceNamespace, string version)
        {
            //if previousla SetActivitySource has been called just return
            if (this.ActivitySource is not null)
            {
                return;
            }

            ServiceName = serviceName?.ToLower() ?? "ELDETEC.OpenTelemetry.Contrib";
            ServiceNamespace = serviceNamespace?.ToLower() ?? "ELDETEC.OpenTelemetry.Contrib";
            Version = version;
            // Only ServiceName and Version name the source; ServiceNamespace is stored but not
            // passed in.
            ActivitySource = new ActivitySource(ServiceName, Version);
        }

        #region IDisposable

        // Kaynakları serbest bırakmak için kullanılan IDisposable arayüzü
        private bool disposedValue;

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls no-ops.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Yönetilen kaynakları serbest bırak
                    ActivitySource?.Dispose();
                }
                disposedValue = true;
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
