using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using MELRILIX.Infrastructure.HealthCheck;
using MELRILIX.Infrastructure.Services;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper.HealthRunner
{
    /// <summary>
    /// ServiceHealthRunner - is a singleton class and implements available HealthCheckRunner
    /// </summary>
    public class ServiceHealthRunner : IHealthRunner, IDisposable
    {
        #region Singleton pattern

        /// <summary>
        /// The field is volatile so other threads see the instance only after its construction is
        /// complete.
        /// </summary>
        private static volatile ServiceHealthRunner _instance;
        private static readonly object SyncRoot = new Object();
        private bool _disposed;

        /// <summary>
        /// Singleton instance
        /// </summary>
        public static IHealthRunner Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (SyncRoot)
                    {
                        // This is checked again inside the lock so two threads arriving together
                        // still create only one instance.
                        if (_instance == null)
                            _instance = new ServiceHealthRunner();
                    }
                }
                return _instance;
            }
        }

        #endregion Singleton pattern

        #region IHealthRunner impl

        /// <summary>
        /// Holds the Heath monitor runner configuration
        /// Service endpoints and last executed report
        /// </summary>
        public HealthStatusCollectorConfig Config { get; private set; }

        /// <summary>
        /// shows list of Services from Config
        /// </summary>
        public List<ServiceEndPoint> Services { get; private set; }

        public List<HealthCheckStatus> LastKnownStatuses { get; private set; }

        /// <summary>
        /// Intialize the Service runner with config values
        /// </summary>
        /// <param name="config">Config parameter - contains service endpoints, last known status</param>
        public void Init(HealthStatusCollectorConfig config)
        {
            lock (SyncRoot)
            {
                Config = config;
                GetEndPoints();
            }
        }

        /// <summary>
        /// Checks the health of each configured service
        /// </summary>
        /// <returns>returns list of status from Services</returns>
        public List<HealthCheckStatus> GetStatus()
        {
            // This uses the same lock as Init, so Config and Services cannot be replaced while a
            // run is iterating them.
            lock (SyncRoot)
            {
                var responseStatus = string.Empty;

                var runTimer = new Stopwatch();
                var isHealthyStatus = false;
                var reportAsFailed = false;

                // Each run builds a new list, so a list returned by an earlier call is not changed
                // by later runs.
                LastKnownStatuses = new List<HealthCheckStatus>();

                foreach (var currentEndPoint in Services)
                {
                    HealthCheckStatus status = new HealthCheckStatus
                        { ConfigFileNameIfApplicable = Config.HostOrHostConfigFileUniqueName };
                    // These are reset for every endpoint so one service's outcome never carries
                    // over to the next.
                    isHealthyStatus = false;
                    reportAsFailed = false;

                    try
                    {
                        runTimer.Restart();

                        // This stays "OK" unless an exception replaces it with the full exception
                        // text.
                        responseStatus = "OK";

                        var channelFactory = new ChannelFactory<IPfxServiceHealth>( new PfxServiceEndpoint( ContractDescription.GetContract(typeof(IPfxServiceHealth)), Config.ServiceConfiguration, currentEndPoint.ServiceName, currentEndPoint.ServiceUri, currentEndPoint.BindingConfiguration, currentEndPoint.BindingName ));
                        
                        // Disposing the factory closes the channel it created once the single call
                        // returns.
                        using (channelFactory)
                        {
                            var fac = channelFactory.CreateChannel();

                            var serviceResult = fac.GetServiceHealth();

                            // A service that answers but reports itself unhealthy ends with
                            // IsHealthy false and ReportAsFailed false, which keeps it distinct
                            // from a failed check.
                            isHealthyStatus = serviceResult.IsHealthy;
                        }
                    }
                    catch (Exception wcfException)
                    {
                        HealthCheckLogHelper.LogException("Exception in GetStatus : Uri " + currentEndPoint.ServiceUri,
                            wcfException);
                        responseStatus = wcfException.ToString();
                        reportAsFailed = true;
                    }

                    // The timer stops after the catch, so a failed check's time also covers the
                    // logging of its exception.
                    runTimer.Stop();

                    status.Uri = currentEndPoint.ServiceUri == null ? string.Empty : currentEndPoint.ServiceUri.ToString();
                    status.IsHealthy = isHealthyStatus;
                    status.ReportAsFailed = reportAsFailed;
                    // UTC with invariant culture keeps the timestamp text the same whatever the
                    // host's locale.
                    status.LastAttemptDateTime = DateTime.UtcNow.ToString(CultureInfo.InvariantCulture);
                    status.LastSuccefulAttemptDateTime = DateTime.UtcNow.ToString(CultureInfo.InvariantCulture);
                    status.TimeTakenToCheck = runTimer.ElapsedMilliseconds;
                    status.StatusInfo = responseStatus;

                    LastKnownStatuses.Add(status);
                }

                return LastKnownStatuses;
            }
        }

        #endregion IHealthRunner impl

        #region Private methods

        /// <summary>
        /// Gets endpoints from config file
        /// only gets endpoints which are defined in host configuration file itself
        /// if a console or windows service application, where ever the endpoint is defined as client
        /// </summary>
        private void GetEndPoints()
        {
            // Any error while reading configuration is logged, not thrown. Services then keeps
            // only the endpoints added before the failure.
            try
            {
                Services = new List<ServiceEndPoint>();
                var services =
                    ConfigurationManager.GetSection("system.serviceModel/services") as ServicesSection;
                var clients =
                    ConfigurationManager.GetSection("system.serviceModel/client") as ClientSection;

                foreach (ServiceElement element in services.Services)
                {
                    foreach (ServiceEndpointElement endPoint in element.Endpoints)
                    {
                        var serviceEndPoint = new ServiceEndPoint
                        {
                            ContractName = endPoint.Contract,
                            EndPointName = endPoint.Name,
                            ServiceName = element.Name,
                            BindingName = endPoint.Binding,
                            BindingConfiguration = endPoint.BindingConfiguration
                        };
                            

                        //if lookup fails, we continue to look up onother element, just incase
                        //fetch the actual endpoint of the service from defined client endpoints
                        foreach (ChannelEndpointElement cel in clients.Endpoints)
                        {
                            // The loop does not stop at the first match, so if several client
                            // endpoints share the name, the last one wins. If none matches,
                            // ServiceUri keeps its default value.
                            if (string.Compare(serviceEndPoint.EndPointName, cel.Name) == 0)
                                serviceEndPoint.ServiceUri = cel.Address;
                        }
                        Services.Add(serviceEndPoint);
                    }
                }
            }
            catch (Exception ex)
            {
                HealthCheckLogHelper.LogException("Exception in Reading EndPoints from config", ex);
            }
        }

        #endregion Private methods

        #region Dispose Methods

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (this._disposed || !disposing) return;

            // Note disposing has been done.
            _disposed = true;
        }

        #endregion Dispose methods
    }
}
