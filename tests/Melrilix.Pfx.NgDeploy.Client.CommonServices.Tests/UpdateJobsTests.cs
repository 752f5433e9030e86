/*
 * xUnit tests for client update jobs that need no network services: the update manager's batch
 * queue and its cancellation, the past-downloads history, the maintenance-window store and the IU
 * localization lookups. They use the real singletons and local stores, so tests first measure or
 * clear what is already there (the history count, the highest maintenance id) and assert relative
 * to it. One test overwrites the maintenance file directly in isolated storage and restores it
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Security.Policy;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.Common.ClientService;
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Xunit;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.Tests
{
    public class UpdateJobsTests
    {
        /// <summary>
        /// One patch taking a new random product from 1.0 to 1.1, so only the title tells batches
        /// apart in the assertions.
        /// </summary>
        private static ProductUpdateOperationBatchInfo Batch(string title)
        {
            var patch = new ProductUpdateOperationInfo { PatchGuid = Guid.NewGuid(), TargetProductCode = Guid.NewGuid(), TargetVersion = new Version(1, 0), UpdatedVersion = new Version(1, 1) };
            return new ProductUpdateOperationBatchInfo { Title = title, UpdateOperations = new List<ProductUpdateOperationInfo> { patch } };
        }

        [Fact]
        public void Cancelling_queued_update_batches_fails_every_patch_and_records_each_batch_in_the_history()
        {
            ClientUpdateManager manager = ClientUpdateManager.Instance;
            // An empty batch list is refused. The history count is taken afterwards, so the later
            // check counts only this test's entries.
            Assert.False(manager.QueueUpdateOperationBatch(new List<ProductUpdateOperationBatchInfo>()));
            int before = ViewPastUpdatesController.ReadUpdateStatusFile(IUProductInstallType.Client).Count;

            Assert.True(manager.QueueUpdateOperationBatch(new List<ProductUpdateOperationBatchInfo> { Batch("Tax 2024"), Batch("Engagement") }));
            // Right after queueing, status is still Ready, the first batch is current, and both
            // batches are expected in the pending list.
            UpdateWcfServiceRuntimeInfo queued = manager.GetRuntimeInfo();
            Assert.Equal(UpdateWcfServiceStatusEnum.Ready, queued.Status);
            Assert.Equal("Tax 2024", queued.CurrentBatchInfo.Title);
            Assert.Equal(2, queued.PendingBatchInfoList.Count);

            // Cancels before any batch has run.
            manager.CancelAllOperations();

            UpdateWcfServiceRuntimeInfo cancelled = manager.GetRuntimeInfo();
            // After cancelling, the status is Error, nothing is pending, and both batches are in
            // the completed list in their queued order.
            Assert.Equal(UpdateWcfServiceStatusEnum.Error, cancelled.Status);
            Assert.Empty(cancelled.PendingBatchInfoList);
            Assert.Equal(new[] { "Tax 2024", "Engagement" }, cancelled.CompletedBatchInfoList.Select(b => b.Title));
            Assert.All(cancelled.CompletedBatchInfoList.SelectMany(b => b.UpdateOperations), p =>
            {
                // Each cancelled patch is expected to carry ClaimError and exactly the message key
                // asserted here.
                Assert.Equal(ProductUpdateOperationResultEnum.ClaimError, p.OperationResult);
                Assert.Equal("IU_UI_PatchErrorMessage1", p.OperationErrorMessage);
            });
            // Skip(before) drops entries from earlier runs. The rest must be exactly the two
            // titles, so the history gained one entry per batch.
            Assert.Equal(new[] { "Tax 2024", "Engagement" }, ViewPastUpdatesController.ReadUpdateStatusFile(IUProductInstallType.Client).Skip(before).Select(e => e.BatchInfo.Title));
        }

        [Fact]
        public void A_retried_download_replaces_its_failure_in_the_history_and_clearing_keeps_the_download_managers_tax_entries()
        {
            var service = new ViewPastDownloadsService();
            // Called with nothing selected before the writes. The later Single() assertion relies
            // on the history holding only this test's entries.
            service.ClearRecord(new ObservableCollection<DownloadDetail>(), IUProductInstallType.DLM);

            service.WriteIntoDownloadStatusFile(new DownloadDetail { ProductToken = "TAX2024", ProductName = "Tax", DownloadPath = "/downloads", DownloadStatus = DownloadStatus.Failed }, IUProductInstallType.DLM);
            // The retry's Completed entry replaces the earlier Failed one for TAX2024, as the
            // assertion on past shows.
            service.WriteIntoDownloadStatusFile(new DownloadDetail { ProductToken = "TAX2024", ProductName = "Tax", DownloadPath = "/downloads", DownloadStatus = DownloadStatus.Completed }, IUProductInstallType.DLM);
            service.WriteIntoDownloadStatusFile(new DownloadDetail { ProductToken = "ENG2024", ProductName = "Engagement", DownloadPath = "/downloads", DownloadStatus = DownloadStatus.Completed }, IUProductInstallType.DLM);
            // A null detail is rejected with false.
            Assert.False(service.WriteIntoDownloadStatusFile(null, IUProductInstallType.DLM));

            ObservableCollection<DownloadDetail> past = service.GetPastDownloadList(IUProductInstallType.DLM).PastDownloadList;
            // Two entries remain, in write order: the retried TAX2024 as Completed, then ENG2024.
            Assert.Equal(new[] { "TAX2024:Completed", "ENG2024:Completed" }, past.Select(d => d.ProductToken + ":" + d.DownloadStatus));

            foreach (DownloadDetail detail in past)
            {
                // Every entry is selected, so ClearRecord receives both as chosen.
                detail.IsSelected = true;
            }
            service.ClearRecord(past, IUProductInstallType.DLM);

            // Only TAX2024 survives, kept but flagged IsDeleted. ENG2024 is removed outright.
            DownloadDetail kept = service.GetPastDownloadList(IUProductInstallType.DLM).PastDownloadList.Single();
            Assert.Equal("TAX2024", kept.ProductToken);
            Assert.True(kept.IsDeleted);
        }

        [Fact]
        public void Maintenance_windows_are_numbered_on_save_and_the_active_ones_found_by_state()
        {
            var service = new MaintenanceService();
            // The highest id already stored, or 0 when the list is null or empty. New ids are then
            // checked as top + 1 and top + 2.
            int top = (service.GetMaintenanceInfoList() ?? new ObservableCollection<ScheduleMaintenanceInfo>()).Select(m => m.MaintenanceId).DefaultIfEmpty(0).Max();
            var done = new ScheduleMaintenanceInfo { NotificationMessage = "Quarterly", MaintenanceStatus = ScheduleMaintenanceInfo.MaintenanceScheduleStatus.Completed, IsActive = true };
            var next = new ScheduleMaintenanceInfo { NotificationMessage = "Patch night", MaintenanceStatus = ScheduleMaintenanceInfo.MaintenanceScheduleStatus.Scheduled, IsActive = true };

            // Saving writes the new MaintenanceId onto the passed object itself, which the next
            // assertion reads.
            Assert.True(service.AddorEditServerMaintenance(done));
            Assert.True(service.AddorEditServerMaintenance(next));
            Assert.Equal(new[] { top + 1, top + 2 }, new[] { done.MaintenanceId, next.MaintenanceId });
            // Each lookup picks the active window by its status. There is a Completed one and a
            // Scheduled one, but none in progress.
            Assert.Equal("Quarterly", service.GetCurrentCompletedActiveMaintenance().NotificationMessage);
            Assert.Equal("Patch night", service.GetCurrentScheduledActiveMaintenance().NotificationMessage);
            Assert.Null(service.GetCurrentInProgressActiveMaintenance());

            // An edit is stored as a new window; deleted windows are gone, the last one stays inactive.
            done.IsActive = next.IsActive = false;
            // Re-saving the same objects gives them fresh ids: done gets top + 3 and next gets top
            // + 4, as checked for next.
            Assert.True(service.AddorEditServerMaintenance(done));
            Assert.True(service.AddorEditServerMaintenance(next));
            Assert.Equal(top + 4, next.MaintenanceId);
            // Deletes by done's newest id, top + 3.
            Assert.True(service.DeleteServerMaintenance(done));
            Assert.DoesNotContain(service.GetMaintenanceInfoList(), m => m.MaintenanceId == done.MaintenanceId);
            // Expected null once next's latest save is inactive.
            Assert.Null(service.GetCurrentScheduledActiveMaintenance());
        }

        [Fact]
        public void A_maintenance_file_that_cannot_be_read_is_kept_when_a_window_is_saved()
        {
            var service = new MaintenanceService();
            // Saves one window so the store file exists before it is read below.
            Assert.True(service.AddorEditServerMaintenance(new ScheduleMaintenanceInfo { NotificationMessage = "Quarterly" }));
            // The service's own store: the machine store of its assembly.
            using (IsolatedStorageFile store = IsolatedStorageFile.GetStore(IsolatedStorageScope.Machine | IsolatedStorageScope.Assembly, null, new Url(typeof(MaintenanceService).Assembly.CodeBase)))
            {
                string saved;
                using (var reader = new StreamReader(store.OpenFile("MaintenanceInfo.xml", FileMode.Open)))
                    saved = reader.ReadToEnd();
                // The first half of the saved XML, e.g. 800 of 1600 characters, which leaves an
                // incomplete document.
                string cutShort = saved.Substring(0, saved.Length / 2);
                try
                {
                    using (var writer = new StreamWriter(store.OpenFile("MaintenanceInfo.xml", FileMode.Create)))
                        writer.Write(cutShort);

                    // The save must fail on the unreadable file and leave it exactly as written,
                    // not replace it with a file holding only the new window.
                    Assert.False(service.AddorEditServerMaintenance(new ScheduleMaintenanceInfo { NotificationMessage = "Patch night" }));
                    using (var reader = new StreamReader(store.OpenFile("MaintenanceInfo.xml", FileMode.Open)))
                        Assert.Equal(cutShort, reader.ReadToEnd());
                }
                finally
                {
                    // Restores the original even if an assertion fails, because the machine-scoped
                    // store outlives the test.
                    using (var writer = new StreamWriter(store.OpenFile("MaintenanceInfo.xml", FileMode.Create)))
                        writer.Write(saved);
                }
            }
        }

        [Fact]
        public void Product_titles_come_from_the_IU_messages_under_each_products_key()
        {
            var localization = new IULocalizationService();

            // The expected titles are the message keys themselves. Note that PGCommonClient's key
            // ends in OPCommonClient.
            Assert.Equal("PFXIUM_Title_OPCommonClient", localization.GetProductTitle(IUProductKeyEnum.PGCommonClient));
            Assert.Equal("PFXIUM_Title_OIK15", localization.GetProductTitle(IUProductKeyEnum.OIK15));
            // An invalid product and an unknown message both give an empty string, not null or an
            // exception.
            Assert.Equal(string.Empty, localization.GetProductTitle(IUProductKeyEnum.Invalid));
            Assert.Equal(string.Empty, localization.GetString("NoSuchMessage"));
        }
    }
}
