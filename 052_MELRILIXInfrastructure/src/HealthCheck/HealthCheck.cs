using System;
using System.Collections.Generic;

namespace MELRILIX.Infrastructure.HealthCheck
{
    /// <summary>
    /// Runs the health checks of the services that a host's configuration names.
    /// </summary>
    public interface IHealthRunner
    {
        HealthStatusCollectorConfig Config { get; }

        List<ServiceEndPoint> Services { get; }

        List<HealthCheckStatus> LastKnownStatuses { get; }

        void Init(HealthStatusCollectorConfig config);

        List<HealthCheckStatus> GetStatus();
    }

    /// <summary>
    /// What a health runner checks: the host it reports for, and the configuration that holds the
    /// services' bindings (the application's own when null).
    /// </summary>
    public class HealthStatusCollectorConfig
    {
        public string HostOrHostConfigFileUniqueName { get; set; }

        public System.Configuration.Configuration ServiceConfiguration { get; set; }
    }

    /// <summary>
    /// A service endpoint of the host's configuration, with the client address it is reached at.
    /// </summary>
    public class ServiceEndPoint
    {
        public string ContractName { get; set; }

        public string EndPointName { get; set; }

        public string ServiceName { get; set; }

        public string BindingName { get; set; }

        public string BindingConfiguration { get; set; }

        public Uri ServiceUri { get; set; }
    }

    /// <summary>
    /// The outcome of one service's health check.
    /// </summary>
    public class HealthCheckStatus
    {
        public string ConfigFileNameIfApplicable { get; set; }

        public string Uri { get; set; }

        public bool IsHealthy { get; set; }

        public bool ReportAsFailed { get; set; }

        public string LastAttemptDateTime { get; set; }

        public string LastSuccefulAttemptDateTime { get; set; }

        public long TimeTakenToCheck { get; set; }

        public string StatusInfo { get; set; }
    }
}
