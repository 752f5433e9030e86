/*
 * Shell view model that holds the navigation MenuItems and two Prism commands. Both commands pass
 * their parameter to IApplicationCommands: CloseCommand goes to CloseView and OpenViewCommand goes
 * to the TreeViewItem overload of OpenView.
 */
using MELRILIX.CommonUIFramework.Controls;
using Infrastructure;
using Microsoft.Practices.Prism.Commands;
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace Melrilix.Pfx.NGDeploy.Client.ClientAgent.ViewModels
{
    public class ShellViewModel : ViewModel
    {
        private DelegateCommand<object> _closeCommand;
        private DelegateCommand<object> _openViewCommand;

        /// <summary>
        /// Created once and exposed without a setter, so bindings to MenuItems and the items added
        /// by TreeViewRegistry always refer to the same collection.
        /// </summary>
        ObservableCollection<MenuItemViewModel> _menuItems = new ObservableCollection<MenuItemViewModel>();
        public ObservableCollection<MenuItemViewModel> MenuItems
        {
            get { return _menuItems; }
        }

        private IApplicationCommands _commands;
        public DelegateCommand<object> CloseCommand
        {
            get { return _closeCommand; }
            set
            {
                _closeCommand = value;
                OnPropertyChanged("CloseCommand");
            }
        }
        public DelegateCommand<object> OpenViewCommand
        {
            get { return _openViewCommand; }
            set
            {
                _openViewCommand = value;
                OnPropertyChanged("OpenViewCommand");
            }
        }
        public ShellViewModel(IApplicationCommands commands)
        {
            _commands = commands;
            // Prism's generic DelegateCommand is used here, not the local wrapper in the Commands
            // namespace, so the command parameter reaches the handler.
            CloseCommand = new DelegateCommand<object>(CloseDoc);
            OpenViewCommand = new DelegateCommand<object>(OpenView);
        }

        public void CloseDoc(object o)
        {
            // CloseView only acts on TreeViewItem objects, so other parameters end up doing
            // nothing.
            _commands.CloseView(o);
        }

        public void OpenView(object o)
        {
            // Any parameter that is not a PFXTreeViewItem, including null, is ignored. A
            // PFXTreeViewItem is passed on so the view type in its Tag is resolved.
            PFXTreeViewItem item = o as PFXTreeViewItem;
            if (item != null)
            {
                _commands.OpenView(item);
            }
        }
    }
}
