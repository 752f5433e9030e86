/*
 * Holds a single routed Refresh command for the update monitor view.
 */
namespace Infrastructure
{
    using System.Windows.Input;
    using Melrilix.Pfx.NGDeploy.Client.Enitities;

    public static class UpdateMonitorInfoCommands
    {
        public static RoutedCommand RefreshCommand = new RoutedCommand("Refresh", typeof(UpdateMonitorInfoCommands));
    }
}
