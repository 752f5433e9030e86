/*
 * Opens and closes views through the container and the Prism region named "MainRegion". The
 * Type-based overload resolves the view and then uses the UIElement overload, which adds it to the
 * region and activates it.
 */
using Infrastructure;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Melrilix.Pfx.NGDeploy.Client.ClientAgent.Services
{
    public class ApplicationCommands : IApplicationCommands
    {
        private IRegionManager _regions;
        private IUnityContainer _container;

        public ApplicationCommands(IRegionManager rm, IUnityContainer container)
        {
            _regions = rm;
            _container = container;
        }

        public void CloseView(object view)
        {
            // Only TreeViewItem instances are torn down; any other object passed here is ignored.
            if (view is TreeViewItem) _container.Teardown(view);
        }

        public void OpenView(string title, Type viewType)
        {
            UIElement viewToOpen = _container.Resolve(viewType) as UIElement;
            OpenView(title, viewToOpen);
        }

        public void OpenView(string title, UIElement viewToOpen)
        {
            _regions.AddToRegion("MainRegion", viewToOpen);
            // Activation comes after the add because a region can only activate a view it already
            // holds; this makes the new view the visible one.
            _regions.Regions["MainRegion"].Activate(viewToOpen);
        }

        public void OpenView(TreeViewItem treeviewItem)
        {
            // A null Tag does nothing; a Tag that is not a Type makes the cast throw
            // InvalidCastException.
            if (treeviewItem.Tag != null)
                _container.Resolve((Type)treeviewItem.Tag);
        }
    }
}
