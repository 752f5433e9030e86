/*
 * Tests the plug-in updater service through the shared RunningService fixture. Each test writes
 * the Office add-in configuration, places product lists and 7-Zip archives in the fixture's
 * Downloads, and calls UpdateOfficePlugIn, GetOfficeAddinConfig or RemoveOfficePlugIn through
 * service.Client. It then checks the files on disk and the addinconfig XML. xUnit builds a new
 * test class for each test but keeps one fixture, so the constructor empties both Acrobat plug-in
 * folders each time. Test parallelization is turned off for the whole assembly because all tests
 * share the one service folder and configuration file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Melrilix.Pfx.OfficeAddin.PluginUpdaterService.Tests
{
    public class PluginUpdaterServiceTests : IClassFixture<RunningService>
    {
        /// <summary>
        /// The product id that Serve and the fixture's Products list are keyed by.
        /// </summary>
        static readonly Guid Document = new Guid("6f1e2a7c-3b9d-4c55-9a0e-1d2b3c4d5e6f");
        const string AcrobatPlugin = "Melrilix.Pfx.Document.AcrobatPlugin.api";
        const string AcrobatConfig = "Melrilix.Pfx.Document.AcrobatPlugin.config";
        // Two assemblies of the service's folder with different file versions stand for plug-in builds.
        const string NewBuild = "System.Memory.dll";
        /// <summary>
        /// Copied into the Acrobat 9 folder in one test and as Report.Excel.dll in another, where
        /// its version must differ from NewBuild's.
        /// </summary>
        const string OldBuild = "Melrilix.Pfx.OfficeAddin.PluginUpdaterService.Common.dll";
        readonly RunningService service;

        public PluginUpdaterServiceTests(RunningService service)
        {
            this.service = service;
            // The Acrobat folders are emptied, but files the previous test left in service.Folder
            // and the configuration file remain. Each test therefore writes the configuration or
            // copies over files itself.
            foreach (var folder in new[] { service.Acrobat9Plugins, service.Acrobat11Plugins })
                foreach (var file in Directory.GetFiles(folder))
                    File.Delete(file);
        }

        /// <summary>
        /// The bytes of one of the service folder's own files, packed as a plug-in's content.
        /// </summary>
        byte[] Build(string name) => File.ReadAllBytes(Path.Combine(service.Folder, name));

        /// <summary>
        /// The same file-version string the service reports as InstalledVersion or as a
        /// per-application version attribute.
        /// </summary>
        string VersionOf(string path) => FileVersionInfo.GetVersionInfo(path).FileVersion;

        /// <summary>
        /// Archives are looked up by product, application type and supported version together, so
        /// an update has to pass the same three values to find this one. Serving a key again
        /// replaces its archive.
        /// </summary>
        void Serve(Guid product, string appType, string supportedVersion, Dictionary<string, byte[]> files)
        {
            service.Downloads.Archives[StandInDownloadService.ArchiveKey(product, appType, supportedVersion)] = SevenZipArchiveMaker.Make(files);
        }

        static XElement Addin(string key, string assembly, string supportedVersion)
        {
            return new XElement("addin", new XAttribute("key", key), new XAttribute("assembly", assembly), new XAttribute("supportedversion", supportedVersion));
        }

        static XElement Product(string key, string appType, string assembly, string supportedVersion)
        {
            return new XElement("Product", new XElement("Key", key), new XElement("AppType", appType), new XElement("Assembly", assembly), new XElement("SupportedVersion", supportedVersion));
        }

        /// <summary>
        /// Reloaded from disk on each read, so it always shows what the service last wrote.
        /// </summary>
        XElement AddinConfig => XDocument.Load(service.OfficeConfig).Root.Element("addinconfig");

        /// <summary>
        /// True when a folder named as a Guid remains inside the service folder after the call.
        /// </summary>
        bool TemporaryFolderLeft => Directory.GetDirectories(service.Folder).Any(d => Guid.TryParse(Path.GetFileName(d), out _));

        [Fact]
        public void OfficePluginIsDownloadedUnpackedCopiedAndRegistered()
        {
            service.WriteOfficeConfig(new XElement("excel", Addin("Tax", "Melrilix.Pfx.Tax.Excel.dll", "Office2010")));
            // The Word row lists "Office2010,Office2013", and that whole string becomes the new
            // entry's supportedversion, although the install asks for Office2010 only.
            service.Downloads.Products[Document] = new XElement("Products",
                Product("Document", "Word", "Melrilix.Pfx.Document.Word.dll", "Office2010,Office2013"),
                Product("Document", "Excel", "Melrilix.Pfx.Document.Excel.dll", "Office2013")).ToString();
            byte[] template = { 1, 2, 3, 4 };
            // The archive holds a file in a subfolder. Its bytes are later found under
            // service.Folder/Templates, so folders inside the archive are kept.
            Serve(Document, "Word", "Office2010", new Dictionary<string, byte[]> { { "Melrilix.Pfx.Document.Word.dll", Build(NewBuild) }, { "Templates/Letter.dotx", template } });

            // The second pass installs over the first. It must give the same results and still
            // leave exactly one Word entry.
            for (int install = 0; install < 2; install++)
            {
                var installed = XElement.Parse(service.Client.UpdateOfficePlugIn(Document, "Word", "Office2010", false));

                string assembly = Path.Combine(service.Folder, "Melrilix.Pfx.Document.Word.dll");
                Assert.Equal("AppInstalled", installed.Name.LocalName);
                Assert.Equal(VersionOf(Path.Combine(service.Folder, NewBuild)), (string)installed.Attribute("InstalledVersion"));
                // InstalledDate is the copied assembly's last write time, not the moment of the
                // call.
                Assert.Equal(File.GetLastWriteTime(assembly), (DateTime)installed.Attribute("InstalledDate"));
                Assert.Equal(template, File.ReadAllBytes(Path.Combine(service.Folder, "Templates", "Letter.dotx")));
                Assert.False(TemporaryFolderLeft);
                // An update replaces the product's entry; the other applications' entries stay.
                var word = Assert.Single(AddinConfig.Element("word").Elements());
                Assert.Equal(Addin("Document", "Melrilix.Pfx.Document.Word.dll", "Office2010,Office2013").ToString(), word.ToString());
                // The Tax entry written under excel before the install is still the only one
                // there.
                Assert.Equal("Tax", (string)Assert.Single(AddinConfig.Element("excel").Elements()).Attribute("key"));
            }
        }

        [Fact]
        public void InstallStopsWhileATargetFileIsInUseOrWhenTheDownloadFails()
        {
            // An empty configuration, so afterwards any entry in it could only have come from this
            // install.
            service.WriteOfficeConfig();
            Guid busy = Guid.NewGuid();
            Serve(busy, "Word", "Office2013", new Dictionary<string, byte[]> { { "Melrilix.Pfx.Busy.Word.dll", Build(NewBuild) } });
            // Linux refuses to open a running program's file for writing, as Windows does a file that Office holds.
            string target = Path.Combine(service.Folder, "Melrilix.Pfx.Busy.Word.dll");
            // On Linux, a running program's file cannot be opened for writing. The sleep binary is
            // copied to the target name and made executable, and while it runs the install cannot
            // replace it.
            File.Copy("/bin/sleep", target);
            Process.Start("chmod", "+x \"" + target + "\"").WaitForExit();
            using (var running = Process.Start(target, "60"))
            {
                try
                {
                    // The failure comes back as the returned text, not as an exception.
                    Assert.Equal("Close Office before the plug-in is updated.", service.Client.UpdateOfficePlugIn(busy, "Word", "Office2013", false));
                }
                finally
                {
                    // The process is killed and awaited in finally, so the file is released even
                    // when the assertion fails.
                    running.Kill();
                    running.WaitForExit();
                }
            }
            // After the refusal, the target still holds the sleep binary, no temporary folder
            // remains and no entry was added.
            Assert.Equal(File.ReadAllBytes("/bin/sleep"), File.ReadAllBytes(target));
            Assert.False(TemporaryFolderLeft);
            Assert.Empty(AddinConfig.Elements());

            Guid unknown = Guid.NewGuid();
            // Nothing was served for this new Guid, so the reply names the product id.
            Assert.Equal("No plug-in for product " + unknown, service.Client.UpdateOfficePlugIn(unknown, "Word", "Office2010", false));
        }

        [Fact]
        public void AcrobatPluginGoesToTheNewestAcrobatWithItsConfig()
        {
            // An older build sits in the Acrobat 9 folder; the new one is expected in the Acrobat
            // 11 folder instead.
            File.Copy(Path.Combine(service.Folder, OldBuild), Path.Combine(service.Acrobat9Plugins, AcrobatPlugin));
            Serve(Document, "AdobeAcrobat", "AdobeAcrobat", new Dictionary<string, byte[]> { { AcrobatPlugin, Build(NewBuild) } });

            // With the last argument true, the config written beside the plug-in has opinstall
            // "True".
            var installed = XElement.Parse(service.Client.UpdateOfficePlugIn(Document, "AdobeAcrobat", "AdobeAcrobat", true));

            Assert.Equal(VersionOf(Path.Combine(service.Folder, NewBuild)), (string)installed.Attribute("InstalledVersion"));
            Assert.Equal(Build(NewBuild), File.ReadAllBytes(Path.Combine(service.Acrobat11Plugins, AcrobatPlugin)));
            Assert.Equal("True", XDocument.Load(Path.Combine(service.Acrobat11Plugins, AcrobatConfig)).Root.Element("opinstall").Value);
            // Only the Acrobat 11 folder gets the config file; the Acrobat 9 folder gets none.
            Assert.False(File.Exists(Path.Combine(service.Acrobat9Plugins, AcrobatConfig)));
        }

        [Fact]
        public void InstalledPluginsAreReportedByProductWithVersionsAndDates()
        {
            File.Copy(Path.Combine(service.Folder, NewBuild), Path.Combine(service.Folder, "Report.Word.dll"), true);
            File.Copy(Path.Combine(service.Folder, OldBuild), Path.Combine(service.Folder, "Report.Excel.dll"), true);
            File.Copy(Path.Combine(service.Folder, OldBuild), Path.Combine(service.Acrobat9Plugins, AcrobatPlugin));
            File.Copy(Path.Combine(service.Folder, NewBuild), Path.Combine(service.Acrobat11Plugins, AcrobatPlugin));
            // Report appears under both word and excel, and Framework under framework.
            service.WriteOfficeConfig(
                new XElement("framework", Addin("Framework", "Report.Word.dll", "Office2013")),
                new XElement("word", Addin("Report", "Report.Word.dll", "Office2010,Office2013")),
                new XElement("excel", Addin("Report", "Report.Excel.dll", "Office2013")));

            var products = XElement.Parse(service.Client.GetOfficeAddinConfig()).Elements().ToList();

            // The reply lists Framework and Report in configuration order, then Document,
            // DocumentOP and CanadianMELRILIXDocument, though none of the last three is in the
            // configuration.
            Assert.Equal(new[] { "Framework", "Report", "Document", "DocumentOP", "CanadianMELRILIXDocument" }, products.Select(p => (string)p.Attribute("Key")));
            // The entry from the framework element is reported with AppType "word".
            Assert.Equal("word", (string)products[0].Element("AppType").Attribute("Type"));
            var report = products[1].Elements("AppType").ToList();
            // Report's two entries come back as one product with an AppType for each application.
            // Each version attribute is named after its type, as in "wordversion" and
            // "excelversion".
            Assert.Equal(new[] { "word", "excel" }, report.Select(a => (string)a.Attribute("Type")));
            Assert.Equal(VersionOf(Path.Combine(service.Folder, "Report.Word.dll")), (string)report[0].Attribute("wordversion"));
            Assert.Equal(VersionOf(Path.Combine(service.Folder, "Report.Excel.dll")), (string)report[1].Attribute("excelversion"));
            Assert.Equal(File.GetLastWriteTime(Path.Combine(service.Folder, "Report.Excel.dll")), (DateTime)report[1].Attribute("installeddate"));
            // The comma-separated supportedversion "Office2010,Office2013" becomes one element per
            // version.
            Assert.Equal(new[] { "Office2010", "Office2013" }, report[0].Element("SupportedVersions").Elements().Select(v => v.Value));
            // The Acrobat plug-in is the newest Acrobat's.
            var acrobat = products[2].Element("AppType");
            // The Acrobat 11 folder holds NewBuild and the Acrobat 9 folder holds OldBuild, so the
            // reported version is NewBuild's.
            Assert.Equal(VersionOf(Path.Combine(service.Acrobat11Plugins, AcrobatPlugin)), (string)acrobat.Attribute("adobeacrobatversion"));
            Assert.Equal("AdobeAcrobat", acrobat.Element("SupportedVersions").Element("SupportedVersion").Value);
        }

        [Fact]
        public void RemovedPluginsLeaveTheConfigAndTheAcrobatFolder()
        {
            service.WriteOfficeConfig(
                new XElement("word", Addin("Document", "Melrilix.Pfx.Document.Word.dll", "Office2013"), Addin("Tax", "Melrilix.Pfx.Tax.Word.dll", "Office2013")),
                new XElement("excel", Addin("Document", "Melrilix.Pfx.Document.Excel.dll", "Office2013")));
            File.WriteAllText(Path.Combine(service.Acrobat11Plugins, AcrobatPlugin), "plug-in");
            File.WriteAllText(Path.Combine(service.Acrobat11Plugins, AcrobatConfig), "<document />");

            // An empty string means success. Removing the Word plug-in takes out only Document
            // under word; Tax under word and Document under excel stay.
            Assert.Equal(string.Empty, service.Client.RemoveOfficePlugIn("Document", "Word"));
            // Removing the Acrobat plug-in deletes both the plug-in and its config from the
            // Acrobat 11 folder.
            Assert.Equal(string.Empty, service.Client.RemoveOfficePlugIn("Document", "AdobeAcrobat"));

            Assert.Equal("Tax", (string)Assert.Single(AddinConfig.Element("word").Elements()).Attribute("key"));
            Assert.Equal("Document", (string)Assert.Single(AddinConfig.Element("excel").Elements()).Attribute("key"));
            Assert.Empty(Directory.GetFiles(service.Acrobat11Plugins));

            File.Delete(service.OfficeConfig);
            // Once the configuration file is gone, removal returns this message instead of an
            // empty string.
            Assert.Equal("The Office add-in configuration file does not exist.", service.Client.RemoveOfficePlugIn("Tax", "Word"));
        }

        [Fact]
        public void ASecondStartFindsTheFirstAndEnds()
        {
            // With an empty configuration, the reply checked at the end is "<Products />".
            service.WriteOfficeConfig();
            // The second process is given "second.lock" as its argument.
            using (var second = service.Start("second.lock"))
            {
                try
                {
                    // One that missed the first would fail on the first's IPC port and end with 1.
                    Assert.True(second.WaitForExit(30000));
                    // A wait that times out fails the test before the exit code is read.
                    Assert.Equal(0, second.ExitCode);
                }
                finally
                {
                    // If the wait timed out, the second process is killed so it does not outlive
                    // the test.
                    if (!second.HasExited)
                        second.Kill();
                }
            }
            // The first service still answers after the second process has ended.
            Assert.Equal("<Products />", service.Client.GetOfficeAddinConfig());
        }
    }
}
