using System.IO;
using Fenrevel.DacrReport;
using Fenrevel.Panels.Configuration;

namespace RallaVel
{
    /// <summary>
    /// What DialogCreateDacrReport does with 066: tells whether a configuration needs its MC-1000 host's file,
    /// makes the report workbooks and words the result.
    /// </summary>
    internal static class DacrReportRunner
    {
        /// <summary>
        /// A single panel that is an MC-1000 client reports through its host, so the host's file is needed
        /// (a network's panels report through each other).
        /// </summary>
        public static bool NeedsHostFile(Stream configuration)
        {
            configuration.Position = 0;
            try
            {
                if (new PanelConfigurationFileReader().ReadFromStream(configuration).Count != 1)
                {
                    return false;
                }
                configuration.Position = 0;
                return DacrReport.IsMc1000Client(configuration);
            }
            finally
            {
                configuration.Position = 0;
            }
        }

        /// <summary>The host's file must be an MC-1000 host that reports.</summary>
        public static bool IsReportingHost(Stream host)
        {
            host.Position = 0;
            return DacrReport.IsMc1000HostWithReporting(host);
        }

        /// <summary>
        /// Writes the report workbooks of the configuration into outputFolder, named after fileName. Without a host
        /// file the configuration stands in for it (066 reads the host only for an MC-1000 client).
        /// </summary>
        public static DacrReportResult Create(Stream configuration, Stream host, string fileName, string outputFolder, bool oneLine)
        {
            var name = string.IsNullOrEmpty(fileName) ? "Untitled" : fileName;
            return new DacrReport().Generate(host ?? configuration, configuration, name, outputFolder, oneLine);
        }

        public static string Describe(DacrReportResult result)
        {
            switch (result)
            {
                case DacrReportResult.NoError:
                    return "The DACR report was created.";
                case DacrReportResult.NoAccounts:
                    return "The configuration has no reporting accounts, so no DACR report was created.";
                case DacrReportResult.NotAllAccounts:
                    return "DACR reports were created for the panels that have reporting accounts; the others have none.";
                default:
                    return "The configuration could not be read for a DACR report.";
            }
        }
    }
}
