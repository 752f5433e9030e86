using System;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using System.Threading;
using Melrilix.Pfx.NGDeploy.Shared.Helper;

namespace Melrilix.Pfx.NGDeploy.Client.Service.Update.Tests
{
    // The IU update service as installed: its build output copied to a temporary folder and started
    // with mono-service; the tests call its WCF service at the address and binding of its App.config, as
    // the client agent does.
    public sealed class RunningUpdateService : IDisposable
    {
        public const string Address = "http://127.0.0.1:8765/IUUpdateService/UpdateWcfService";
        public readonly string Root = Path.Combine(Path.GetTempPath(), "iuupdate-" + Guid.NewGuid().ToString("N"));
        readonly Process service;
        readonly ChannelFactory<IUpdateWcfService> factory;
        public readonly IUpdateWcfService Client;

        public RunningUpdateService()
        {
            var build = AppDomain.CurrentDomain.BaseDirectory.Replace(Path.Combine("tests", "Melrilix.Pfx.NGDeploy.Client.Service.Update.Tests"), "018_MelrilixPfxNGDeployClientService");
            var folder = Path.Combine(Root, "service");
            Directory.CreateDirectory(folder);
            foreach (var file in Directory.GetFiles(build))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            var start = new ProcessStartInfo("mono-service", "--debug -l:" + Path.Combine(Root, "service.lock") + " -d:" + folder + " Melrilix.Pfx.NGDeploy.Client.Service.Update.exe") { UseShellExecute = false };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            service = Process.Start(start);
            factory = new ChannelFactory<IUpdateWcfService>(new BasicHttpBinding { MaxReceivedMessageSize = 67108864 }, new EndpointAddress(Address));
            Client = factory.CreateChannel();
            for (int i = 0; ; i++)
            {
                try { Client.ReadInstallSource(); break; }
                catch (Exception) when (i < 100 && !service.HasExited) { Thread.Sleep(200); }
            }
        }

        // What the client agent sends: its environment with its own process name.
        public static EnvironmentContext Agent(string processName = "Melrilix.Pfx.NGDeploy.Client.ClientAgent") => new EnvironmentContext { ProcessName = processName };

        public void Dispose()
        {
            try { factory.Close(); } catch (Exception) { factory.Abort(); }
            if (!service.HasExited)
                service.Kill();
            service.WaitForExit();
            Directory.Delete(Root, true);
        }
    }
}
