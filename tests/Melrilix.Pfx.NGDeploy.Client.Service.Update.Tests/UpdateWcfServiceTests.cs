/*
 * These tests call the installed update service through the WCF channel held by the
 * RunningUpdateService fixture, in the same way as the client agent. The Collection attribute puts
 * this class in the same collection as every other class that starts the service on the shared
 * port, so they do not run at the same time. They cover the install-source and product-data round
 * trips, the merging of product XML files, pod rewrites in config files, privileged deletes and
 * the named-pipe endpoint. The pod updates and deletes are accepted or refused according to the
 * process name carried in the EnvironmentContext.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Xunit;

namespace Melrilix.Pfx.NGDeploy.Client.Service.Update.Tests
{
    [Collection(RunningUpdateService.Port)]
    public sealed class UpdateWcfServiceTests : IClassFixture<RunningUpdateService>
    {
        readonly RunningUpdateService running;
        /// <summary>
        /// A single channel, created by the fixture, is used by every test in the class.
        /// </summary>
        IUpdateWcfService Client => running.Client;

        public UpdateWcfServiceTests(RunningUpdateService running)
        {
            this.running = running;
        }

        /// <summary>
        /// The random prefix keeps files with the same name apart. The files sit under the
        /// fixture's Root, which is deleted with everything in it when the fixture is disposed.
        /// </summary>
        string NewFile(string name, string text)
        {
            var path = Path.Combine(running.Root, Guid.NewGuid().ToString("N") + "-" + name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void TheServiceKeepsInstallSourcesAndProductDataForTheClient()
        {
            var source = new InstallSourceMetaData
            {
                ProductMetaDataList = new List<ProductMetaData> { new ProductMetaData { ProductName = "Tax", ProductGuid = "{A1}", ProductVersion = "1.2", InstallSource = @"\\server\share", LocalPackageSize = 42 } }
            };
            Client.WriteInstallSource(source);
            var read = Client.ReadInstallSource().ProductMetaDataList.Single();
            // All fields are compared as one object array so that a single failure shows every
            // value. The 42L has to be a long because a boxed int would never equal a boxed long.
            Assert.Equal(new object[] { "Tax", "{A1}", "1.2", @"\\server\share", 42L }, new object[] { read.ProductName, read.ProductGuid, read.ProductVersion, read.InstallSource, read.LocalPackageSize });

            var data = new ProductDataList { ProductDataInfoList = new List<ProductDataInfo> { new ProductDataInfo { ProductName = "Document", ProductToken = "DOC", IsInstalled = true, Tier = "2" } } };
            // The file name given here is the name the data is stored under, and the same name
            // reads it back.
            Assert.True(Client.SaveProductDataInfoIsolatedStorage("ProductData-test.xml", data));
            var info = Client.GetProductDataFromIsolatedStorage("ProductData-test.xml").ProductDataInfoList.Single();
            Assert.Equal(new object[] { "Document", "DOC", true, "2" }, new object[] { info.ProductName, info.ProductToken, info.IsInstalled, info.Tier });
        }

        [Fact]
        public void ProductXmlFilesAreMergedAndWrittenToTheSetupFolder()
        {
            var tax = NewFile("Tax.xml", "<Products><Product ShortName=\"Tax\" /></Products>");
            var doc = NewFile("Document.xml", "<Products><Product ShortName=\"Document\" /></Products>");

            var merged = Client.GetMultiProductXMLs(new List<string> { tax, doc });
            // The merged products come back in the order of the file list.
            Assert.Equal(new[] { "Tax", "Document" }, merged.ProductList.Select(p => p.ShortName));

            var setup = Path.Combine(running.Root, "setup");
            Directory.CreateDirectory(setup);
            // Writes the merged XML as Suite.xml into the given folder, and that file is then read
            // back with the shared CommonBootStrapperManager.
            Client.SaveMultiProductXMLs(new List<string> { tax, doc }, "Suite", setup);
            Assert.Equal(new[] { "Tax", "Document" }, CommonBootStrapperManager.GetProductXMLFromPath(Path.Combine(setup, "Suite.xml")).ProductList.Select(p => p.ShortName));
        }

        [Fact]
        public void ConfigFilesArePointedAtTheNewPodOnlyForTheAgentAndItsShell()
        {
            var pods = new AvailablePodsData { AvailablePodList = new List<AvailablePod> { new AvailablePod { PodName = "z001" }, new AvailablePod { PodName = "z002" } } };
            var config = NewFile("Shell.exe.config", "<add key=\"Env_ID\" value=\"{Env_ID}\" /><add key=\"Url\" value=\"https://z001.example/api\" />");

            // The process name "evil" is not the agent's, so the call returns false and the file
            // still contains the token.
            Assert.False(Client.UpdatePod(new List<string> { config }, "{Env_ID}", "z002", false, pods, RunningUpdateService.Agent("evil")));
            Assert.Contains("{Env_ID}", File.ReadAllText(config));

            // The list includes a path that does not exist, and the call still returns true for
            // the agent.
            Assert.True(Client.UpdatePod(new List<string> { config, config + ".missing" }, "{Env_ID}", "z002", false, pods, RunningUpdateService.Agent()));
            // Both the token and the old pod name z001 are replaced with z002.
            Assert.Equal("<add key=\"Env_ID\" value=\"z002\" /><add key=\"Url\" value=\"https://z002.example/api\" />", File.ReadAllText(config));

            // The pods offered are kept for the client.
            Assert.True(Client.SaveAvailablePodsData(pods));
            // The data saved by the service is read back here through AvailablePodHelper in the
            // test process.
            Assert.Equal(new[] { "z001", "z002" }, AvailablePodHelper.ReadAvailablePodsData().AvailablePodList.Select(p => p.PodName));

            // A repaired install holds only the token; other pod names stay.
            var repaired = NewFile("Repaired.config", "{Env_ID} z001");
            // With the repaired flag set, the Shell's process name is also accepted.
            Assert.True(Client.UpdatePod(new List<string> { repaired }, "{Env_ID}", "z002", true, pods, RunningUpdateService.Agent("MELRILIX.CommonUIFramework.Shell")));
            Assert.Equal("z002 z001", File.ReadAllText(repaired));
        }

        [Fact]
        public void FilesAreDeletedWithTheServicesRightsOnlyForTheAgent()
        {
            var file = NewFile("old.msp", "x");
            // Any process name other than the agent's is refused, and the file stays.
            Assert.False(Client.DeleteFileWithPrivilege("FileSystem", file, RunningUpdateService.Agent("other")));
            Assert.True(File.Exists(file));
            Assert.True(Client.DeleteFileWithPrivilege("FileSystem", file, RunningUpdateService.Agent()));
            Assert.False(File.Exists(file));
            // An unknown or unsupported kind is refused.
            Assert.False(Client.DeleteFileWithPrivilege("Other", file, RunningUpdateService.Agent()));
            // An unrecognised kind is refused in the same way as "Other", and the call returns
            // false.
            Assert.False(Client.DeleteFileWithPrivilege("Nonsense", file, RunningUpdateService.Agent()));
        }

        [Fact]
        public void TheServiceAlsoListensAtTheNamedPipeAddressThatTheAgentsHelpersCall()
        {
            // 011's service restart and 024's privileged delete call net.pipe://localhost/IUUpdateService/UpdateWcfService
            // (the agent's IUUpdateServiceURL). Mono's WCF listens there, on the pipe named after the path, but its
            // net.pipe client cannot call (it has no duplex session channel): the test only connects.
            using (var pipe = new NamedPipeClientStream(".", @"IUUpdateService\UpdateWcfService"))
            {
                // Throws a TimeoutException if no server opens the pipe within five seconds.
                pipe.Connect(5000);
                Assert.True(pipe.IsConnected);
            }
        }
    }
}
