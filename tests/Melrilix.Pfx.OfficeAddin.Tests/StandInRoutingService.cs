// Stand-in for the account routing REST service (007's server), which is not here: it answers
// accounts/{account}/pod from memory on the loopback address that App.config names.
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Text;
using System.Threading;

namespace Melrilix.Pfx.OfficeAddin.Tests
{
    /// <summary>
    /// Serves HTTP requests under Prefix on a background thread until disposed; the constructor
    /// starts listening, so creating an instance takes the port.
    /// </summary>
    public sealed class StandInRoutingService : IDisposable
    {
        /// <summary>
        /// HttpListener prefixes must end with a slash; Serve strips this prefix's path from each
        /// request to get the segments.
        /// </summary>
        public const string Prefix = "http://127.0.0.1:48531/accountrouting/";
        readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Tests fill this dictionary. It is concurrent because the serving thread reads it while a
        /// test thread writes.
        /// </summary>
        public readonly ConcurrentDictionary<string, string> PodByAccount = new ConcurrentDictionary<string, string>();

        public StandInRoutingService()
        {
            listener.Prefixes.Add(Prefix);
            listener.Start();
            // A background thread does not keep the test process alive.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                // Dispose closes the listener, which makes GetContext throw and ends this thread.
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                // For example, /accountrouting/accounts/42/pod gives the segments accounts, 42 and
                // pod.
                string[] parts = context.Request.Url.AbsolutePath.Substring(new Uri(Prefix).AbsolutePath.Length).Split('/');
                string pod = null;
                // A three-segment path whose middle segment is a known account gets its pod as
                // JSON. A first segment of syncid gets a JSON string. Anything else gets a 404
                // with an empty body.
                string answer = parts[0] == "syncid" ? "\"sync-1\""
                    : parts.Length == 3 && PodByAccount.TryGetValue(parts[1], out pod) ? "{\"PodId\":\"" + pod + "\"}" : null;
                context.Response.StatusCode = answer == null ? 404 : 200;
                byte[] body = Encoding.UTF8.GetBytes(answer ?? string.Empty);
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
