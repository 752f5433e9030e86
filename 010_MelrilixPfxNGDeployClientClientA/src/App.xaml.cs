using System.Windows;
using Melrilix.Pfx.NgDeploy.Client.CommonServices;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.Helper;

namespace Melrilix.Pfx.NGDeploy.Client.ClientAgent
{
    /// <summary>
    /// The agent's start: the command line sets the tray modes the shell reads, then the bootstrapper
    /// builds the container and shows the shell. The agent stays in the tray when its windows close.
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            ApplyCommandLine(e.Args);
            new Bootstrapper().Run();
        }

        /// <summary>
        /// The modes the agent is started with: "autoupdate" and "autoupdatenotify" by the update service
        /// (018), "autorun" by the Run key, "shellautoupdate [profile]" by the shell update, "upgrade" by
        /// the agent itself.
        /// </summary>
        internal static void ApplyCommandLine(string[] args)
        {
            SystemTrayHelper tray = SystemTrayHelper.SystemTrayHelperInstance;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i].ToLowerInvariant())
                {
                    case "autoupdate":
                        tray.AutoUpdateMode = true;
                        break;
                    case "autoupdatenotify":
                        tray.AutoUpdateNotifyMode = true;
                        break;
                    case "autorun":
                        tray.AutoRunMode = true;
                        break;
                    case "upgrade":
                        tray.UpgradeMode = true;
                        break;
                    case "shellautoupdate":
                        tray.ShellAutoUpdateMode = true;
                        if (i + 1 < args.Length) IUManagerUpdateHelper.LanchProfile = args[++i];
                        break;
                }
            }
        }
    }
}
