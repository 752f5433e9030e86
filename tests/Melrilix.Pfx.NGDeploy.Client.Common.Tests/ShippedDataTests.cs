/*
 * Checks the product descriptions and the upgrade backup list that ship inside the assembly.
 * Control files are generated for a two-package product, both with and without a cache root, and
 * saved to and read back from a setup folder. The backup manager's file list is then mapped from
 * the install folder to the backup folder and back. Each test gets its own temporary folder,
 * created in the constructor and deleted with its contents in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;
using SharedProductInfo = global::Melrilix.Pfx.NGDeploy.Shared.Helper.ProductInfo;

namespace Melrilix.Pfx.NGDeploy.Client.Common.Tests
{
    // The product descriptions and the backup list that ship inside the assembly.
    public sealed class ShippedDataTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the GUID gives every test a folder of its
        /// own.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "shippeddata-" + Guid.NewGuid().ToString("N"));

        public ShippedDataTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Path.Combine gives setup folders with the platform's separator, which the expected
        /// locations must match. The component becomes the product's second package.
        /// </summary>
        static SharedProductInfo Tax() => new SharedProductInfo
        {
            ShortName = "Tax",
            SetupFolderUri = Path.Combine("Tax", "2026"),
            ProductComponentList = new List<SharedProductInfo> { new SharedProductInfo { ShortName = "Correspondence", SetupFolderUri = Path.Combine("CM", "1") } }
        };

        [Fact]
        public void TheControlFilePlacesEachPackageUnderItsOwnSetupFolderInTheCache()
        {
            var root = Path.Combine(folder, "InstallCache");
            // One product entry is expected for a product that has a component.
            var control = CommonBootStrapperManager.GenarateControlFile(Tax(), folder, root, "Tax").ProductList.Single();

            // Each location is the root joined with the package's SetupFolderUri and its ShortName
            // plus ".msi", as in root/Tax/2026/Tax.msi and root/CM/1/Correspondence.msi.
            Assert.Equal(new[] { Path.Combine(root, "Tax", "2026", "Tax.msi"), Path.Combine(root, "CM", "1", "Correspondence.msi") }, control.PackageFileGroup.Select(p => p.Location));
            // The finalize argument is the main product's setup folder under the root, wrapped in
            // double quotes.
            Assert.Equal("\"" + Path.Combine(root, "Tax", "2026") + "\"", control.Finalize.ExecuteCommandGroup.ExecuteCommand.Single().Arguments);

            // Saved to the setup folder, as the service does, and read back from there.
            CommonBootStrapperManager.SaveProductXMLToSetupLocation(new Products { ProductList = { control } }, "Tax", folder);
            // The file is named after the product, so saving under "Tax" writes Tax.xml, and the
            // locations read back must match the generated ones.
            Assert.Equal(control.PackageFileGroup.Select(p => p.Location), CommonBootStrapperManager.GetProductXMLFromPath(Path.Combine(folder, "Tax.xml")).ProductList[0].PackageFileGroup.Select(p => p.Location));
        }

        [Fact]
        public void WithoutACacheRootTheTokensStayAndAnUnknownProductThrows()
        {
            // A root of a single space counts as no root, so names stay bare and the token stays
            // in place of the cache path.
            var control = CommonBootStrapperManager.GenarateControlFile(Tax(), folder, " ", "Tax").ProductList.Single();
            Assert.Equal(new[] { "Tax.msi", "Correspondence.msi" }, control.PackageFileGroup.Select(p => p.Location));
            Assert.Equal("\"[INSTALL_CACHE_LOCATION]\"", control.Finalize.ExecuteCommandGroup.ExecuteCommand.Single().Arguments);

            // Descriptions are looked up by product name among the shipped data; any kind of
            // exception is accepted for an unknown name.
            Assert.Contains("DocumentWatcher", CommonBootStrapperManager.GetProductXML("DocumentServer").ProductList[0].ServiceChecks.Select(s => s.Name));
            Assert.ThrowsAny<Exception>(() => CommonBootStrapperManager.GetProductXML("NoSuchProduct"));
        }

        [Fact]
        public void TheFilesToKeepAcrossAnUpgradeAreMappedToTheBackupFolderAndBack()
        {
            var manager = UpgradeBackupManager.UpgradeBackupManagerInstance;
            // The shipped list holds exactly these two file names, in this order.
            Assert.Equal(new[] { "ConnectionStrings.config", "proxyoverride.config" }, manager.GetBackUpFilesList().BackupFileInfoList.Select(f => f.FileName));

            // Only the files present are backed up.
            var installed = Path.Combine(folder, "ConnectionStrings.config");
            File.WriteAllText(installed, "<connectionStrings />");
            // The returned map goes from installed path to backup path. Only
            // ConnectionStrings.config exists here, so proxyoverride.config is left out.
            var backup = manager.CopyFile("BackUP", folder);
            var saved = backup[installed];
            Assert.Single(backup);
            Assert.Equal("ConnectionStrings.config", Path.GetFileName(saved));

            // A restore maps what the backup folder holds back to the install folder.
            Directory.CreateDirectory(Path.GetDirectoryName(saved));
            File.Copy(installed, saved, true);
            try
            {
                // The restore map goes the other way, from backup path to installed path.
                Assert.Equal(new Dictionary<string, string> { { saved, installed } }, manager.CopyFile("Restore", folder));
            }
            finally
            {
                // Even if the assertion fails, the backup copy is removed; Dispose removes only
                // the temporary folder.
                File.Delete(saved);
            }
        }
    }
}
