using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Melrilix.Pfx.OfficeAddin.PluginUpdaterService.Common;
using Microsoft.Win32;

namespace Melrilix.Pfx.OfficeAddin.PluginUpdaterService.Tests
{
    // The plug-in updater service as installed: its build output copied to a temporary folder (which is
    // its plug-ins folder), its config pointed at the stand-in download service as the add-in
    // framework's install does, started with mono-service; a private Mono registry holds the Acrobat
    // installs. The tests call it over its IPC channel, as the add-ins do.
    public sealed class RunningService : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "pluginupdater-" + Guid.NewGuid().ToString("N"));
        public string Folder => Path.Combine(Root, "service");
        public string OfficeConfig => Path.Combine(Folder, "Melrilix.Pfx.OfficeAddin.config");
        public string Acrobat9Plugins => Path.Combine(Root, "Acrobat 9", "plug_ins");
        public string Acrobat11Plugins => Path.Combine(Root, "Acrobat 11", "plug_ins");
        public const string ExeName = "Melrilix.Pfx.OfficeAddin.PluginUpdaterService.exe";
        public readonly StandInDownloadService Downloads = new StandInDownloadService();
        public readonly IIPCServiceInterface Client;
        readonly Process service;

        public RunningService()
        {
            var build = AppDomain.CurrentDomain.BaseDirectory.Replace(Path.Combine("tests", "Melrilix.Pfx.OfficeAddin.PluginUpdaterService.Tests"), "034_MelrilixPfxOfficeAddinPluginUpda");
            Directory.CreateDirectory(Folder);
            foreach (var file in Directory.GetFiles(build))
                File.Copy(file, Path.Combine(Folder, Path.GetFileName(file)));
            var configPath = Path.Combine(Folder, ExeName + ".config");
            var config = XDocument.Load(configPath);
            config.Root.Element("applicationSettings").Elements().First().Element("setting").Element("value").Value = Downloads.Url;
            config.Save(configPath);
            WriteOfficeConfig();

            // The 9.0 and 11.0 Acrobat installs; Mono reads MONO_REGISTRY_PATH when the registry is first used.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Root, "registry"));
            foreach (var install in new[] { Tuple.Create("9.0", Acrobat9Plugins), Tuple.Create("11.0", Acrobat11Plugins) })
            {
                Directory.CreateDirectory(install.Item2);
                using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Wow6432Node\Adobe\Adobe Acrobat\" + install.Item1 + @"\InstallPath"))
                {
                    key.SetValue(string.Empty, Path.GetDirectoryName(install.Item2));
                    key.Flush();
                }
            }

            service = Start("service.lock");
            Client = (IIPCServiceInterface)Activator.GetObject(typeof(IIPCServiceInterface), "ipc://" + IPCServiceConstants.ServerInstanceName + "/IPCService");
            for (int i = 0; ; i++)
            {
                try { Client.GetOfficeAddinConfig(); break; }
                catch (Exception) when (i < 100 && !service.HasExited) { Thread.Sleep(200); }
            }
        }

        // Starts the service's program; mono-service's own lock file is kept apart for each start.
        public Process Start(string lockFile)
        {
            var start = new ProcessStartInfo("mono-service", "--debug -l:" + Path.Combine(Root, lockFile) + " -d:" + Folder + " " + ExeName) { UseShellExecute = false };
            return Process.Start(start);
        }

        public void WriteOfficeConfig(params XElement[] applications)
        {
            new XDocument(new XElement("configuration", new XElement("addinconfig", applications))).Save(OfficeConfig);
        }

        public void Dispose()
        {
            if (!service.HasExited)
                service.Kill();
            service.WaitForExit();
            Downloads.Dispose();
            Directory.Delete(Root, true);
        }
    }
}
