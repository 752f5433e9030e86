/*
 * Exercises tracers and builders against a real OpenTelemetry pipeline. Each test gets fresh
 * options, an activity source and a ProviderManager. The constructor builds the builder, so the
 * source is listened to and finished spans land in manager.Spans. The tests cover how the source
 * is named, which tags a span carries, how parent ids are set, when Begin starts a span, how
 * SetTag treats awkward values, the builder's life cycle and the dependency-injection setup.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using ELDETEC.OpenTelemetry.Shared.Extensions;
using ELDETEC.OpenTelemetry.Shared.Providers;
using ELDETEC.OpenTelemetry.Shared.Util;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace ELDETEC.OpenTelemetry.Shared.Tests
{
    public class TracingTests : IDisposable
    {
        readonly WKInstrumentationOptions options = new WKInstrumentationOptions();
        readonly WKInstrumentationActivitySource source = new WKInstrumentationActivitySource();
        readonly ProviderManager manager;
        readonly Builder builder;

        /// <summary>
        /// xUnit creates a new instance for each test, so tests share no span list or provider.
        /// </summary>
        public TracingTests()
        {
            manager = new ProviderManager(source);
            builder = new Builder("Orders.Api", options, manager, source);
            builder.Build();
        }

        public void Dispose() => builder.Dispose();

        /// <summary>
        /// Returns null for a missing tag and for a tag that is not a string.
        /// </summary>
        static string Tag(Activity span, string key) => span.GetTagItem(key) as string;

        [Fact]
        public void ActivitySourceIsNamedLowercaseAndFirstNameWins()
        {
            // The builder has already named the source from Orders.Api, so this later call changes
            // neither the name nor the version.
            source.SetActivitySource("Other.Api", "Other", "2.0.0");

            Assert.Equal("orders.api", source.ActivitySource.Name);
            Assert.Equal("1.0.0", source.ActivitySource.Version);
        }

        [Fact]
        public void SpanCarriesEnrichedTagsValuesAndException()
        {
            options.Enrich = () => new NameValueCollection { { "Tenant", "Acme" } };
            options.CommonData.Append();

            // Disposing the tracer ends the span, and only then is it exported into Spans.
            using (var tracer = new Tracer("PlaceOrder", options, source, typeof(TracingTests), "Place"))
            {
                tracer.Begin(ActivityKind.Server);
                tracer.SetTag("Order", new { Id = 5, Customer = "Ali" });
                // A single JSON string is split into one tag per top-level property, with nested
                // values kept as JSON text, as the region and lines assertions show.
                tracer.SetTag("{\"Region\":\"EU\",\"Lines\":[{\"Sku\":\"A1\"}]}");
                tracer.OnException(new InvalidOperationException("Out of stock"));
            }

            var span = Assert.Single(manager.Spans);
            Assert.Equal("PlaceOrder", span.DisplayName);
            Assert.Equal(ActivityKind.Server, span.Kind);
            // Enriched and serialized tags arrive with lowercased keys and values. Host name and
            // trace id are added, and a span with no parent has no traceparentid.
            Assert.Equal("acme", Tag(span, "tenant"));
            Assert.Equal(Dns.GetHostName().ToLower(), Tag(span, "host.name"));
            Assert.Equal(span.TraceId.ToHexString(), Tag(span, "traceid"));
            Assert.Null(Tag(span, "traceparentid"));
            // The method tags come from the type's namespace and the caller argument.
            Assert.Equal("eldetec.opentelemetry.shared.tests", Tag(span, "method.namespace"));
            Assert.Equal("place", Tag(span, "method.name"));
            Assert.Equal("{\"id\":5,\"customer\":\"ali\"}", Tag(span, "order"));
            Assert.Equal("eu", Tag(span, "region"));
            Assert.Equal("[{\"sku\":\"a1\"}]", Tag(span, "lines"));
            Assert.Equal(ActivityStatusCode.Error, span.Status);
            Assert.Equal("Out of stock", span.StatusDescription);
            Assert.Equal("exception", Assert.Single(span.Events).Name);
        }

        [Fact]
        public void ParentIdIsTheCallersSpanOrTheGivenTrace()
        {
            using (var outer = new Tracer("Outer", options, source))
            {
                outer.Begin(ActivityKind.Server);
                using (var inner = new Tracer("Inner", options, source))
                {
                    inner.Begin(ActivityKind.Internal);
                    // Inner begins while outer is current, so it joins outer's trace and records
                    // outer's span id.
                    Assert.Equal(outer.Activity.SpanId.ToHexString(), Tag(inner.Activity, "traceparentid"));
                    Assert.Equal(outer.Activity.TraceId, inner.Activity.TraceId);
                }
            }

            const string traceId = "0af7651916cd43dd8448eb211c80319c";
            using (var remote = new Tracer("Remote", options, source))
            {
                // A given 32-digit hex trace id becomes the span's trace id, and its parent span
                // id is written to the tag; text that is not such an id makes Begin throw.
                remote.Begin(ActivityKind.Client, traceId);
                Assert.Equal(traceId, remote.Activity.TraceId.ToHexString());
                Assert.Equal(remote.Activity.ParentSpanId.ToHexString(), Tag(remote.Activity, "traceparentid"));
                Assert.Throws<ArgumentOutOfRangeException>(() => new Tracer("Bad", options, source).Begin(ActivityKind.Client, "xyz"));
            }
        }

        [Fact]
        public void BeginStartsAtMostOneSpanAndOnlyWhenListenedToAndNotSuppressed()
        {
            var tracer = new Tracer("Once", options, source);
            tracer.Begin(ActivityKind.Server);
            var first = tracer.Activity;
            // A second Begin keeps the span that is already started.
            tracer.Begin(ActivityKind.Server);
            Assert.Same(first, tracer.Activity);
            tracer.End();

            var unheard = new WKInstrumentationActivitySource();
            unheard.SetActivitySource("nobody.listens", "x", "1");
            var silent = new Tracer("Silent", options, unheard);
            // No listener subscribes to this source, so no activity is created; SetTag is then
            // ignored and End still returns true.
            silent.Begin(ActivityKind.Server);
            silent.SetTag("k", "v");
            Assert.Null(silent.Activity);
            Assert.True(silent.End());

            options.SuppressWKInstrumentation = _ => true;
            var suppressed = new Tracer("Suppressed", options, source);
            suppressed.Begin(ActivityKind.Server);
            Assert.Null(suppressed.Activity);
            // Only the Once span was exported, because neither the unheard tracer nor the
            // suppressed tracer started one.
            Assert.Single(manager.Spans);
        }

        class WithStream { public Stream Body { get; set; } }
        /// <summary>
        /// Loop's Self property points back to the same object, which gives the serializer a
        /// reference cycle.
        /// </summary>
        class Loop { public Loop Self => this; }

        [Fact]
        public void SetTagSkipsStreamsAndMarksUnserializableValuesAsErrors()
        {
            var tracer = new Tracer("Tags", options, source);
            tracer.Begin(ActivityKind.Server);
            // Streams, whether passed directly or held as a property, are left out without marking
            // the span as failed.
            tracer.SetTag("body", new MemoryStream());
            tracer.SetTag("holder", new WithStream());
            Assert.Null(tracer.Activity.GetTagItem("body"));
            Assert.Null(tracer.Activity.GetTagItem("holder"));
            Assert.Equal(ActivityStatusCode.Ok, tracer.Activity.Status);

            tracer.SetTag("loop", new Loop());
            Assert.StartsWith("Tag value cannot be serialized.", Tag(tracer.Activity, "loop"));
            Assert.Equal(ActivityStatusCode.Error, tracer.Activity.Status);

            // When the string cannot be split into properties, as with this array, the
            // one-argument SetTag uses the string itself as the key.
            tracer.SetTag("[1,2]");
            Assert.StartsWith("Tag value cannot be serialized.", Tag(tracer.Activity, "[1,2]"));
            tracer.End();
        }

        [Fact]
        public void BuilderAppliesOptionsOnceBuildsStopsAndDisposesWhatItOwns()
        {
            var own = new WKInstrumentationActivitySource();
            var ownManager = new ProviderManager(own);
            var fresh = new Builder("Billing.Api", options, ownManager, own);
            // The delegate runs at once on the shared options object.
            fresh.SetWkInstrumentationOptions(o => o.CommonData.Add("team", "billing"));
            Assert.Equal("billing", options.CommonData["team"]);

            fresh.Build();
            Assert.NotNull(ownManager.TracerProvider);
            Assert.True(fresh.Stop());
            fresh.Dispose();
            Assert.True(ownManager.Disposed);

            var failing = new Builder("failing", options, new ProviderManager(own) { BuildError = new InvalidOperationException("no exporter") }, own);
            // A manager whose Build throws does not make the builder's Build throw, and Stop with
            // no manager reports true.
            failing.Build();
            failing.TracerProviderManager = null;
            Assert.True(failing.Stop());
        }

        class AppBuilderTest : BaseAppBuilder
        {
            /// <summary>
            /// Exposes the protected InitiateProvider to the test.
            /// </summary>
            public ServiceProvider Provider() => InitiateProvider();
        }

        [Fact]
        public void AppBuilderSharesOneOptionsAndSourcePerProvider()
        {
            var provider = new AppBuilderTest().Provider();
            // Two requests returning the same instance show that the options are one per provider.
            Assert.Same(provider.GetService<WKInstrumentationOptions>(), provider.GetService<WKInstrumentationOptions>());
            Assert.NotNull(provider.GetService<WKInstrumentationActivitySource>());
        }
    }
}
