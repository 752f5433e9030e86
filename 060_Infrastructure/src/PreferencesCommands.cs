/*
 * Declares WPF routed commands as static fields: five for the preferences view and, in
 * SyncCommands, one for checking for updates. Views bind controls to these fields and attach
 * handlers through CommandBindings. Each constructor call gives the command a name and, through
 * typeof, the owner type WPF uses to tell it apart.
 */
namespace Infrastructure
{
    using System.Windows.Input;

    public static class PreferencesCommands
    {
        public static RoutedCommand SaveCommand = new RoutedCommand("SaveCommand", typeof(PreferencesCommands));
        public static RoutedCommand RepositoryCommand = new RoutedCommand("RepositoryCommand", typeof(PreferencesCommands));
        public static RoutedCommand RestoreSMTPCommand = new RoutedCommand("RestoreSMTPCommand", typeof(PreferencesCommands));
        public static RoutedCommand RestoreDefaultCommand = new RoutedCommand("RestoreDefaultCommand", typeof(PreferencesCommands));
        public static RoutedCommand CheckforADIUpdate = new RoutedCommand("CheckforADIUpdate", typeof(PreferencesCommands));
    }

    public static class SyncCommands
    {
        public static RoutedCommand CheckUpdateCommand = new RoutedCommand("CheckUpdateCommand", typeof(SyncCommands));
    }
}
