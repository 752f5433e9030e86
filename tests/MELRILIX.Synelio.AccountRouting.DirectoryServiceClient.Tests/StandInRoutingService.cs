// Stand-in for the account routing REST service, which is not here. It keeps accounts, pods and the
// sync id in memory, answers on the loopback address that App.config names, and counts the requests
// per path so the tests see what the client's cache saved.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace MELRILIX.Synelio.AccountRouting.DirectoryServiceClient.Tests
{
    /// <summary>
    /// A pod as the service holds it. Active and Meta only filter the pods list and are never sent
    /// back.
    /// </summary>
    public class StandInPod
    {
        public string PodId;
        public string Name;
        public bool Active = true;
        public Dictionary<string, string> Meta = new Dictionary<string, string>();
    }

    /// <summary>
    /// Serves HTTP on a fixed loopback prefix, one request at a time on a background thread, while
    /// tests change its public collections from their own thread.
    /// </summary>
    public sealed class StandInRoutingService : IDisposable
    {
        /// <summary>
        /// The prefix's path part is cut from each request path, so counts are keyed by paths such
        /// as "syncid" or "accounts/1001/pod".
        /// </summary>
        public const string Prefix = "http://127.0.0.1:48517/accountrouting/";

        readonly HttpListener listener = new HttpListener();
        readonly Thread worker;

        public readonly ConcurrentDictionary<string, string> PodByAccount = new ConcurrentDictionary<string, string>();
        public readonly List<StandInPod> Pods = new List<StandInPod>();
        /// <summary>
        /// Hit count per path, including requests answered with 404.
        /// </summary>
        public readonly ConcurrentDictionary<string, int> Requests = new ConcurrentDictionary<string, int>();
        /// <summary>
        /// Marked volatile, so a value a test thread sets is seen by the worker thread.
        /// </summary>
        public volatile string SyncId = "sync-1";

        public StandInRoutingService()
        {
            listener.Prefixes.Add(Prefix);
            listener.Start();
            worker = new Thread(Serve) { IsBackground = true };
            worker.Start();
        }

        public int RequestCount(string path)
        {
            int count;
            return Requests.TryGetValue(path, out count) ? count : 0;
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                // Closing the listener makes GetContext throw, which ends the loop and the thread.
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                string path = context.Request.Url.AbsolutePath.Substring(new Uri(Prefix).AbsolutePath.Length);
                Requests.AddOrUpdate(path, 1, (k, n) => n + 1);
                object answer = Answer(path, context.Request.QueryString);
                // A null answer gives 404 with an empty body. Any other answer is serialized as
                // JSON, so the sync id goes out as a quoted JSON string.
                context.Response.StatusCode = answer == null ? 404 : 200;
                byte[] body = Encoding.UTF8.GetBytes(answer == null ? "" : JsonConvert.SerializeObject(answer));
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        object Answer(string path, System.Collections.Specialized.NameValueCollection query)
        {
            string[] parts = path.Split('/');
            if (path == "syncid")
                return SyncId;
            if (parts.Length == 3 && parts[0] == "accounts" && parts[2] == "pod")
            {
                string pod;
                // The account segment is unescaped before lookup. A known account is answered with
                // an object holding PodId; an unknown one gets null, which becomes a 404.
                return PodByAccount.TryGetValue(Uri.UnescapeDataString(parts[1]), out pod) ? new { PodId = pod } : null;
            }
            if (path == "pods")
            {
                string metaId = query["metaId"], metaValue = query["metaValue"];
                // activeOnly must be exactly "true" to drop inactive pods. With no metaId every
                // pod passes the metadata filter; otherwise a pod needs metaId with exactly
                // metaValue. Only PodId and Name are sent.
                return Pods.Where(p => p.Active || query["activeOnly"] != "true")
                           .Where(p => metaId == null || (p.Meta.ContainsKey(metaId) && p.Meta[metaId] == metaValue))
                           .Select(p => new { p.PodId, p.Name }).ToList();
            }
            return null;
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
