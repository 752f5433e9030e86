/*
 * Routed commands for the update view: start, check and cancel updates, download sync, DSP update
 * and upgrade. Some command names differ from their field names, so UpdateCommand is named
 * StartUpdate and UpgradeCommand is named StartUpgrade; code that looks a command up by Name must
 * use that string.
 */
namespace Infrastructure
{
    using System.Windows.Input;

    public static class UpdateCommands
    {
        public static RoutedCommand UpdateCommand = new RoutedCommand("StartUpdate", typeof(UpdateCommands));
        public static RoutedCommand CheckUpdatesCommand = new RoutedCommand("CheckUpdates", typeof(UpdateCommands));
        public static RoutedCommand CancelUpdatesCommand = new RoutedCommand("CancelUpdates", typeof(UpdateCommands));
        public static RoutedCommand DownloadSyncCommand = new RoutedCommand("DownloadSyncCommand", typeof(UpdateCommands));
        public static RoutedCommand UpdateDSPCommand = new RoutedCommand("UpdateDSPCommand", typeof(UpdateCommands));
        public static RoutedCommand UpgradeCommand = new RoutedCommand("StartUpgrade", typeof(UpdateCommands));
    }
}
