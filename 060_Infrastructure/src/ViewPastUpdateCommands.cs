/*
 * Clear and refresh routed commands for the past updates view; the refresh command's name is
 * ViewPastUpdates.
 */
namespace Infrastructure
{
    using System.Windows.Input;

    public static class ViewPastUpdateCommands
    {
        public static RoutedCommand ClearCommand = new RoutedCommand("Clear", typeof(ViewPastUpdateCommands));
        public static RoutedCommand ViewPastRefreshCommand = new RoutedCommand("ViewPastUpdates", typeof(ViewPastUpdateCommands));
    }
}
