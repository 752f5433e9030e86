using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.Common.ClientService;
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Xunit;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.Tests
{
    public class UpdateJobsTests
    {
        private static ProductUpdateOperationBatchInfo Batch(string title)
        {
            var patch = new ProductUpdateOperationInfo { PatchGuid = Guid.NewGuid(), TargetProductCode = Guid.NewGuid(), TargetVersion = new Version(1, 0), UpdatedVersion = new Version(1, 1) };
            return new ProductUpdateOperationBatchInfo { Title = title, UpdateOperations = new List<ProductUpdateOperationInfo> { patch } };
        }

        [Fact]
        public void Cancelling_queued_update_batches_fails_every_patch_and_records_each_batch_in_the_history()
        {
            ClientUpdateManager manager = ClientUpdateManager.Instance;
            Assert.False(manager.QueueUpdateOperationBatch(new List<ProductUpdateOperationBatchInfo>()));
            int before = ViewPastUpdatesController.ReadUpdateStatusFile(IUProductInstallType.Client).Count;

            Assert.True(manager.QueueUpdateOperationBatch(new List<ProductUpdateOperationBatchInfo> { Batch("Tax 2024"), Batch("Engagement") }));
            UpdateWcfServiceRuntimeInfo queued = manager.GetRuntimeInfo();
            Assert.Equal(UpdateWcfServiceStatusEnum.Ready, queued.Status);
            Assert.Equal("Tax 2024", queued.CurrentBatchInfo.Title);
            Assert.Equal(2, queued.PendingBatchInfoList.Count);

            manager.CancelAllOperations();

            UpdateWcfServiceRuntimeInfo cancelled = manager.GetRuntimeInfo();
            Assert.Equal(UpdateWcfServiceStatusEnum.Error, cancelled.Status);
            Assert.Empty(cancelled.PendingBatchInfoList);
            Assert.Equal(new[] { "Tax 2024", "Engagement" }, cancelled.CompletedBatchInfoList.Select(b => b.Title));
            Assert.All(cancelled.CompletedBatchInfoList.SelectMany(b => b.UpdateOperations), p =>
            {
                Assert.Equal(ProductUpdateOperationResultEnum.ClaimError, p.OperationResult);
                Assert.Equal("IU_UI_PatchErrorMessage1", p.OperationErrorMessage);
            });
            Assert.Equal(new[] { "Tax 2024", "Engagement" }, ViewPastUpdatesController.ReadUpdateStatusFile(IUProductInstallType.Client).Skip(before).Select(e => e.BatchInfo.Title));
        }

        [Fact]
        public void A_retried_download_replaces_its_failure_in_the_history_and_clearing_keeps_the_download_managers_tax_entries()
        {
            var service = new ViewPastDownloadsService();
            service.ClearRecord(new ObservableCollection<DownloadDetail>(), IUProductInstallType.DLM);

            service.WriteIntoDownloadStatusFile(new DownloadDetail { ProductToken = "TAX2024", ProductName = "Tax", DownloadPath = "/downloads", DownloadStatus = DownloadStatus.Failed }, IUProductInstallType.DLM);
            service.WriteIntoDownloadStatusFile(new DownloadDetail { ProductToken = "TAX2024", ProductName = "Tax", DownloadPath = "/downloads", DownloadStatus = DownloadStatus.Completed }, IUProductInstallType.DLM);
            service.WriteIntoDownloadStatusFile(new DownloadDetail { ProductToken = "ENG2024", ProductName = "Engagement", DownloadPath = "/downloads", DownloadStatus = DownloadStatus.Completed }, IUProductInstallType.DLM);
            Assert.False(service.WriteIntoDownloadStatusFile(null, IUProductInstallType.DLM));

            ObservableCollection<DownloadDetail> past = service.GetPastDownloadList(IUProductInstallType.DLM).PastDownloadList;
            Assert.Equal(new[] { "TAX2024:Completed", "ENG2024:Completed" }, past.Select(d => d.ProductToken + ":" + d.DownloadStatus));

            foreach (DownloadDetail detail in past)
            {
                detail.IsSelected = true;
            }
            service.ClearRecord(past, IUProductInstallType.DLM);

            DownloadDetail kept = service.GetPastDownloadList(IUProductInstallType.DLM).PastDownloadList.Single();
            Assert.Equal("TAX2024", kept.ProductToken);
            Assert.True(kept.IsDeleted);
        }
    }
}
