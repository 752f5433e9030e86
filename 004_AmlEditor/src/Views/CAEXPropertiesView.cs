/*
 * Base dock pane for the property-editor views. Init takes a PropertyEditorViewModel, sets it as
 * data context and title, registers the pane as the model's view, and subscribes to the main view
 * model's DocumentChanged event. Document changes are deferred to the dispatcher. By default they
 * clear the property editor and reinitialise the model. Subclasses can override OnDocumentChanged
 * and Select. The pane's options menu gets a checkable "nonreactive" item bound to the model's
 * IsNonReactive.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Aml.Editor.ViewModels;
using Aml.Engine.CAEX;
using Infragistics.Themes;
using Infragistics.Windows.DockManager;
using Infragistics.Windows.DockManager.Events;

namespace Aml.Editor.Views
{
    public class CAEXPropertiesView : ContentPane
    {
        public CAEXPropertiesView()
        {
            RequestBringIntoView += CAEXPropertiesView_RequestBringIntoView;
            OptionsMenuOpening += CAEXPropertiesView_ContextMenuOpening;
        }

        /// <summary>
        /// Set by Init; it is null until Init has run.
        /// </summary>
        protected PropertyEditorViewModel ViewModel { get; set; }

        /// <summary>
        /// The view model is only reset when a property editor is present, so an empty pane is left
        /// alone.
        /// </summary>
        protected virtual void OnDocumentChanged()
        {
            if (ViewModel.PropertyEditor != null)
            {
                ViewModel.PropertyEditor = null;
                ViewModel.ReInit();
            }
        }

        internal void Init(PropertyEditorViewModel viewModel)
        {
            this.ViewModel = viewModel;
            DataContext = viewModel;
            TabHeader = viewModel.Name;
            NavigatorTitle = viewModel.Name;
            // Removing the handler before adding it means repeated Init calls on the same pane
            // leave a single subscription.
            MainViewModel.Instance.DocumentChanged -= CAEXDocumentChanged;
            MainViewModel.Instance.DocumentChanged += CAEXDocumentChanged;
            viewModel.View = this;
            UpdateLayout();
        }

        internal virtual void Select(CAEXObject caexObject)
        {
            // virtual do nothing
        }

        private void CAEXDocumentChanged(object sender, CAEXDocument e)
        {
            // The reset runs later on the UI thread at Input priority, not inside the event raise.
            Dispatcher?.BeginInvoke(
                System.Windows.Threading.DispatcherPriority.Input,
                new System.Action(OnDocumentChanged));
        }

        private void CAEXPropertiesView_ContextMenuOpening(object sender, PaneOptionsMenuOpeningEventArgs e)
        {

            // The menu item is only added when the menu comes from a ContentPane.
            if (!(e.Source is ContentPane))
            {
                return;
            }

            // The binding reads its source from the current ViewModel, so the check mark follows
            // IsNonReactive.
            var binding = new Binding(nameof(PropertyEditorViewModel.IsNonReactive))
            {
                Source = ViewModel
            };
            var nonreactive = new MenuItem { Header = "nonreactive", IsCheckable = true };
            nonreactive.SetBinding(MenuItem.IsCheckedProperty, binding);

            // The dock manager's menu item style is applied only when no application theme is set.
            if (ThemeManager.ApplicationTheme == null)
            {
                nonreactive.SetResourceReference(StyleProperty, XamDockManager.MenuItemStyleKey);
            }
            e.Items.Add(nonreactive);

        }

        private void CAEXPropertiesView_RequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
        }
    }
}
