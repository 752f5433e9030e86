/*
 * Fetches pod data from the directory service over HTTP and returns the JSON answers deserialised
 * with Newtonsoft.Json. Both public lookups build a relative path and pass it to GetResponse.
 * GetResponse first lets _cacheManagement compare the service's sync id, read by GetSyncId, and
 * clear _cachedResponses if needed. It then serves a live cached answer, or calls Request and
 * stores the result under the path. Request reads the base URL from the application settings on
 * every call, and Instance is the one shared object, created under SYNC_OBJ.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Text;
using MELRILIX.Synelio.AccountRouting.DirectoryServiceClient.Entities;
using Newtonsoft.Json;

namespace MELRILIX.Synelio.AccountRouting.DirectoryServiceClient
{
    /// <summary>
    /// Client of the account routing service. Answers are cached by request path until the
    /// service reports a new sync id; the cache is restored from disk on first use and saved
    /// there by the cache timer.
    /// </summary>
    [Serializable]
    public class DirectoryServiceHelper
    {
        const string DirSvcCLIENT_SERVICE_URL_KEY = @"DirectoryServiceClient_ServiceUrl";

        private static readonly object SYNC_OBJ = new object();

        private static DirectoryServiceHelper _instance;

        [NonSerialized]
        private CacheTimer<DirectoryServiceHelper> _cacheTimer;

        private readonly ConcurrentDictionary<string, CachedData<string>> _cachedResponses = new ConcurrentDictionary<string, CachedData<string>>();

        internal readonly CacheManagement _cacheManagement = new CacheManagement();

        internal DirectoryServiceHelper()
        {
        }

        public static DirectoryServiceHelper Instance
        {
            get
            {
                lock (SYNC_OBJ)
                {
                    if (_instance == null)
                    {
                        if (CacheLoadManager<DirectoryServiceHelper>.IsPersistEnabled)
                        {
                            _instance = new CacheLoadManager<DirectoryServiceHelper>().Load();
                        }
                        _instance = _instance ?? new DirectoryServiceHelper();
                        // _cacheTimer is [NonSerialized], so it is not part of the persisted
                        // state; it is set here for a loaded instance and a new one alike.
                        _instance._cacheTimer = new CacheTimer<DirectoryServiceHelper>(_instance);
                    }
                    return _instance;
                }
            }
        }

        /// <summary>
        /// The pod the account is routed to.
        /// </summary>
        public string GetPodAssignmentForAccount(string accountNumber, bool bypassCache, RequestOptions options)
        {
            // The account number is escaped as one path segment, e.g. "A/1" becomes
            // accounts/A%2F1/pod; a JSON null body gives a null pod and so a null result.
            string response = GetResponse("accounts/" + Uri.EscapeDataString(accountNumber) + "/pod", bypassCache, options);
            Pod pod = JsonConvert.DeserializeObject<Pod>(response);
            return pod == null ? null : pod.PodId;
        }

        /// <summary>
        /// All pods, or only the active ones, optionally only those carrying the given metadata.
        /// </summary>
        public List<PodBasicResponse> GetAllPods(bool activeOnly, bool bypassCache, MetadataBase metaFilter, RequestOptions options)
        {
            // bool.ToString gives "True" or "False", which is lowered to true or false for the
            // query.
            string path = "pods?activeOnly=" + activeOnly.ToString().ToLowerInvariant();
            if (metaFilter != null)
            {
                // Null metadata parts are sent as empty values; e.g. a MetaValue of "eu west"
                // becomes metaValue=eu%20west.
                path += "&metaId=" + Uri.EscapeDataString(metaFilter.MetaId ?? string.Empty) + "&metaValue=" + Uri.EscapeDataString(metaFilter.MetaValue ?? string.Empty);
            }
            return JsonConvert.DeserializeObject<List<PodBasicResponse>>(GetResponse(path, bypassCache, options));
        }

        private string GetResponse(string path, bool bypassCache, RequestOptions options)
        {
            // The sync check runs before the cache is read, even when bypassCache is set, so any
            // clear it triggers takes effect for this call.
            _cacheManagement.CheckForSyncIdUpdateAndClearCachedDataIfNeeded(GetSyncId, _cachedResponses.Clear, options);

            CachedData<string> cachedData;
            if (!bypassCache && _cachedResponses.TryGetValue(path, out cachedData) && !cachedData.IsInfoExpired)
            {
                return cachedData.CachedValue;
            }

            string response = Request(path);
            // The whole path, query included, is the key, so each filter combination is cached on
            // its own. A bypassed call still refreshes the entry, and a failed Request throws
            // before anything is stored.
            _cachedResponses[path] = new CachedData<string>(response);
            return response;
        }

        private string GetSyncId(RequestOptions options)
        {
            return JsonConvert.DeserializeObject<string>(Request("syncid"));
        }

        private static string Request(string path)
        {
            string baseUrl = Helper.GetConfigValue(DirSvcCLIENT_SERVICE_URL_KEY);
            if (string.IsNullOrEmpty(baseUrl))
            {
                throw new InvalidOperationException(DirSvcCLIENT_SERVICE_URL_KEY + " is not configured");
            }

            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.Headers[HttpRequestHeader.Accept] = "application/json";
                Helper.WriteLog("Requesting " + path + " from the directory service");
                return client.DownloadString(baseUrl.TrimEnd('/') + "/" + path);
            }
        }
    }
}
