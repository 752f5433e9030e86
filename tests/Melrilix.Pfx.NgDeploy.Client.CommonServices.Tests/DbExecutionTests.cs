using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Threading;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.Common.ClientService;
using Melrilix.Pfx.NGDeploy.Client.DBExecution;
using Xunit;

// The stand-ins of LocalServices listen on fixed ports: one fixture at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.Tests
{
    /// <summary>
    /// 013's database upgrade under the host's settings (App.config). Its release name, connection string and
    /// backup query first refresh the OP preferences through msi.dll (011), and 7-Zip is not here: see README.
    /// </summary>
    public class DbExecutionTests : IClassFixture<LocalServices>
    {
        private readonly LocalServices _services;

        public DbExecutionTests(LocalServices services)
        {
            _services = services;
        }

        /// <summary>Runs the workstation alters of one NGQDB patch; they end unexecuted.</summary>
        private static void RunAlters(ProductUpdateOperationInfo patch, TimeSpan limit)
        {
            Assert.False(DBAlterExecution.DBAlterExecutionInstance.ExecuteAlters(new List<ProductUpdateOperationBatchInfo>
            {
                new ProductUpdateOperationBatchInfo { ShortName = "NGQDB", UpdateOperations = new List<ProductUpdateOperationInfo> { patch } },
            }));
            // The alters run from the dispatcher's timers, as in the agent: pump them until they end.
            var frame = new DispatcherFrame();
            var watch = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(200) };
            DateTime end = DateTime.Now + limit;
            watch.Tick += (s, e) => frame.Continue = !DBAlterExecution.DBExecutionCompleted && DateTime.Now < end;
            watch.Start();
            Dispatcher.PushFrame(frame);
            watch.Stop();

            Assert.True(DBAlterExecution.DBExecutionCompleted);
            Assert.False(DBAlterExecution.DbAltersExected);
        }

        [Fact]
        public void The_upgrade_asks_no_server_for_a_backup_when_the_host_does_not_require_one()
        {
            Assert.True(DbBackupUtility.DbBackupUtilityInstance.IsBackupValid("NGQDB"));
        }

        [Fact]
        public void Workstation_alters_whose_patch_download_fails_end_unexecuted()
        {
            string folder = "NGQDB/" + Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(Path.Combine(_services.Repository, folder, "Patches"));
            File.WriteAllText(Path.Combine(_services.Repository, folder, "Patches", "NGQDB_Alters.exe"), "alters");
            // A folder in the install cache where the patch file is to be written: the download ends in error.
            string cache = (string)typeof(DBAlterExecution).GetField("_installCacheLocation", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            string blocked = Path.Combine(cache, folder, "NGQDB_Alters.exe");
            Directory.CreateDirectory(blocked);
            try
            {
                RunAlters(new ProductUpdateOperationInfo { PatchFolderUri = folder + "/Patches", PatchFileName = "NGQDB_Alters.exe", UpdatedVersion = new Version(2, 0) }, TimeSpan.FromSeconds(30));
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(blocked), true);
            }
        }

        [Fact]
        public void Workstation_alters_download_each_patch_and_a_database_whose_archive_cannot_be_extracted_is_failed()
        {
            string folder = "NGQDB/" + Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(Path.Combine(_services.Repository, folder, "Patches"));
            File.WriteAllText(Path.Combine(_services.Repository, folder, "Patches", "NGQDB_Alters.exe"), "alters");
            var patch = new ProductUpdateOperationInfo { PatchFolderUri = folder + "/Patches", PatchFileName = "NGQDB_Alters.exe", UpdatedVersion = new Version(2, 0) };
            OPServerPreferenceManger.SavePreferencesDataToLocal(new OPPreferencesData { AccountNumber = "123456", ISPrimaryServer = true, DBHostName = "127.0.0.1", DBInstanceName = "OP" });
            try
            {
                RunAlters(patch, TimeSpan.FromMinutes(3));
                // 7-Zip (7z-32.exe beside the assembly) does not start: exit code 1, four tries, then the database is failed.
                Assert.Equal("1", patch.OperationErrorMessage);
                Assert.Equal(new[] { "NGQDB" }, DBAlterExecution._failedDBList);
                string downloaded = Directory.GetDirectories(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ELDETEC*")
                    .SelectMany(d => Directory.GetFiles(d, "NGQDB_Alters.exe", SearchOption.AllDirectories))
                    .Single(f => f.Contains(folder.Substring(6)));
                Assert.Equal("alters", File.ReadAllText(downloaded));
                Directory.Delete(Path.GetDirectoryName(downloaded), true);
            }
            finally
            {
                IsolatedStorageHelper.DeleteFileFromIsolatedStorage(OPServerPreferenceManger.PreferencesFileName);
            }
        }
    }
}
