/*
 * Declares shared WPF routed commands for install-management actions, plus a separate download
 * command. They hold no logic: a view raises one, and the nearest element up the tree with a
 * matching CommandBinding runs it.
 */
using Microsoft.Practices.Unity;
using System.Windows.Input;


namespace Infrastructure
{
    public static class InstallCommands
    {
        /// <summary>
        /// Bindings match on this instance, not on the "Install" name string.
        /// </summary>
        public static RoutedCommand InstallCommand = new RoutedCommand("Install", typeof(InstallCommands));
        public static RoutedCommand UnIstallCommand = new RoutedCommand("UnInstall", typeof(InstallCommands));
        public static RoutedCommand DownloadCommand = new RoutedCommand("Download", typeof(InstallCommands));
        public static RoutedCommand RepairCommand = new RoutedCommand("Repair", typeof(InstallCommands));
        public static RoutedCommand RefreshCommand = new RoutedCommand("Refresh", typeof(InstallCommands));
        public static RoutedCommand StartCommand = new RoutedCommand("Start", typeof(InstallCommands));
        public static RoutedCommand StopCommand = new RoutedCommand("Stop", typeof(InstallCommands));
        public static RoutedCommand RestartCommand = new RoutedCommand("Restart", typeof(InstallCommands));

    }

 

    public static class DLMDownloadCommands
    {
        /// <summary>
        /// This is a different instance from InstallCommands.DownloadCommand despite sharing its
        /// name, so a binding for one never handles the other.
        /// </summary>
        public static RoutedCommand DownloadCommand = new RoutedCommand("Download", typeof(DLMDownloadCommands));

    }
}
