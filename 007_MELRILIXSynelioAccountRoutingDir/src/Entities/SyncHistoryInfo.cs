/*
 * Property-only record with no logic, capturing one sync event: the machine and process involved,
 * the previous and new sync ids, and cache counts.
 */
namespace MELRILIX.Synelio.AccountRouting.DirectoryServiceClient.Entities
{
    public class SyncHistoryInfo
    {
        public bool IsServiceFabricNodeSync { get; set; }
        public string MachineName { get; set; }
        public string ProcessName { get; set; }
        public string AppPoolOrSubProcess { get; set; }
        /// <summary>
        /// An int, unlike the long counters below.
        /// </summary>
        public int ProcessId { get; set; }
        public bool IsClient { get; set; }
        public string PrevSyncId { get; set; }
        public string NewSyncId { get; set; }
        public long NumEntriesInCache { get; set; }
        public long RequestsServedFromCacheCount { get; set; }
        public long RequestedServiceCallCount { get; set; }
        /// <summary>
        /// A double, so fractional minutes can be carried.
        /// </summary>
        public double CacheLifeInMins { get; set; }
        public string DirectoryServiceClientVersion { get; set; }
        public string Code { get; set; }
    }

}
