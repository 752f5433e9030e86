/*
 * Turns a navigation tree item and a view type into a MenuItemViewModel and appends it to the
 * shell view model's MenuItems.
 */
using Melrilix.Pfx.NGDeploy.Client.ClientAgent.ViewModels;
using MELRILIX.CommonUIFramework.Controls;
using Infrastructure;
using Microsoft.Practices.Unity;
using System;
using System.Windows.Controls;

namespace Melrilix.Pfx.NGDeploy.Client.ClientAgent.Services
{
    public class TreeViewRegistry : ITreeViewItemRegistry
    {
        private IUnityContainer _container;

        private ShellViewModel _viewModel;

        public TreeViewRegistry(IUnityContainer container, ShellViewModel viewModel)
        {
            _container = container;
            _viewModel = viewModel;
        }

        public void RegisterTreeViewItem(TreeViewItem menuItemName, Type viewType)
        {
            // Resolving through the container supplies the IApplicationCommands that the item's
            // OpenCommand needs.
            MenuItemViewModel menuItemViewModel = _container.Resolve<MenuItemViewModel>();
            // A TreeViewItem that is not a PFXTreeViewItem leaves LeftNavItem null.
            menuItemViewModel.LeftNavItem = menuItemName as PFXTreeViewItem;
            menuItemViewModel.ViewType = viewType;
            _viewModel.MenuItems.Add(menuItemViewModel);
        }
    }
}
