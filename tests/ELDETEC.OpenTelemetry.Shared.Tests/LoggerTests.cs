/*
 * Checks that the OTLP logger posts to the logs path of the collector whose traces URL it is
 * given, with a Basic Authorization header built from the given credential string. A local
 * HttpListener on a free loopback port receives the post. The static logger field is reset first,
 * because GetLogger keeps the first logger it makes for the process.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using ELDETEC.OpenTelemetry.Shared.Util;
using Microsoft.Extensions.Logging;
using Xunit;

namespace ELDETEC.OpenTelemetry.Shared.Tests
{
    public class LoggerTests
    {
        [Fact]
        public async Task LoggerPostsToTheLogsEndpointWithBasicAuthAndKeepsTheFirstOne()
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            var port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            var collector = new HttpListener();
            collector.Prefixes.Add($"http://127.0.0.1:{port}/");
            collector.Start();

            // The logger is one per process; other tests may have made it first.
            typeof(LoggingTracer).GetField("logger", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            var logger = LoggingTracer.GetLogger("orders-service", $"http://127.0.0.1:{port}/v1/traces", "dXNlcjpwYXNz");
            // Later calls with other arguments return the first logger, which OtlpLogger.Logger
            // also holds.
            Assert.Same(logger, LoggingTracer.GetLogger("other", "http://127.0.0.1:1/v1/traces", ""));
            Assert.Same(logger, OtlpLogger.Logger);
            logger.LogWarning("Payment gateway slow");

            var received = collector.GetContextAsync();
            // Export may come after a delay. WhenAny returns the delay task if no request arrives
            // within 20 s, so the test fails instead of hanging.
            Assert.Same(received, await Task.WhenAny(received, Task.Delay(20000)));
            var context = await received;
            var request = context.Request;
            string body;
            using (var reader = new StreamReader(request.InputStream))
                body = reader.ReadToEnd();
            context.Response.Close();
            collector.Close();

            Assert.Equal("/v1/logs", request.Url.AbsolutePath);
            Assert.Equal("Basic dXNlcjpwYXNz", request.Headers["Authorization"]);
            Assert.Contains("Payment gateway slow", body);
            Assert.Contains("orders-service", body);
        }
    }
}
