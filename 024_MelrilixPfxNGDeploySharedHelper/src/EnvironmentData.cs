/*
 * Builds a fresh EnvironmentContext on each call from environment variables, network properties,
 * the current process and Utils' IU manager lookups. Nothing is cached, so every call queries
 * again.
 */
using System;
using System.Diagnostics;
using System.Net.NetworkInformation;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
    /// <summary>
    /// Describes this machine and its IU manager for the services (EnvironmentContext).
    /// </summary>
    public static class EnvironmentData
    {
        public static EnvironmentContext GetEnvironmentData()
        {
            // DomainName is empty on a machine that is not in a domain, and an environment
            // variable that is not set comes back as null.
            return new EnvironmentContext
            {
                MachineName = Environment.MachineName,
                MachineDomain = IPGlobalProperties.GetIPGlobalProperties().DomainName,
                OSVersionString = Environment.OSVersion.VersionString,
                IPAddress = Utils.GetInterNetworkIPAddress(),
                ProcessorArchitecture = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE"),
                ProcessorIdentifier = Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER"),
                IUManagerType = Utils.GetIUManagerType(),
                IUVersion = Utils.GetIUManagerVersion(),
                UserName = Environment.UserName,
                ProcessName = Process.GetCurrentProcess().ProcessName
            };
        }
    }
}
