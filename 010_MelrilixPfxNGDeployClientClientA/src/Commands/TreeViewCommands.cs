/*
 * Exposes one static routed command for opening a view from the tree; the private constructor
 * prevents instances.
 */
using System.Windows.Input;

namespace Melrilix.Pfx.NGDeploy.Client.ClientAgent.Commands {
    public sealed class TreeViewCommands {
        private static RoutedCommand _openViewCommand = new RoutedCommand("OpenViewCommand", typeof(TreeViewCommands));

        private TreeViewCommands() { }

        public static RoutedCommand OpenViewCommand {
            get { return _openViewCommand; }
        }
    }
}
