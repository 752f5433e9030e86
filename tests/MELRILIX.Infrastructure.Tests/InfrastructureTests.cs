/*
 * Exercises the client-side service plumbing against real WCF hosts on the loopback address and
 * against plain delegates: endpoint and binding lookup from configuration, gzip on the wire, the
 * retry wrappers with their transient-fault rules, fault-code mapping, the logger's trace output
 * and the client environment's folders. FlakyEcho is the shared service double. It counts calls
 * and faults on the first Failures of them, so a test sets Failures before hosting it and reads
 * Calls afterwards. Each test that hosts a service opens and closes its own ServiceHost in
 * try/finally, so the address is free for the next one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Threading.Tasks;
using System.Linq;
using System.Threading;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Diagnostics;
using MELRILIX.Infrastructure.ELExtension.TransientFaultHandling;
using MELRILIX.Infrastructure.Services;
using MELRILIX.Infrastructure.ServiceModel.Factories;
using MELRILIX.Infrastructure.ServiceModel.Helpers;
using Melrilix.ProSystemFx.ServiceBehaviors.CookieHandlerInspector;
using WcfExtensions.ServiceModel.Channels;
using Xunit;

namespace MELRILIX.Infrastructure.Tests
{
    [ServiceContract]
    public interface IEcho
    {
        [OperationContract]
        [FaultContract(typeof(PfxTransientServerFault))]
        string Echo(string text);
    }

    /// <summary>
    /// Single instance mode is what lets ServiceHost take the ready-made object below, so the test
    /// reads the counters of the very instance that served its calls.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class FlakyEcho : IEcho
    {
        /// <summary>
        /// Counts every call, the faulted ones included.
        /// </summary>
        public int Calls;
        /// <summary>
        /// Number of leading calls that fault; at the default of 0 every call echoes.
        /// </summary>
        public int Failures;

        public string Echo(string text)
        {
            // Pre-increment: with Failures = 1 the first call makes Calls 1 <= 1 and faults, the
            // second makes it 2 and echoes.
            if (++Calls <= Failures)
                throw new FaultException<PfxTransientServerFault>(new PfxTransientServerFault(101, "busy", Guid.NewGuid()), "busy");
            return text;
        }
    }

    public class EndpointTests
    {
        [Fact]
        public void Endpoints_and_bindings_come_from_the_clientservicemodel_configuration()
        {
            // The empty name selects the default entry, whose address is the one RetryTests host
            // on.
            var plain = EnvironmentManager.GetEndpointInfo("IEcho", "");
            var basic = Assert.IsType<BasicHttpBinding>(EnvironmentManager.GetBinding(plain));
            Assert.Equal(new Uri("http://127.0.0.1:18731/echo"), EnvironmentManager.GetEndpointAddress(plain).Uri);
            // The "local" entry is expected at the same path with no explicit port.
            Assert.Equal(new Uri("http://127.0.0.1/echo"), EnvironmentManager.GetEndpointAddress(EnvironmentManager.GetEndpointInfo("IEcho", "local")).Uri);
            Assert.Equal(TimeSpan.FromMinutes(10), basic.ReceiveTimeout);
            Assert.Equal(int.MaxValue, basic.MaxReceivedMessageSize);
            Assert.Equal(BasicHttpSecurityMode.None, basic.Security.Mode);

            var calc = EnvironmentManager.GetEndpointInfo("IEcho", "calc");
            // Element order is checked: compression, then binary encoding, then the HTTPS
            // transport, which WCF requires to come last.
            var custom = Assert.IsType<CustomBinding>(EnvironmentManager.GetBinding(calc));
            Assert.Equal(new Uri("https://calc.example.test/calc.svc"), EnvironmentManager.GetEndpointAddress(calc).Uri);
            Assert.Equal(TimeSpan.FromMinutes(5), custom.ReceiveTimeout);
            Assert.IsType<CompressionBindingElement>(custom.Elements[0]);
            Assert.IsType<BinaryMessageEncodingBindingElement>(custom.Elements[1]);
            var https = Assert.IsType<HttpsTransportBindingElement>(custom.Elements[2]);
            Assert.Equal(System.ServiceModel.TransferMode.Streamed, https.TransferMode);
            Assert.IsType<CookieManagerEndpointBehavior>(EnvironmentManager.GetEndpointBehaviors(calc)[0]);
            // The default entry is expected to carry exactly one endpoint behaviour, while "calc"
            // carries the cookie manager first.
            Assert.Single(EnvironmentManager.GetEndpointBehaviors(plain));
        }
    }

    public class CompressionTests
    {
        [Fact]
        public void A_compressing_endpoint_sends_its_messages_gzipped_and_its_service_reads_them()
        {
            var endpoint = EnvironmentManager.GetEndpointInfo("IEcho", "zip");
            var address = EnvironmentManager.GetEndpointAddress(endpoint).Uri;
            string text = string.Concat(Enumerable.Repeat("compress me ", 500));
            // NoRetry makes the forced 500 below end in a single exception, with no further
            // requests to a listener that answers only once.
            Func<string> call = () => ServiceClientWrapper.UseService<IEcho, string>("zip", e => e.Echo(text), "echo", ServiceClientWrapper.ActionBehavior.NoRetry);

            // What goes on the wire, caught before any service listens there.
            byte[] sent;
            using (var listener = new HttpListener())
            {
                // HttpListener prefixes must end with a slash, which the configured address lacks.
                listener.Prefixes.Add(address + "/");
                listener.Start();
                var request = listener.GetContextAsync();
                // The call blocks until the listener answers, so it runs on a pool thread, and
                // Record.Exception keeps the expected failure from faulting the task.
                var failed = Task.Run(() => Record.Exception(() => call()));
                // Blocks until the client's request arrives.
                var context = request.Result;
                var body = new MemoryStream();
                context.Request.InputStream.CopyTo(body);
                context.Response.StatusCode = 500;
                context.Response.Close();
                Assert.NotNull(failed.Result);
                sent = body.ToArray();
            }
            // The text is 12 characters times 500 = 6000, so the body must be under 600 bytes;
            // text this repetitive compresses well below that.
            Assert.True(sent.Length < text.Length / 10);
            // The body must be a gzip stream whose decompressed message still holds the text.
            using (var unzip = new GZipStream(new MemoryStream(sent), CompressionMode.Decompress))
            using (var plain = new StreamReader(unzip))
                Assert.Contains("compress me compress me", plain.ReadToEnd());

            // Once the listener is disposed, the same address is hosted with the binding from
            // configuration, so the service side can read the compressed messages; Failures stays
            // 0.
            var host = new ServiceHost(new FlakyEcho());
            host.AddServiceEndpoint(typeof(IEcho), EnvironmentManager.GetBinding(endpoint), address);
            host.Open();
            try
            {
                // The full 6000-character text must survive the round trip unchanged.
                Assert.Equal(text, call());
            }
            finally
            {
                host.Close();
            }
        }
    }

    public class RetryTests
    {
        [Fact]
        public void A_service_call_through_the_configured_endpoint_is_retried_after_a_transient_fault()
        {
            var service = new FlakyEcho { Failures = 1 };
            var host = new ServiceHost(service);
            // Same address as the configuration's default endpoint, which the overloads without an
            // endpoint name call.
            host.AddServiceEndpoint(typeof(IEcho), new BasicHttpBinding(), new Uri("http://127.0.0.1:18731/echo"));
            host.Open();
            try
            {
                // The first call faults with transient id 101, SilentRetry calls again without
                // asking anyone, and the second call echoes.
                string reply = ServiceClientWrapper.UseService<IEcho, string>(e => e.Echo("hello"), "echo", ServiceClientWrapper.ActionBehavior.SilentRetry, 3, 0, 0);
                Assert.Equal("hello", reply);
                Assert.Equal(2, service.Calls);
            }
            finally
            {
                host.Close();
            }
        }

        [Fact]
        public void ReconfigureChannelRetryOnce_calls_again_on_a_fresh_channel_after_a_communication_failure_but_not_after_a_fault()
        {
            var service = new FlakyEcho { Failures = 1 };
            var host = new ServiceHost(service);
            host.AddServiceEndpoint(typeof(IEcho), new BasicHttpBinding(), new Uri("http://127.0.0.1:18731/echo"));
            host.Open();
            try
            {
                // The service's own fault goes to the caller after one call.
                Assert.Throws<FaultException<PfxTransientServerFault>>(() => ServiceClientWrapper.UseService<IEcho, string>("", e => e.Echo("x"), "echo",
                    ServiceClientWrapper.ActionBehavior.ReconfigureChannelRetryOnce));
                // Although id 101 is transient, this behaviour hands a service fault straight
                // back, so Calls stays at 1.
                Assert.Equal(1, service.Calls);

                var channels = new System.Collections.Generic.List<IEcho>();
                // The delegate records each channel it is given; the first attempt throws a
                // CommunicationException subtype without reaching the service, which triggers the
                // single retry.
                string reply = ServiceClientWrapper.UseService<IEcho, string>("", e =>
                {
                    channels.Add(e);
                    if (channels.Count == 1) throw new EndpointNotFoundException("no endpoint");
                    return e.Echo("hello");
                }, "echo", ServiceClientWrapper.ActionBehavior.ReconfigureChannelRetryOnce);
                Assert.Equal("hello", reply);
                Assert.Equal(2, channels.Count);
                // The retry must use a new channel, not the failed one.
                Assert.NotSame(channels[0], channels[1]);
                // WCF channel proxies implement IClientChannel; both must be closed once the call
                // returns.
                Assert.All(channels, c => Assert.Equal(CommunicationState.Closed, ((IClientChannel)c).State));
            }
            finally
            {
                host.Close();
            }
        }

        /// <summary>
        /// Each returned delegate throws the same exception instance until counter.Calls exceeds
        /// failures, then returns "done". The counter is an object, so fresh delegates share it and
        /// the test reads the total number of attempts.
        /// </summary>
        private static Func<string> FailingTimes(int failures, Exception error, Counter counter)
        {
            return () => { if (++counter.Calls <= failures) throw error; return "done"; };
        }

        public class Counter { public int Calls; }

        [Fact]
        public void A_transient_failure_asks_the_callers_ShouldRetry_and_retries_on_yes()
        {
            var counter = new Counter();
            string asked = null;
            // The action builds a new delegate on each attempt, but the shared counter makes the
            // first attempt throw and the second return "done".
            string reply = ServiceClientWrapper.UseService<IEcho, string>(e => FailingTimes(1, new TimeoutException(), counter)(), "echo",
                ServiceClientWrapper.ActionBehavior.Retry, message => { asked = message; return true; }, "Try again?", 3, 0, 0);
            Assert.Equal("done", reply);
            Assert.Equal("Try again?", asked);
        }

        [Fact]
        public void A_null_answer_while_the_retry_still_runs_does_not_return_the_default_value()
        {
            // gate holds the second attempt until the callback's second question; closed is set by
            // the callback passed after "Contacting".
            var gate = new ManualResetEventSlim();
            var closed = new ManualResetEventSlim();
            int calls = 0, asked = 0;
            var context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                // The action never uses its channel argument c, so no endpoint name is needed.
                int result = ServiceClientWrapper.UseService<object, int>(null, c =>
                {
                    // Interlocked because the attempts and the questions run concurrently, as the
                    // comment below describes.
                    if (Interlocked.Increment(ref calls) == 1) throw new FaultException<PfxTransientServerFault>(new PfxTransientServerFault(101, "busy", Guid.Empty));
                    gate.Wait();
                    return 42;
                }, "op", ServiceClientWrapper.ActionBehavior.Retry, message =>
                {
                    // The first answer comes while the retry waits; the second question lets it end first.
                    if (++asked != 2) return null;
                    gate.Set();
                    // Waits for the close callback, bounded to ten seconds so a missing close
                    // cannot hang the test.
                    closed.Wait(10000);
                    return true;
                }, "Contacting", () => closed.Set(), 3, 0, 0);
                // 42, not default(int) 0, shows the earlier null answer did not end the call.
                Assert.Equal(42, result);
            }
            finally
            {
                // Releases a still-blocked attempt if an assertion failed first.
                gate.Set();
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        [Fact]
        public void Transient_failures_are_retried_until_the_call_succeeds()
        {
            var counter = new Counter();
            // Two TimeoutException failures, then success: three calls in all.
            string result = ServiceClientWrapper.UseServiceRetry(FailingTimes(2, new TimeoutException(), counter), "op",
                RetryBehavior.ButlerRetryAlgorithm, ServiceClientWrapper.RetryStrategyType.Default, null, 3, 0, 0);
            Assert.Equal("done", result);
            Assert.Equal(3, counter.Calls);
        }

        [Fact]
        public void A_non_transient_failure_is_not_retried()
        {
            var counter = new Counter();
            Assert.Throws<InvalidOperationException>(() => ServiceClientWrapper.UseServiceRetry(FailingTimes(5, new InvalidOperationException(), counter), "op",
                RetryBehavior.ButlerRetryAlgorithm, ServiceClientWrapper.RetryStrategyType.Default, null, 3, 0, 0));
            // InvalidOperationException is not transient, so it escapes on the first call.
            Assert.Equal(1, counter.Calls);
        }

        [Fact]
        public void The_last_transient_failure_propagates_once_the_retries_are_spent()
        {
            var counter = new Counter();
            Assert.Throws<TimeoutException>(() => ServiceClientWrapper.UseServiceRetry(FailingTimes(99, new TimeoutException(), counter), "op",
                RetryBehavior.ButlerRetryAlgorithm, ServiceClientWrapper.RetryStrategyType.Default, null, 2, 0, 0));
            // With 2 in place of the 3 used above, the test expects four attempts before the last
            // TimeoutException escapes.
            Assert.Equal(4, counter.Calls);
        }
    }

    public class TransientFaultTests
    {
        /// <summary>
        /// Only the error id varies; message and Guid are fixed.
        /// </summary>
        private static FaultException Fault(int errorId)
        {
            return new FaultException<PfxTransientServerFault>(new PfxTransientServerFault(errorId, "x", Guid.Empty));
        }

        [Fact]
        public void Service_faults_are_transient_only_for_error_ids_100_to_103_and_one_inner_level_is_looked_at()
        {
            // Traced cases: id 103 is transient and 104 is not; an untyped FaultException is not;
            // a CommunicationException is; a TimeoutException wrapped once is, but wrapped twice
            // is not.
            var strategy = new PfxServiceTransientErrorDetectionStrategy();
            Assert.True(strategy.IsTransient(Fault(103)));
            Assert.False(strategy.IsTransient(Fault(104)));
            Assert.False(strategy.IsTransient(new FaultException("plain")));
            Assert.True(strategy.IsTransient(new CommunicationException()));
            Assert.True(strategy.IsTransient(new Exception("outer", new TimeoutException())));
            Assert.False(strategy.IsTransient(new Exception("outer", new Exception("middle", new TimeoutException()))));
        }

        [Fact]
        public void Fault_codes_name_the_kind_of_transient_server_failure()
        {
            // Expected mapping: file not found gives 101, timeout 102, endpoint not found 103, and
            // anything else, null included, gives 0.
            Assert.Equal(101, PfxTransientFaultCodes.GetPfxServiceFaultErrorCode(new FileNotFoundException()));
            Assert.Equal(102, PfxTransientFaultCodes.GetPfxServiceFaultErrorCode(new TimeoutException()));
            Assert.Equal(103, PfxTransientFaultCodes.GetPfxServiceFaultErrorCode(new EndpointNotFoundException()));
            Assert.Equal(0, PfxTransientFaultCodes.GetPfxServiceFaultErrorCode(new ArgumentException()));
            Assert.Equal(0, PfxTransientFaultCodes.GetPfxServiceFaultErrorCode(null));
        }
    }

    public class LoggerAndEnvironmentTests
    {
        [Fact]
        public void PfxLogger_writes_the_entry_through_the_configured_listener()
        {
            // The last argument is expected to appear as "MethodName - Post".
            string log = Logged(() => PfxLogger.PfxLogger.LogError("Billing", "Save failed\nwhile posting", 5001, new InvalidOperationException("disk full"), "Post"));
            Assert.Contains("Title: Save failed", log);
            Assert.Contains("Category: Billing", log);
            Assert.Contains("Severity: Error", log);
            Assert.Contains("EventId: 5001", log);
            Assert.Contains("disk full", log);
            Assert.Contains("MethodName - Post", log);
        }

        [Fact]
        public void PfxLogger_LogStatus_writes_its_dynamic_columns_with_or_without_a_title()
        {
            string log = Logged(() =>
            {
                PfxLogger.PfxLogger.LogStatus("/Gateway/Service1.svc", "Billing");
                // Both LogStatus overloads, with and without a title, must write the path as a
                // dynamic column.
                PfxLogger.PfxLogger.LogStatus("/Gateway/Service2.svc", "Status", "Billing", null);
            });
            Assert.Contains("DynamicColumns - /Gateway/Service1.svc", log);
            Assert.Contains("DynamicColumns - /Gateway/Service2.svc", log);
        }

        [Fact]
        public void PfxLogger_writes_each_entry_when_the_caller_reuses_one_properties_dictionary()
        {
            // One dictionary is passed to four calls in a row; the expected log holds no
            // logging-error text and still contains the later entries.
            var properties = new Dictionary<string, object> { { "Invoice", "A-17" } };
            string log = Logged(() =>
            {
                PfxLogger.PfxLogger.LogError("Billing", "First failure", 5001, new InvalidOperationException("disk full"), properties);
                PfxLogger.PfxLogger.LogCritical("Billing", "Second failure", 5002, new InvalidOperationException("disk full"), properties);
                PfxLogger.PfxLogger.LogInfo("Billing", "Third note", 5003, null, properties, "Post");
                PfxLogger.PfxLogger.LogInfo("Billing", "Fourth note", 5004, null, properties, "Post");
            });
            Assert.DoesNotContain("Exception occurred while logging", log);
            Assert.Contains("Title: Second failure", log);
            Assert.Contains("Title: Fourth note", log);
        }

        // What the logger writes through a trace listener while log runs.
        private static string Logged(Action log)
        {
            var text = new StringWriter();
            var listener = new TextWriterTraceListener(text);
            // Trace.Listeners is process-wide, so the listener is removed in finally to stop
            // capturing other tests' output.
            Trace.Listeners.Add(listener);
            try
            {
                log();
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }
            // Read after removal, so the text is complete.
            return text.ToString();
        }

        [Fact]
        public void The_client_environment_follows_the_OPInstall_setting_and_gives_per_product_folders()
        {
            // The test configuration's setting is expected to select OnPremise, and the log
            // folder's name ends with it.
            Assert.Equal(MelrilixClientEnvironment.MelrilixInstallationType.OnPremise, MelrilixClientEnvironment.MelrilixClientInstallationType);
            string local = MelrilixClientEnvironment.GetMelrilixApplicationLogFolder();
            Assert.EndsWith("OnPremise", local);
            Assert.Equal(Path.Combine(local, "Tax"), MelrilixClientEnvironment.GetMelrilixSpecialFolderPerProduct(Environment.SpecialFolder.LocalApplicationData, MelrilixClientEnvironment.MelrilixWorkProduct.Tax));
            // The General product adds no subfolder, while Tax adds "Tax".
            Assert.Equal(local, MelrilixClientEnvironment.GetMelrilixSpecialFolderPerProduct(Environment.SpecialFolder.LocalApplicationData, MelrilixClientEnvironment.MelrilixWorkProduct.General));
        }
    }
}
