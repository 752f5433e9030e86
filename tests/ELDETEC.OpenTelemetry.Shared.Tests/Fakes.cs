/*
 * Supplies the test doubles: minimal Tracer and Builder subclasses of the library's base classes,
 * a ProviderManager and a WorkerRequest. ProviderManager builds an OpenTelemetry tracer provider
 * that exports finished activities into its Spans list. It can also be told to throw from Build
 * and records whether it was disposed, so builder errors and cleanup can be observed.
 * WorkerRequest lets an HttpContext be built in a test. Parallel runs are off for the assembly
 * because the tests change process-wide state such as HttpContext.Current and the static logger
 * field.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Web;
using ELDETEC.OpenTelemetry.Shared.Interfaces;
using ELDETEC.OpenTelemetry.Shared.Providers;
using ELDETEC.OpenTelemetry.Shared.Util;
using OpenTelemetry;
using OpenTelemetry.Metrics;
using OpenTelemetry.Trace;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ELDETEC.OpenTelemetry.Shared.Tests
{
    // The library's callers hand in these subclasses; the tests write the smallest ones.
    class Tracer : WKTracerBase
    {
        public Tracer(string name, WKInstrumentationOptions options, WKInstrumentationActivitySource source, Type type = null, string caller = "")
            : base(name, options, source, type, caller) { }
    }

    class Builder : WKInstrumentationBuilderBase
    {
        /// <summary>
        /// The base takes two names, and both get the service name.
        /// </summary>
        public Builder(string service, WKInstrumentationOptions options, ITracerProviderManager manager, WKInstrumentationActivitySource source)
            : base(service, service, options, manager, source) { }
    }

    class ProviderManager : ITracerProviderManager
    {
        readonly WKInstrumentationActivitySource _source;
        public readonly List<Activity> Spans = new List<Activity>();
        public Exception BuildError;
        public bool Disposed;
        public ProviderManager(WKInstrumentationActivitySource source) { _source = source; }
        public TracerProvider TracerProvider { get; set; }
        public MeterProvider MeterProvider { get; set; }

        public void Build()
        {
            // The injected exception is thrown before any provider exists, which leaves
            // TracerProvider null.
            if (BuildError != null) throw BuildError;
            // Only activities from the source's service name are listened to; the in-memory
            // exporter appends each finished one to Spans.
            TracerProvider = Sdk.CreateTracerProviderBuilder().AddSource(_source.ServiceName).AddInMemoryExporter(Spans).Build();
        }

        public bool Stop() => TracerProvider.Shutdown();
        /// <summary>
        /// The null check lets Dispose follow a Build that threw.
        /// </summary>
        public void Dispose() { Disposed = true; TracerProvider?.Dispose(); }
    }

    // An IIS request as ASP.NET sees it: only the remote address and the forwarded header.
    class WorkerRequest : HttpWorkerRequest
    {
        readonly string _remote, _forwarded;
        public WorkerRequest(string remote, string forwarded) { _remote = remote; _forwarded = forwarded; }
        public override string GetUriPath() => "/api/orders";
        public override string GetFilePath() => "/api/orders";
        public override string GetFilePathTranslated() => "/srv/api/orders";
        public override string GetAppPath() => "/";
        public override string GetAppPathTranslated() => "/srv/";
        public override string MapPath(string virtualPath) => "/srv" + virtualPath;
        public override string GetQueryString() => "";
        public override string GetRawUrl() => "/api/orders";
        public override string GetHttpVerbName() => "GET";
        public override string GetHttpVersion() => "HTTP/1.1";
        public override string GetRemoteAddress() => _remote;
        public override int GetRemotePort() => 50000;
        public override string GetLocalAddress() => "127.0.0.1";
        public override int GetLocalPort() => 80;
        /// <summary>
        /// The forwarded header goes in the unknown-header list, where ASP.NET reads custom
        /// headers. A null value sends no header, so the helper falls back to the remote address.
        /// </summary>
        public override string[][] GetUnknownRequestHeaders() =>
            _forwarded == null ? new string[0][] : new[] { new[] { "X-Forwarded-For", _forwarded } };
        /// <summary>
        /// The response methods do nothing, because only request data matters here.
        /// </summary>
        public override void SendStatus(int statusCode, string statusDescription) { }
        public override void SendKnownResponseHeader(int index, string value) { }
        public override void SendUnknownResponseHeader(string name, string value) { }
        public override void SendResponseFromMemory(byte[] data, int length) { }
        public override void SendResponseFromFile(string filename, long offset, long length) { }
        public override void SendResponseFromFile(IntPtr handle, long offset, long length) { }
        public override void FlushResponse(bool finalFlush) { }
        public override void EndOfRequest() { }
    }
}
