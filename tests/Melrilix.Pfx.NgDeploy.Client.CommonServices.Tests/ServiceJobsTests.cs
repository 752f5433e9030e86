/*
 * xUnit tests that drive the client's service-calling jobs (update manager, operator download, OP
 * server helper, forced upgrade, pod file streaming and licensing) against WCF services hosted
 * in-process by the LocalServices class fixture. The fixture is created once for the class, so its
 * service objects, counters and temporary repository are shared by every test here. Each test
 * therefore seeds the state it needs and uses fresh Guids and temporary folders. The assertions
 * check both what each job returned and what reached the services.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.Common.ClientService;
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming;
using Melrilix.Pfx.NGDeploy.Shared.Helper.NamedPipe;
using Melrilix.Pfx.NgDeploy.Client.OPServerCommon;
using Xunit;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.Tests
{
    /// <summary>The agent's jobs that call the product's services, against their stand-ins on 127.0.0.1.</summary>
    public class ServiceJobsTests : IClassFixture<LocalServices>
    {
        /// <summary>
        /// Shared fixture. Tests write into its service objects and its Repository folder before
        /// calling a job.
        /// </summary>
        private readonly LocalServices _services;

        public ServiceJobsTests(LocalServices services)
        {
            _services = services;
        }

        [Fact]
        public void The_update_manager_asks_the_core_service_for_the_installed_products_patches_and_the_database_release()
        {
            // Only tax gets patches, so the test can see that the unknown code is dropped: the
            // returned keys must be exactly { tax }.
            Guid tax = Guid.NewGuid(), unknown = Guid.NewGuid();
            _services.Core.Patches[tax] = new List<ProductPatchInfo> { new ProductPatchInfo { PatchGuid = Guid.NewGuid(), TargetProductCode = tax, TargetVersion = new Version(1, 0), UpdatedVersion = new Version(1, 1), PatchFileName = "tax.msp" } };
            _services.Core.DatabaseReleaseName = "R2024-1.2";

            Dictionary<Guid, List<ProductPatchInfo>> patches = ClientUpdateManager.Instance.GetPatchList(new List<Guid> { tax, unknown });

            Assert.Equal(new[] { tax }, patches.Keys);
            Assert.Equal("tax.msp", patches[tax].Single().PatchFileName);
            Assert.Equal(new Version(1, 1), patches[tax].Single().UpdatedVersion);
            // Callers records the EnvironmentContext of each GetPatchList call. The last one must
            // carry this machine's name.
            Assert.Equal(Environment.MachineName, _services.Core.Callers.Last().MachineName);
            Assert.Equal("R2024-1.2", ClientUpdateManager.Instance.GetInstalledDatabaseReleaseName());
        }

        [Fact]
        public void An_operator_download_brings_the_products_setup_folder_from_the_repository()
        {
            string setup = Path.Combine(_services.Repository, "Tax2024", "Setup");
            Directory.CreateDirectory(Path.Combine(setup, "Data"));
            // 10000 bytes following the pattern 0, 7, 14, … wrapped to a byte, so the downloaded
            // copy has real content to compare.
            byte[] msi = Enumerable.Range(0, 10000).Select(i => (byte)(i * 7)).ToArray();
            File.WriteAllBytes(Path.Combine(setup, "Tax.msi"), msi);
            File.WriteAllText(Path.Combine(setup, "Data", "product.xml"), "<Products />");
            string local = Path.Combine(Path.GetTempPath(), "ngdeploy-download-" + Guid.NewGuid().ToString("N"));

            // SetupFolderUri is relative to the repository folder that the fixture's
            // file-streaming service serves. FolderPath is the local destination.
            CoreLocalSingleton.Instance.OperatorDownloadProduct(new SystemProductInfo { ShortName = "Tax", FolderPath = local, SetupFolderUri = "Tax2024/Setup" });
            // The download runs in the background, so the test waits up to 60 seconds for the
            // client to become idle. If the time runs out, SpinUntil returns false and the status
            // assertion reports the failure.
            SpinWait.SpinUntil(() => !FileStreamClient.Instance.IsBusy, TimeSpan.FromSeconds(60));

            Assert.Equal(FileStreamingClientStatusEnum.Ready, FileStreamClient.Instance.Status);
            Assert.Equal(msi, File.ReadAllBytes(Path.Combine(local, "Tax.msi")));
            Assert.Equal("<Products />", File.ReadAllText(Path.Combine(local, "Data", "product.xml")));
            Directory.Delete(local, true);
        }

        [Fact]
        public void The_repository_root_and_a_remote_offices_own_repository_are_kept_by_the_servers_services()
        {
            string root = Path.Combine(Path.GetTempPath(), "ngdeploy-office-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            // Goes to the fixture's RepositoryManagerStandIn, whose RootPath keeps this value for
            // the rest of the fixture's life.
            Assert.True(OPServerHelper.SetRepositoryRootPath(root));
            Assert.Equal(root, OPServerHelper.GetRepositoryRootPath());
            // The privilege check writes a probe file under the path, so the existing root passes
            // and a missing subfolder fails.
            Assert.True(OPServerHelper.CheckRepositoryPrivilege(root));
            Assert.False(OPServerHelper.CheckRepositoryPrivilege(Path.Combine(root, "missing")));

            // The office is seeded as configured because SetAllRemoteOfficesPendingSyncFlag flags
            // only configured offices.
            _services.LocalRepository.Office = new OfficeLocalRepositoryInfo { OfficeGuid = Guid.NewGuid(), LocalRepositoryRootPath = root, IsLocalRepositoryConfigured = true };
            try
            {
                OPServerHelper.SetAllRemoteOfficesPendingSyncFlag();
                OfficeLocalRepositoryInfo office = OPServerHelper.GetRemoteOfficeRepositoryRootPath();
                Assert.True(office.IsSyncPending);
                Assert.Equal(root, office.LocalRepositoryRootPath);

                // Succeeds because the office returned by the service has the same root path as
                // the seeded one.
                Assert.True(OPServerHelper.DeleteRemoteOfficeRepositoryLocation(office));
                Assert.False(OPServerHelper.GetRemoteOfficeRepositoryRootPath().IsLocalRepositoryConfigured);
            }
            finally
            {
                // Runs even when an assertion fails, so the temporary folder does not outlive the
                // test.
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void A_forced_upgrade_removes_the_installed_products_one_at_a_time_each_after_the_update_services_answer()
        {
            // The agent's shell hands the service's answers on its pipe to the force upgrade, as here.
            var answers = new List<string>();
            // Started before ApplyUpgrade so the service's answers have a listener to reach.
            var agentPipe = new NamedPipeServerService();
            agentPipe.MessageReceived += message =>
            {
                string answer = Encoding.ASCII.GetString(message);
                // Locked because the handler and the test thread both touch the list.
                lock (answers) answers.Add(answer);
                ForceUpgradeManager.SetUnInstallTier3Status(answer);
            };
            agentPipe.Start(NamedPipeHelper.IUMANAGER_PIPE_NAME);
            var upgrade = new ForceUpgradeManager();
            // Two of the three products are marked installed, which is why exactly two answers are
            // expected below.
            Assert.True(upgrade.SaveUpgradeList(new List<ProductDataInfo>
            {
                new ProductDataInfo { ProductName = "Tax 2019", ProductCode = Guid.NewGuid().ToString("B"), IsInstalled = true },
                new ProductDataInfo { ProductName = "Engagement 2019", ProductCode = Guid.NewGuid().ToString("B"), IsInstalled = true },
                new ProductDataInfo { ProductName = "Document 2019", ProductCode = Guid.NewGuid().ToString("B"), IsInstalled = false },
            }));

            try
            {
                // 018 keeps one pending product; msiexec is not here, so each uninstall counts as done.
                Assert.True(Task.Run(() => upgrade.ApplyUpgrade()).Wait(TimeSpan.FromSeconds(60)));
            }
            finally
            {
                // Stops the pipe even when the upgrade times out, so the pipe name is free
                // afterwards.
                agentPipe.CleanUp();
            }

            // One answer per installed product, in the exact text the service sends, spelled as it
            // stands.
            Assert.Equal(new[] { "FourceUpgradeMSI:True", "FourceUpgradeMSI:True" }, answers);
            Assert.True(upgrade.UpgradesCompleted);
            Assert.False(upgrade.UpgradesFailed);
            // Progress must reach exactly 100.0 once both installed products are handled.
            Assert.Equal(100.0, upgrade.UpgradeProgress);
            Assert.All(upgrade.GetUpgradeList().ProductDataInfoList, p => Assert.False(p.IsInstalled));
        }

        [Fact]
        public void The_OP_server_fetches_a_release_from_the_cloud_file_streaming_of_its_pod()
        {
            // Written into the fixture's Repository folder, which the fixture serves both at the
            // plain path and under z002.
            string release = Path.Combine(_services.Repository, "Releases", "R2024.1");
            Directory.CreateDirectory(release);
            File.WriteAllText(Path.Combine(release, "ReleaseManifest.xml"), "<Release Name=\"R2024.1\" />");
            string local = Path.Combine(Path.GetTempPath(), "ngdeploy-sync-" + Guid.NewGuid().ToString("N"));

            // The account-routing service does not answer: the server stays on its current pod.
            OPPodHelper.PodHelperInstance.SetEndpoint("123456", "z002");
            // The expected endpoint is the fixture's HTTP root plus the pod name given to
            // SetEndpoint plus the service path.
            Assert.Equal("http://127.0.0.1:18791/z002/FileStreamingService", OPPodHelper.PodHelperInstance.GetOPFileStreamingEndPoint);
            // Built on the OP server's file-streaming proxy with the page size from
            // FileStreamingUtility. The folder download runs in the background, hence the wait
            // below.
            var client = new FileStreamingClient(new OPServerCommon.FileStreamingServiceProxy(), FileStreamingUtility.GetPageSize());
            client.QueueFolderDownload(local, "Releases/R2024.1", true);
            SpinWait.SpinUntil(() => !client.IsBusy, TimeSpan.FromSeconds(60));

            Assert.Equal(FileStreamingClientStatusEnum.Ready, client.Status);
            Assert.Equal("<Release Name=\"R2024.1\" />", File.ReadAllText(Path.Combine(local, "ReleaseManifest.xml")));
            Directory.Delete(local, true);
        }

        [Fact]
        public void A_refusing_licence_service_leaves_the_OP_account_unset_and_no_remote_sites()
        {
            var install = new InstallProductService();
            try
            {
                // Saved to isolated storage before the licensing calls, and removed in the finally
                // so later runs start without it.
                OPServerPreferenceManger.SavePreferencesDataToLocal(new OPPreferencesData { AccountNumber = "123456", AdminEmailAddress = "admin@office.test", ISPrimaryServer = true });
                // Both licensing services throw a fault. The job is expected to return false, and
                // GetMultiSiteAccountInfo to return 0, rather than pass the fault on.
                Assert.False(install.UpdateLicensingInfo(true, "123456"));
                Assert.Equal(0, install.GetMultiSiteAccountInfo());
                // The fixture's counter must be exactly 2. It is never reset, so any other test
                // here that reached the licensing services would change it.
                Assert.Equal(2, _services.Licensing.Refusals);
            }
            finally
            {
                IsolatedStorageHelper.DeleteFileFromIsolatedStorage(OPServerPreferenceManger.PreferencesFileName);
            }
        }
    }
}
