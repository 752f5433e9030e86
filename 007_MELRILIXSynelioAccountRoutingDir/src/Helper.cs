using System;
using System.Configuration;
using System.Diagnostics;

namespace MELRILIX.Synelio.AccountRouting.DirectoryServiceClient
{
    /// <summary>
    /// Logging, settings and process naming shared by the directory service client.
    /// </summary>
    static class Helper
    {
        const string IIS_WORKER_PROCESS_NAME = "w3wp";

        const string IIS_APP_POOL_VARIABLE = "APP_POOL_ID";

        public static void WriteLog(string message)
        {
            Trace.WriteLine(message, "DirectoryServiceClient");
        }

        public static string GetConfigValue(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }

        /// <summary>
        /// The application pool of an IIS worker process; for any other process the application
        /// domain name when useDomainName is set, else empty.
        /// </summary>
        public static string GetAppPoolOrDomainName(int processId, string processName, bool useDomainName)
        {
            if (string.Equals(processName, IIS_WORKER_PROCESS_NAME, StringComparison.OrdinalIgnoreCase))
            {
                return Environment.GetEnvironmentVariable(IIS_APP_POOL_VARIABLE);
            }
            return useDomainName ? AppDomain.CurrentDomain.FriendlyName : string.Empty;
        }
    }
}
