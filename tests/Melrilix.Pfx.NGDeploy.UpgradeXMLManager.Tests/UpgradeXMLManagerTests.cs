/*
 * Runs UpgradeXMLManager.exe under mono as a separate process from a copy of the test output
 * folder, with a chosen AllProductsMetadata.xml beside it, and checks the exit code. A product not
 * marked for upgrade exits 0; marked or unflagged ones fail with -1.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Melrilix.Pfx.NGDeploy.UpgradeXMLManager.Tests
{
    // The upgrader as the installer runs it: from its folder, beside AllProductsMetadata.xml.
    public sealed class UpgradeXMLManagerTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "upgradexml-" + Guid.NewGuid().ToString("N"));

        public UpgradeXMLManagerTests()
        {
            Directory.CreateDirectory(folder);
            // Copies everything in the test output folder, so the exe and its dependencies sit
            // together.
            foreach (var file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
        }

        public void Dispose() => Directory.Delete(folder, true);

        int Run(string metadata)
        {
            File.WriteAllText(Path.Combine(folder, "AllProductsMetadata.xml"), metadata);
            // The path is quoted because the temp folder may contain spaces.
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(folder, "Melrilix.Pfx.NGDeploy.UpgradeXMLManager.exe") + "\"") { UseShellExecute = false };
            using (var upgrader = Process.Start(start))
            {
                upgrader.WaitForExit();
                // The exit status is read as a byte, so -1 shows as 255.
                return upgrader.ExitCode;
            }
        }

        [Fact]
        public void OnlyProductsMarkedForUpgradeAreLookedUpAndAFailureGivesMinusOne()
        {
            // IsUpgradeXMLRequired="false" gives 0; none of these runs exits with the
            // ErrorExitCode of 5.
            Assert.Equal(0, Run("<Products><Product Name=\"Tax\" GUID=\"{6A5B13A0-13E8-4581-B460-7509AB5D6623}\" IsUpgradeXMLRequired=\"false\" ErrorExitCode=\"5\" /></Products>"));
            // A marked product is looked up in Windows Installer, which is not here: -1 (255).
            Assert.Equal(255, Run("<Products><Product Name=\"Tax\" GUID=\"{6A5B13A0-13E8-4581-B460-7509AB5D6623}\" IsUpgradeXMLRequired=\"true\" ErrorExitCode=\"5\" /></Products>"));
            // So does a product without the flag.
            Assert.Equal(255, Run("<Products><Product Name=\"Tax\" GUID=\"{6A5B13A0-13E8-4581-B460-7509AB5D6623}\" /></Products>"));
        }
    }
}
