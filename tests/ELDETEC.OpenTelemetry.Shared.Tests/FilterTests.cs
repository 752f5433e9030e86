/*
 * Checks the two request filters, where a true result means the request is collected: HttpFilter
 * for outgoing HttpWebRequests and AspDotNetFilter for incoming HttpContexts. A listed exclusion,
 * a custom HTTP filter returning true or a suppression delegate returning true each stop
 * collection. Objects of another type are collected.
 */
using System.IO;
using System.Net;
using System.Web;
using ELDETEC.OpenTelemetry.Shared.Providers;
using ELDETEC.OpenTelemetry.Shared.Util;
using Xunit;

namespace ELDETEC.OpenTelemetry.Shared.Tests
{
    public class FilterTests
    {
        [Fact]
        public void HttpFilterCollectsUnlessPathListedCustomFilterOrSuppressed()
        {
            var options = new WKInstrumentationOptions
            {
                HttpFilterExclusions = "healthcheckservice,Metrics",
                CustomHttpFilter = r => ((HttpWebRequest)r).RequestUri.Host == "internal",
            };
            var filter = new HttpFilter(options);

            // Exclusions match the path regardless of case: metrics in the query is collected,
            // while /v1/metrics and /HealthCheckService/ are not.
            Assert.True(filter.FilterExclusionsForHttp(WebRequest.CreateHttp("http://api/orders?q=metrics")));
            Assert.False(filter.FilterExclusionsForHttp(WebRequest.CreateHttp("http://api/HealthCheckService/ping")));
            Assert.False(filter.FilterExclusionsForHttp(WebRequest.CreateHttp("http://api/v1/metrics")));
            Assert.False(filter.FilterExclusionsForHttp(WebRequest.CreateHttp("http://internal/orders")));
            Assert.True(filter.FilterExclusionsForHttp("not a request"));

            options.SuppressWKInstrumentation = _ => true;
            Assert.False(filter.FilterExclusionsForHttp(WebRequest.CreateHttp("http://api/orders")));
        }

        [Fact]
        public void HttpFilterIgnoresEmptyEntryOfExclusionList()
        {
            // The trailing comma leaves an empty entry, which must not match every path.
            var filter = new HttpFilter(new WKInstrumentationOptions { HttpFilterExclusions = "healthcheckservice," });
            Assert.True(filter.FilterExclusionsForHttp(WebRequest.CreateHttp("http://api/orders")));
        }

        [Fact]
        public void AspNetFilterSkipsListedPathsAndSuppressedRequests()
        {
            var options = new WKInstrumentationOptions();
            var filter = new AspDotNetFilter(options);
            HttpContext Request(string url) => new HttpContext(new HttpRequest("", url, ""), new HttpResponse(TextWriter.Null));

            Assert.True(filter.ShouldCollectAspNetRequest(Request("http://web/api/orders")));
            // The health-check path is skipped even with the options left at their defaults.
            Assert.False(filter.ShouldCollectAspNetRequest(Request("http://web/api/HealthCheckService/ping")));
            Assert.True(filter.ShouldCollectAspNetRequest(new object()));

            options.SuppressWKInstrumentation = _ => true;
            Assert.False(filter.ShouldCollectAspNetRequest(Request("http://web/api/orders")));
        }
    }
}
