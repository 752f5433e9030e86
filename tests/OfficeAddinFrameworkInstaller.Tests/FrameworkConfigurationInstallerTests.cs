/*
 * Integration tests that run FrameworkConfigurationInstaller against a GUID-named folder in the
 * temp directory. Each test lays out the files the installer reads: the shell's exe.config with
 * its appSettings and service endpoints, and a copy of the updater service's config taken from the
 * test output folder. Install and uninstall then run through the Host subclass, which points the
 * install context at the folder. The results are read back as XML, and the folder is deleted in
 * finally so that a failed assertion leaves nothing behind.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Win32;
using Xunit;

namespace OfficeAddinFrameworkInstaller.Tests
{
    public class FrameworkConfigurationInstallerTests
    {
        /// <summary>
        /// These are the four add-in config files that install is expected to create and uninstall
        /// to delete.
        /// </summary>
        static readonly string[] AddinConfigs =
        {
            "Melrilix.Pfx.OfficeAddin.Core.Excel.dll.config", "Melrilix.Pfx.OfficeAddin.Core.Outlook.dll.config",
            "Melrilix.Pfx.OfficeAddin.Core.PowerPoint.dll.config", "Melrilix.Pfx.OfficeAddin.Core.Word.dll.config",
        };

        const string AcrobatPlugin = "Melrilix.Pfx.Document.AcrobatPlugin.api";

        /// <summary>
        /// Windows Installer's InstallUtil step: Install and Uninstall raise these two events, which Mono's
        /// Installer base class does not, so the host's part calls them.
        /// </summary>
        class Host : FrameworkConfigurationInstaller
        {
            /// <summary>
            /// InstallContext parses the "name=value" argument into its Parameters, which is how
            /// the installer learns the target folder.
            /// </summary>
            public Host(string folder) { Context = new InstallContext(null, new[] { "PFXTargetDir=" + folder }); }
            /// <summary>
            /// Only the events are raised here, so the base Install and Uninstall work, such as
            /// saved state and child installers, does not run.
            /// </summary>
            public void Install(IDictionary state) { OnAfterInstall(state); }
            public void Uninstall(IDictionary state) { OnBeforeUninstall(state); }
        }

        /// <summary>
        /// Each step gets a fresh Host, so only the state dictionary passed to both steps carries
        /// over from install to uninstall.
        /// </summary>
        static Host Installer(string folder)
        {
            return new Host(folder);
        }

        [Fact]
        public void InstallWritesTheAddinAndServiceConfigsAndTheNewestAcrobatsPlugInAndUninstallRemovesThem()
        {
            string folder = Path.Combine(Path.GetTempPath(), "addinframework-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // The expected TpiAuthenticationServer below is the scheme, host and port of the
                // SSOClient address, with its path and query removed.
                new XDocument(new XElement("configuration",
                    new XElement("appSettings", new XElement("add", new XAttribute("key", "PfxOfficeAddInUpdateServerUrl"), new XAttribute("value", "http://127.0.0.1:8080/OfficePlugIn.asmx"))),
                    new XElement("system.serviceModel", new XElement("client",
                        new XElement("endpoint", new XAttribute("name", "FirmService"), new XAttribute("address", "http://127.0.0.1:81/firm")),
                        new XElement("endpoint", new XAttribute("name", "SSOClient"), new XAttribute("address", "https://127.0.0.1:8443/sso/login.svc?x=1"))))))
                    .Save(Path.Combine(folder, "MELRILIX.CommonUIFramework.Shell.exe.config"));
                string serviceConfig = Path.Combine(folder, "Melrilix.Pfx.OfficeAddin.PluginUpdaterService.exe.config");
                // The service config must be deployed beside the test assembly, and its existing
                // update URL is what install replaces.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Melrilix.Pfx.OfficeAddin.PluginUpdaterService.exe.config"), serviceConfig);
                // The Acrobat plug-in beside the shell, and Acrobat 9.0 and 11.0 installed; Mono reads MONO_REGISTRY_PATH when the
                // registry is first used.
                File.WriteAllText(Path.Combine(folder, AcrobatPlugin), "plug-in");
                // With the registry kept inside the folder, the recursive delete in finally
                // removes the keys as well.
                Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(folder, "registry"));
                // Two versions let the test check that the newest is chosen. As numbers 11.0 beats
                // 9.0, but as text "11.0" sorts before "9.0".
                foreach (string version in new[] { "9.0", "11.0" })
                {
                    Directory.CreateDirectory(Path.Combine(folder, "Acrobat " + version, "plug_ins"));
                    using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Wow6432Node\Adobe\Adobe Acrobat\" + version + @"\InstallPath"))
                    {
                        // The key's default value holds the install folder, under which the
                        // plug_ins folder was just created.
                        key.SetValue(string.Empty, Path.Combine(folder, "Acrobat " + version));
                    }
                }

                // The same Hashtable goes to install and uninstall, so whatever install records in
                // it is visible to uninstall.
                var state = new Hashtable();
                Installer(folder).Install(state);

                foreach (string name in AddinConfigs)
                {
                    // ToDictionary throws on a duplicate key, so each setting must be written
                    // once.
                    var settings = XDocument.Load(Path.Combine(folder, name)).Root.Element("appSettings").Elements("add").ToDictionary(e => (string)e.Attribute("key"), e => (string)e.Attribute("value"));
                    Assert.Equal("https://127.0.0.1:8443", settings["TpiAuthenticationServer"]);
                    Assert.Equal("1", settings["InstalationType"]);
                }
                var service = XDocument.Load(serviceConfig).Root;
                // 7zLocation must be the target folder itself.
                Assert.Equal(folder, (string)service.Element("appSettings").Elements("add").Single(e => (string)e.Attribute("key") == "7zLocation").Attribute("value"));
                // Single() also requires exactly one value element, which must now hold the
                // shell's update URL.
                Assert.Equal("http://127.0.0.1:8080/OfficePlugIn.asmx", service.Descendants("value").Single().Value);
                // The plug-in goes into the newest Acrobat.
                Assert.True(File.Exists(Path.Combine(folder, "Acrobat 11.0", "plug_ins", AcrobatPlugin)));
                Assert.False(File.Exists(Path.Combine(folder, "Acrobat 9.0", "plug_ins", AcrobatPlugin)));

                Installer(folder).Uninstall(state);
                // Uninstall deletes the add-in configs and the AcrobatPlugin copy but leaves the
                // service config, which install only edited.
                Assert.DoesNotContain(AddinConfigs, name => File.Exists(Path.Combine(folder, name)));
                Assert.True(File.Exists(serviceConfig));
                Assert.False(File.Exists(Path.Combine(folder, "Acrobat 11.0", "plug_ins", AcrobatPlugin)));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void InstallKeepsTheServicesUpdateUrlWhenTheShellConfigNamesNone()
        {
            string folder = Path.Combine(Path.GetTempPath(), "addinframework-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // This shell config has an empty appSettings section and only the SSOClient
                // endpoint, so it names no update server.
                File.WriteAllText(Path.Combine(folder, "MELRILIX.CommonUIFramework.Shell.exe.config"), "<configuration><appSettings/><system.serviceModel><client>" +
                    "<endpoint name=\"SSOClient\" address=\"https://127.0.0.1:8443/sso\"/></client></system.serviceModel></configuration>");
                string serviceConfig = Path.Combine(folder, "Melrilix.Pfx.OfficeAddin.PluginUpdaterService.exe.config");
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Melrilix.Pfx.OfficeAddin.PluginUpdaterService.exe.config"), serviceConfig);
                // The service's URL is read before install so that it can be compared afterwards.
                string url = XDocument.Load(serviceConfig).Root.Descendants("value").Single().Value;

                Installer(folder).Install(new Hashtable());

                // The add-in configs are still written when no update URL is given.
                Assert.True(File.Exists(Path.Combine(folder, AddinConfigs[0])));
                Assert.Equal(url, XDocument.Load(serviceConfig).Root.Descendants("value").Single().Value);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void InstallStopsWhenTheShellIsNotInTheTargetFolder()
        {
            // The temp directory holds no shell config, so install is expected to throw
            // InstallException.
            Assert.Throws<InstallException>(() => Installer(Path.GetTempPath()).Install(new Hashtable()));
            // No add-in config may be left in the temp directory after the failed install.
            Assert.Empty(Directory.GetFiles(Path.GetTempPath(), "Melrilix.Pfx.OfficeAddin.Core.*.dll.config"));
        }
    }
}
