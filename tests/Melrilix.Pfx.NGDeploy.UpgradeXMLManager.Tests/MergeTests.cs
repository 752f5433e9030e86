/*
 * Runs UpgradeXMLManager's private merge methods through reflection on an old Tax product file
 * written to a temp install folder, then reads the merged file back. Both the single Product root
 * and the Products wrapper variants are checked. Tax keeps its old location with the cache token
 * replaced by the cache root, Correspondence comes from the shipped description, and Gone is
 * dropped. An old file without commands returns false and is left unchanged.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Xunit;

namespace Melrilix.Pfx.NGDeploy.UpgradeXMLManager.Tests
{
    // The merge that Main runs for an installed product (Windows Installer gives it the install
    // folder, which is not here): called on the product file of an install folder the test makes.
    public sealed class MergeTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "upgrademerge-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Loaded by name because the methods and the field used are non-public.
        /// </summary>
        static readonly Type Program = Assembly.Load("Melrilix.Pfx.NGDeploy.UpgradeXMLManager").GetType("Melrilix.Pfx.NGDeploy.UpgradeXMLManager.Program");

        public MergeTests()
        {
            Directory.CreateDirectory(folder);
            // The cache root is static, so each constructor sets it before its test runs.
            Program.GetField("_installCacheRootLocation", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Path.Combine(folder, "InstallCache"));
        }

        public void Dispose() => Directory.Delete(folder, true);

        /// <summary>
        /// Tax's location uses the cache token, Gone has an absolute path, and there is one
        /// finalize command with a quoted argument.
        /// </summary>
        const string OldTax = "<Product Name=\"Tax\" ShortName=\"Tax\"><PackageFileGroup>"
            + "<PackageFile><ShortName>Tax</ShortName><Location>[INSTALL_CACHE_LOCATION]\\Tax\\Tax.msi</Location></PackageFile>"
            + "<PackageFile><ShortName>Gone</ShortName><Location>D:\\Cache\\Gone.msi</Location></PackageFile>"
            + "</PackageFileGroup><Finalize><ExecuteCommandGroup><ExecuteCommand><Arguments>\"D:\\Cache\\Tax\"</Arguments><Order>1</Order></ExecuteCommand></ExecuteCommandGroup></Finalize></Product>";

        /// <summary>
        /// Overwrites Tax.xml with oldXml, then calls the named static method with that path and
        /// the short name "Tax", returning its bool.
        /// </summary>
        bool Merge(string method, string oldXml)
        {
            var file = Path.Combine(folder, "Tax.xml");
            File.WriteAllText(file, oldXml);
            return (bool)Program.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { file, "Tax" });
        }

        [Theory]
        [InlineData("IsProductXMLUpdated", OldTax)]
        [InlineData("IsProductXMLUpdatedNew", "<Products>" + OldTax + "</Products>")]
        public void TheOldLocationsAndArgumentsAreMergedIntoTheShippedDescription(string method, string oldXml)
        {
            Assert.True(Merge(method, oldXml));

            var merged = CommonBootStrapperManager.GetProductXMLFromPath(Path.Combine(folder, "Tax.xml")).ProductList.Single();
            // Tax keeps its installed location, its token now the cache root; Correspondence (new) keeps the shipped
            // one, and Gone (old only) is dropped.
            Assert.Equal(new[] { "Tax:" + Path.Combine(folder, "InstallCache") + "\\Tax\\Tax.msi", "Correspondence:Correspondence.msi" }, merged.PackageFileGroup.Select(p => p.ShortName + ":" + p.Location));
            Assert.Equal("\"D:\\Cache\\Tax\"", merged.Finalize.ExecuteCommandGroup.ExecuteCommand.Single().Arguments);
        }

        [Fact]
        public void AnOldFileWithoutCommandsFailsAndIsLeftAsItWas()
        {
            var old = "<Product Name=\"Tax\" ShortName=\"Tax\"><PackageFileGroup /></Product>";
            // No ExecuteCommandGroup: the merge reports false and the file text is unchanged.
            Assert.False(Merge("IsProductXMLUpdated", old));
            Assert.Equal(old, File.ReadAllText(Path.Combine(folder, "Tax.xml")));
        }
    }
}
