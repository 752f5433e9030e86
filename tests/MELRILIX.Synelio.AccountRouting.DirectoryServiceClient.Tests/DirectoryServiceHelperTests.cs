/*
 * Tests DirectoryServiceHelper's pod lookups, cache, disk persistence and save timer against a
 * local HTTP routing service that counts requests per path. The counts show which answers the
 * cache spared. The constructor seeds two accounts and three pods, one of them inactive, and
 * Dispose stops the service. Some tests stop the service early, so later answers can only come
 * from the cache or the saved file. Parallel runs are turned off for the assembly because tests
 * share the singleton Instance, a fixed listener port, the persist file and static intervals.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using MELRILIX.Synelio.AccountRouting.DirectoryServiceClient.Entities;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MELRILIX.Synelio.AccountRouting.DirectoryServiceClient.Tests
{
    public class DirectoryServiceHelperTests : IDisposable
    {
        readonly StandInRoutingService service = new StandInRoutingService();

        public DirectoryServiceHelperTests()
        {
            service.PodByAccount["1001"] = "z002";
            service.PodByAccount["2001"] = "z003";
            service.Pods.Add(new StandInPod { PodId = "z001", Name = "East" });
            service.Pods.Add(new StandInPod { PodId = "z002", Name = "West", Meta = { { "region", "us" } } });
            // z009 is inactive but carries region=us, so it tells the active-only filter apart
            // from the metadata filter.
            service.Pods.Add(new StandInPod { PodId = "z009", Name = "Retired", Active = false, Meta = { { "region", "us" } } });
        }

        public void Dispose()
        {
            service.Dispose();
        }

        // Lets the sync-id interval pass, as if the helper had been idle that long.
        static void LetSyncIntervalPass(DirectoryServiceHelper helper)
        {
            // Moving _refreshTime one second past the interval makes the next lookup treat the
            // interval as elapsed and fetch the sync id again.
            typeof(CacheManagement).GetField("_refreshTime", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(helper._cacheManagement, DateTime.Now.AddSeconds(-CacheManagement.SyncIdIntervalInSeconds - 1));
        }

        [Fact]
        public void PodAssignmentIsAskedOnceThenServedFromTheCache()
        {
            Assert.Equal("z002", DirectoryServiceHelper.Instance.GetPodAssignmentForAccount("1001", false, null));
            service.PodByAccount["1001"] = "z004";
            // The answer stays z002 although the service now says z004, and only one pod request
            // is counted, so it came from the cache.
            Assert.Equal("z002", DirectoryServiceHelper.Instance.GetPodAssignmentForAccount("1001", false, null));
            Assert.Equal(1, service.RequestCount("accounts/1001/pod"));

            // Passing true bypasses the cache: the service is asked again and the new pod is
            // returned.
            Assert.Equal("z004", DirectoryServiceHelper.Instance.GetPodAssignmentForAccount("1001", true, null));
            Assert.Equal(2, service.RequestCount("accounts/1001/pod"));
            // The service answers an unknown account with 404, which reaches the caller as a
            // WebException.
            Assert.Throws<WebException>(() => DirectoryServiceHelper.Instance.GetPodAssignmentForAccount("9999", false, null));
        }

        [Fact]
        public void AllPodsAreListedActiveOnlyOrByMetadata()
        {
            // Active pods only, in the service's list order, so z009 is dropped.
            var pods = DirectoryServiceHelper.Instance.GetAllPods(true, true, null, null);
            Assert.Equal(new[] { "z001:East", "z002:West" }, pods.Select(p => p.PodId + ":" + p.Name));

            // With the metadata filter and activeOnly false, both pods tagged region=us come back,
            // including the inactive z009.
            pods = DirectoryServiceHelper.Instance.GetAllPods(false, false, new MetadataBase { MetaId = "region", MetaValue = "us" }, null);
            Assert.Equal(new[] { "z002", "z009" }, pods.Select(p => p.PodId));
        }

        [Fact]
        public void TheCacheIsSavedToDiskAndLoadedBack()
        {
            var helper = new DirectoryServiceHelper();
            helper.GetPodAssignmentForAccount("2001", false, null);
            var loadManager = new CacheLoadManager<DirectoryServiceHelper>();
            loadManager.Save(helper);
            // PersistFilePath begins with this relative path, so the file lands under the working
            // directory.
            Assert.StartsWith(Path.Combine("DirSvcPersist", "ELDETEC", "DirSvcClientPersist"), CacheLoadManager<DirectoryServiceHelper>.PersistFilePath);

            // The service is stopped first, so the z003 from the loaded helper can only come from
            // the saved cache.
            service.Dispose();
            var loaded = loadManager.Load();
            Assert.Equal("z003", loaded.GetPodAssignmentForAccount("2001", false, null));
        }

        [Fact]
        public void TheTimerSavesTheHelperToDisk()
        {
            var helper = new DirectoryServiceHelper();
            helper.GetPodAssignmentForAccount("2001", false, null);
            // The file is deleted first, so a later successful Load must come from the timer's
            // save and not from an earlier test.
            File.Delete(CacheLoadManager<DirectoryServiceHelper>.PersistFilePath);
            // With a one-second interval the timer saves quickly. The loop polls up to 50 times at
            // 200 ms, about 10 seconds, until Load returns a helper.
            CacheLoadManager<DirectoryServiceHelper>.PersistInternval = 1;
            var timer = new CacheTimer<DirectoryServiceHelper>(helper);
            DirectoryServiceHelper saved = null;
            try
            {
                for (int i = 0; i < 50 && saved == null; i++)
                {
                    Thread.Sleep(200);
                    saved = new CacheLoadManager<DirectoryServiceHelper>().Load();
                }
            }
            finally
            {
                ((System.Timers.Timer)typeof(CacheTimer<DirectoryServiceHelper>).GetField("_timer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(timer)).Stop();
                // The static interval goes back to 600, the default the bounds test checks.
                CacheLoadManager<DirectoryServiceHelper>.PersistInternval = 600;
            }
            service.Dispose();
            Assert.Equal("z003", saved.GetPodAssignmentForAccount("2001", false, null));
        }

        [Fact]
        public void ANewSyncIdClearsTheCache()
        {
            var helper = new DirectoryServiceHelper();
            Assert.Equal("z003", helper.GetPodAssignmentForAccount("2001", false, null));
            service.PodByAccount["2001"] = "z004";

            // The sync id is fetched again but has not changed, so the cached z003 stays. The
            // count of two shows the first lookup also fetched it.
            LetSyncIntervalPass(helper);
            Assert.Equal("z003", helper.GetPodAssignmentForAccount("2001", false, null));
            Assert.Equal(2, service.RequestCount("syncid"));

            // A new sync id has no effect until the interval passes. After that, the changed id
            // clears the cache and the lookup returns the new z004.
            service.SyncId = "sync-2";
            Assert.Equal("z003", helper.GetPodAssignmentForAccount("2001", false, null));
            LetSyncIntervalPass(helper);
            Assert.Equal("z004", helper.GetPodAssignmentForAccount("2001", false, null));
            Assert.Equal(3, service.RequestCount("syncid"));
        }

        [Fact]
        public void IntervalsOutsideTheirBoundsFallBackToTheDefaults()
        {
            // 600 is the default persist interval as long as no test has changed it.
            Assert.Equal(600, CacheLoadManager<DirectoryServiceHelper>.PersistInternval);

            // 60 is kept, but 59 and 14401 both read back as 3600. This test leaves the interval
            // at 3600.
            CacheManagement.SyncIdIntervalInSeconds = 59;
            Assert.Equal(3600, CacheManagement.SyncIdIntervalInSeconds);
            CacheManagement.SyncIdIntervalInSeconds = 60;
            Assert.Equal(60, CacheManagement.SyncIdIntervalInSeconds);
            CacheManagement.SyncIdIntervalInSeconds = 14401;
            Assert.Equal(3600, CacheManagement.SyncIdIntervalInSeconds);
        }
    }
}
