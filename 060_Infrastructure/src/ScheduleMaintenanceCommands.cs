/*
 * Routed commands for the maintenance schedule view: new, edit, delete, unschedule and refresh.
 * The string passed to each constructor becomes the command's Name and
 * typeof(ScheduleMaintenanceCommands) its owner type, so the Refresh command here stays distinct
 * from the identically named one in UpdateMonitorInfoCommands.
 */
namespace Infrastructure
{
    using System.Windows.Input;

    public static class ScheduleMaintenanceCommands
    {
        public static RoutedCommand NewCommand = new RoutedCommand("New", typeof(ScheduleMaintenanceCommands));
        public static RoutedCommand EditCommand = new RoutedCommand("Edit", typeof(ScheduleMaintenanceCommands));
        public static RoutedCommand DeleteCommand = new RoutedCommand("Delete", typeof(ScheduleMaintenanceCommands));
        public static RoutedCommand UnscheduleCommand = new RoutedCommand("Unschedule", typeof(ScheduleMaintenanceCommands));
        public static RoutedCommand RefreshCommand = new RoutedCommand("Refresh", typeof(ScheduleMaintenanceCommands));
    }
}
