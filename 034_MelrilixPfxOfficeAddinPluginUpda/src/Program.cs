using System;
using System.ServiceProcess;
using System.Threading;

namespace Melrilix.Pfx.OfficeAddin.PluginUpdaterService
{
    /// <summary>
    /// Start of the plug-in updater service: one instance, which publishes the IPC service.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            EventWaitHandle instanceHandle;
            if (InstanceManager.IsApplicationInstanceAlreadyRunning(out instanceHandle))
            {
                return;
            }

            ServiceBase.Run(new PluginUpdaterService());
            GC.KeepAlive(instanceHandle);
        }
    }

    /// <summary>
    /// The Windows service "PluginUpdaterService" that the add-ins call over IPC.
    /// </summary>
    internal class PluginUpdaterService : ServiceBase
    {
        public PluginUpdaterService()
        {
            ServiceName = "PluginUpdaterService";
        }

        protected override void OnStart(string[] args)
        {
            InstanceManager.StartIpcServer();
        }
    }
}
