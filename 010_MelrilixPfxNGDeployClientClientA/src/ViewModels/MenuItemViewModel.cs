/*
 * View model for one navigation entry: it holds the tree item and the view type to open, and
 * raises a change notification when either one is set. Its OpenCommand passes both to
 * IApplicationCommands.OpenView.
 */
using Melrilix.Pfx.NGDeploy.Client.ClientAgent.Commands;
using MELRILIX.CommonUIFramework.Controls;
using Infrastructure;
using System;
using System.Windows;

namespace Melrilix.Pfx.NGDeploy.Client.ClientAgent.ViewModels
{
    public class MenuItemViewModel : ViewModel 
    {
        private DelegateCommand _openCommand;
        public DelegateCommand OpenCommand
        {
            get { return _openCommand; }
            set
            {
                _openCommand = value;
                OnPropertyChanged("OpenCommand");
            }
        }

        PFXTreeViewItem _leftNavItem;
        public PFXTreeViewItem LeftNavItem
        {
            get { return _leftNavItem; }
            set
            {
                _leftNavItem = value;
                OnPropertyChanged("LeftNavItem");
            }
        }

        private Type _viewType;
        public Type ViewType
        {
            get { return _viewType; }
            set
            {
                _viewType = value;
                OnPropertyChanged("ViewType");
            }
        }

        public MenuItemViewModel(IApplicationCommands commands)
        {
            // LeftNavItem and ViewType are read when the command runs, not when it is built. This
            // lets TreeViewRegistry set them after construction. The item's Header text becomes
            // the view title, so a null LeftNavItem or Header throws at that point.
            OpenCommand = new DelegateCommand(() =>
            {
                commands.OpenView(LeftNavItem.Header.ToString(), ViewType);
            });

        }
    }
}
