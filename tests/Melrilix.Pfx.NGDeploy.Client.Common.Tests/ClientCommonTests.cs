/*
 * Tests the client's common helpers from outside: saving and reading product XML, keeping
 * preferences and files in isolated storage, licence queries to a service that refuses them, shell
 * process launches with timeouts, patch uninstalls through msiexec, and the per-product update
 * steps that rewrite rollback metadata. xUnit builds a new instance for each test, so each test
 * gets its own temporary folder, made in the constructor and removed in Dispose. Some tests also
 * touch state shared across the process: the isolated store and the SystemDrive and PATH
 * environment variables.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Security.Policy;
using System.ServiceModel;
using System.Xml.Linq;
using Melrilix.Pfx.NGDeploy.Client.Common.AdditionalProductUpdateProcessHelper;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Xunit;

namespace Melrilix.Pfx.NGDeploy.Client.Common.Tests
{
    public sealed class ClientCommonTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives the Guid as 32 hex digits with no dashes, so each instance's folder
        /// name is unique and plain.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "clientcommon-" + Guid.NewGuid().ToString("N"));

        public ClientCommonTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // Recursive delete also removes the scripts, metadata and XML files the tests write
            // inside the folder.
            Directory.Delete(folder, true);
        }

        [Fact]
        public void AProductXmlIsSavedThroughIsolatedStorageToItsSetupFolderAndReadBack()
        {
            // The Location keeps its bracketed token unexpanded, and the read-back below expects
            // the same literal string.
            var product = new Product { ShortName = "Tax", PackageFileGroup = new List<PackageFile> { new PackageFile { ShortName = "TaxPkg", Location = @"[INSTALL_CACHE_LOCATION]\Tax\tax.msi" } } };
            // The test expects the file to be named after the second argument plus ".xml", inside
            // the given folder.
            CommonBootStrapperManager.SaveProductXML(product, "Tax", folder);

            var saved = XElement.Load(Path.Combine(folder, "Tax.xml"));
            Assert.Equal("Product", saved.Name.LocalName);
            // The setup folder's multi-product file is read back as Products.
            File.WriteAllText(Path.Combine(folder, "Suite.xml"), "<Products>" + saved.ToString() + "</Products>");
            // Single also checks that the Products wrapper yields exactly one product.
            var read = CommonBootStrapperManager.GetProductXMLFromPath(Path.Combine(folder, "Suite.xml")).ProductList.Single();
            Assert.Equal(new[] { "TaxPkg" }, read.PackageFileGroup.Select(p => p.ShortName));
            Assert.Equal(@"[INSTALL_CACHE_LOCATION]\Tax\tax.msi", read.PackageFileGroup[0].Location);
            // A path with no file is expected to give null rather than throw.
            Assert.Null(CommonBootStrapperManager.GetProductXMLFromPath(Path.Combine(folder, "missing.xml")));
        }

        [Fact]
        public void PreferencesAreKeptInIsolatedStorageAndDefaultWhenNoneAreSaved()
        {
            // Removing any saved file first means ReadPreferences has nothing stored and must
            // build its defaults, whatever earlier runs left.
            IsolatedStorageHelper.DeleteFileFromIsolatedStorage("UserPreferenceSettings.xml");
            var defaults = PreferenceManager.ReadPreferences();
            Assert.NotNull(defaults);
            Assert.True(defaults.AutoInstall);
            Assert.Equal(new TimeSpan(5, 0, 0), defaults.ScheduleTime.TimeOfDay);

            // Only three properties are set; the rest keep the values a new PreferenceManager
            // starts with.
            PreferenceManager.SavePreferences(new PreferenceManager { AccountNumber = "654321", ScheduleDay = Weekdays.Saturday, AutoDeleteOption = AutoDeleteOptions.Days30 });
            var read = PreferenceManager.ReadPreferences();
            // Packing the values into object arrays lets one assert compare three values of
            // different types.
            Assert.Equal(new object[] { "654321", Weekdays.Saturday, AutoDeleteOptions.Days30 }, new object[] { read.AccountNumber, read.ScheduleDay, read.AutoDeleteOption });
            Assert.Equal("654321", PreferenceManager.GetAccountNumber());
            IsolatedStorageHelper.DeleteFileFromIsolatedStorage("UserPreferenceSettings.xml");
        }

        [Fact]
        public void ASavedFileIsWrittenUnderItsOwnNameAndHoldsOnlyTheLatestData()
        {
            // The longer text is written first, so if the second save only overwrote without
            // truncating, the old tail would remain and the check for "short" would fail.
            Assert.True(IsolatedStorageHelper.SaveFile("SavedFile.dat", "a much longer first line"));
            Assert.True(IsolatedStorageHelper.SaveFile("SavedFile.dat", "short"));
            // Opens the same store the helper uses, with machine and assembly scope and the helper
            // assembly's code base as evidence, so the file is read directly and not through the
            // helper.
            using (var store = IsolatedStorageFile.GetStore(IsolatedStorageScope.Machine | IsolatedStorageScope.Assembly, null, new Url(typeof(IsolatedStorageHelper).Assembly.CodeBase)))
            {
                try
                {
                    // TrimEnd drops any line ending the helper adds after the text.
                    using (var reader = new StreamReader(store.OpenFile("SavedFile.dat", FileMode.Open)))
                        Assert.Equal("short", reader.ReadToEnd().TrimEnd());
                }
                finally
                {
                    IsolatedStorageHelper.DeleteFileFromIsolatedStorage("SavedFile.dat");
                }
            }
        }

        [Fact]
        public void TheAccountsLicencesAreAskedOfTheLicenceServiceWhichRefuses()
        {
            // The host is closed in the finally block, so its endpoint does not stay open when an
            // assert fails.
            var host = RefusingAccountLicenseInfo.Open();
            try
            {
                Assert.Throws<FaultException>(() => AccountLicensingInfo.CallAccountNumberService("123456"));
                Assert.Equal(DocumentPortalLicenseType.NONE, AccountLicensingInfo.DocumentPortalLicenseType);
                // A refused multi-site query counts as a single site.
                Assert.False(AccountLicensingInfo.GetMultiSiteAccountInfo("123456"));
            }
            finally
            {
                host.Close();
            }
        }

        [Fact]
        public void AShellLaunchReturnsTheExitCodeAndAFailureForAProcessStillRunningAtTheTimeout()
        {
            Assert.Equal(3, LaunchProcessHelper.LaunchProcessUsingShell("/bin/sh", "-c \"exit 3\"", 10000));
            // sleep runs for 2 seconds but the timeout is 100 ms, so the process is still running
            // at the timeout and the helper is expected to return 1.
            Assert.Equal(1, LaunchProcessHelper.LaunchProcessUsingShell("/bin/sleep", "2", 100));
        }

        // msiexec removes the patch (a stand-in on PATH); the product-level uninstall step of the patch folder fails.
        [Fact]
        public void ALastPatchUninstallWhoseProductLevelStepFailsIsAFailure()
        {
            Environment.SetEnvironmentVariable("SystemDrive", folder);
            string path = Environment.GetEnvironmentVariable("PATH");
            // MsiExec.exe exits 0, so the patch removal itself succeeds; undo.sh exits 1, so only
            // the product-level step fails.
            File.WriteAllText(Path.Combine(folder, "MsiExec.exe"), "#!/bin/sh\nexit 0\n");
            File.WriteAllText(Path.Combine(folder, "undo.sh"), "#!/bin/sh\nexit 1\n");
            // Waiting for chmod makes both scripts executable before anything tries to run them.
            System.Diagnostics.Process.Start("chmod", "+x " + folder + "/MsiExec.exe " + folder + "/undo.sh").WaitForExit();
            // The metadata is saved in the same folder as the tax.msp path passed below, and names
            // undo.sh as the product-level uninstall step.
            new XElement("Product", new XElement("PRODUCTLEVELUNINSTALL", new XElement("Executable", new XAttribute("Name", "undo.sh"))))
                .Save(Path.Combine(folder, "AdditionalPayloadProcessingMetadata.xml"));
            // Putting the folder first on PATH makes its MsiExec.exe the first one found.
            Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
            try
            {
                var msiExec = new MsiExecHelper();
                // With the final flag false the product-level step is not counted and the
                // uninstall succeeds; with it true, undo.sh's exit code 1 turns the result into a
                // failure.
                Assert.True(msiExec.UninstallPatch(Guid.NewGuid(), Guid.NewGuid(), Path.Combine(folder, "tax.msp"), "Tax", false, false));
                Assert.False(msiExec.UninstallPatch(Guid.NewGuid(), Guid.NewGuid(), Path.Combine(folder, "tax.msp"), "Tax", false, true));
            }
            finally
            {
                // PATH is restored even when an assert fails, so later tests find the usual
                // programs.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        // The data migration step rewrites its product-level rollback for the database release that
        // the installed version targets: 2005 up to release 2012.10, 2008 after it.
        [Theory]
        [InlineData("1.1.12233.0", "ROLLBACK2005")]
        [InlineData("1.1.12300.0", "ROLLBACK2008")]
        public void TheDataMigrationRollbackFollowsTheInstalledVersion(string version, string rollback)
        {
            var productGuid = Guid.NewGuid();
            // The install source maps the product name to this Guid and version; the helper is
            // given only the Guid and must look the version up here.
            InstallSourceHelper.WriteInstallSource(new InstallSourceMetaData
            {
                ProductMetaDataList = new List<ProductMetaData> { new ProductMetaData { ProductName = "DataMigration", ProductGuid = productGuid.ToString(), ProductVersion = version } }
            });
            var metadata = Path.Combine(folder, "AdditionalPayloadProcessingMetadata.xml");
            // Arguments starts empty; after Execute it should hold the executable name and the
            // rollback keyword, joined by a semicolon.
            new XElement("Metadata", new XElement("PRODUCTLEVELROLLBACK",
                new XElement("Executable", new XAttribute("Name", DataMigrationUpdateProcessHelper.DATAMIGRATIONUPDATEEXE), new XElement("Arguments", "")))).Save(metadata);

            var helper = new SaaSProductUpdateProcessHelperCreator("DataMigration").CreateProductUpdateProcessHelper();
            Assert.IsType<DataMigrationUpdateProcessHelper>(helper);
            Assert.True(helper.Execute(productGuid, Path.Combine(folder, "dm.msp")));
            Assert.Equal("Melrilix.Pfx.DataMigration.DBUpdate.exe;" + rollback, XElement.Load(metadata).Descendants("Arguments").Single().Value);

            // Without the metadata beside the patch, or for a product not in the install source, the step fails.
            File.Delete(metadata);
            Assert.False(new SaaSProductUpdateProcessHelperCreator("DataMigration").CreateProductUpdateProcessHelper().Execute(productGuid, Path.Combine(folder, "dm.msp")));
            Assert.False(new OnPremiseProductUpdateProcessHelperCreator("Tax").CreateProductUpdateProcessHelper().Execute(Guid.NewGuid(), Path.Combine(folder, "tax.msp")));
            // The Guid written to the install source succeeds for the on-premise step even though
            // no metadata file is beside the patch now.
            Assert.True(new OnPremiseProductUpdateProcessHelperCreator("Tax").CreateProductUpdateProcessHelper().Execute(productGuid, Path.Combine(folder, "tax.msp")));
        }
    }
}
