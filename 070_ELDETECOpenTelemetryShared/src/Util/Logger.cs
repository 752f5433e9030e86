/*
 * Lazily builds one process-wide OpenTelemetry logger that exports log records over OTLP, and
 * exposes it to derived classes through OtlpLogger. GetLogger uses double-checked locking, so the
 * first caller's service name, endpoint and credentials fix the configuration, and later arguments
 * are ignored. OtlpLogger passes an empty endpoint and empty auth, so if OtlpLogger creates the
 * logger, the exporter uses its default settings.
 */
using System;
using OpenTelemetry.Exporter;
using OpenTelemetry.Resources;
using Microsoft.Extensions.Logging;
using OpenTelemetry.Logs;
using System.Reflection;


namespace ELDETEC.OpenTelemetry.Shared.Util
{
    public static class LoggingTracer
    {
        private static readonly object threadlock = new();
        private static ILogger logger;

        public static ILogger GetLogger(string serviceName, string otelExporterUrl, string otelAuth)
        {
            if (logger == null)
            {
                lock (threadlock)
                {
                    if (logger == null)
                    {
                        // CreateLoggingBuilder also assigns the field itself, and its return value
                        // writes back the same instance.
                        logger = CreateLoggingBuilder(serviceName, otelExporterUrl, otelAuth);
                    }
                }
            }
            return logger;
        }

        private static ILogger CreateLoggingBuilder(string serviceName, string otelExporterUrl, string otelAuth)
        {
            ResourceBuilder appResourceBuilder = ResourceBuilder.CreateDefault()
                .AddService(serviceName).AddAttributes(
                [
                    new ("host.name", Environment.MachineName)
                ]);

            logger = LoggerFactory.Create(builder =>
            {
                builder.AddOpenTelemetry(options =>
                {
                    options.SetResourceBuilder(appResourceBuilder);

                    // A blank endpoint leaves the exporter on its default endpoint with no auth
                    // header.
                    if (!string.IsNullOrWhiteSpace(otelExporterUrl))
                    {
                        options.AddOtlpExporter(exporterOptions =>
                        {
                            exporterOptions.Protocol = OtlpExportProtocol.HttpProtobuf;
                            // Every "traces" substring is replaced so a trace endpoint serves
                            // logs; for example, .../v1/traces becomes .../v1/logs.
                            otelExporterUrl = otelExporterUrl.Replace("traces", "logs");
                            exporterOptions.Endpoint = new Uri(otelExporterUrl);

                            if (!string.IsNullOrWhiteSpace(otelAuth))
                            {
                                // otelAuth is inserted after Basic exactly as given, with no
                                // encoding applied here.
                                exporterOptions.Headers = $"Authorization=Basic {otelAuth}";
                            }
                        });
                    }
                    else
                    {
                        options.AddOtlpExporter();
                    }
                    options.IncludeScopes = true;
                });
            }).CreateLogger<ILoggerFactory>();

            return logger;
        }
    }

    public class OtlpLogger
    {
        protected OtlpLogger()
        {
        }

        #region Property Declaration

        protected internal static ILogger Logger
        {
            get
            {
                return LoggingTracer.GetLogger(Assembly.GetExecutingAssembly().GetName().Name, string.Empty, string.Empty);
            }
        }

        #endregion
    }
}
