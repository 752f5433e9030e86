/*
 * Clear and Refresh routed commands for the past downloads view; unlike its sibling command
 * classes, this class is not static.
 */
namespace Infrastructure
{
    using System.Windows.Input;

    public class ViewPastDownloadsCommands
    {
        public static RoutedCommand ClearCommand = new RoutedCommand("Clear", typeof(ViewPastDownloadsCommands));
        public static RoutedCommand RefreshCommand = new RoutedCommand("Refresh", typeof(ViewPastDownloadsCommands));
    }
}
