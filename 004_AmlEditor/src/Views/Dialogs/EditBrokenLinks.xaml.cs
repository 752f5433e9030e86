/*
 * A dialog for repairing broken internal links. Its property grid is bound to the view model's
 * PropertyEditor. Choosing a partner reference in the grid selects the linked CAEX object in the
 * main view. The window closes itself when the view model raises IsClosed, and on close it
 * disposes that editor and drops its view model reference.
 */
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Aml.Editor.ViewModels;
using Aml.Editor.ViewModels.CAEXEditors;
using Aml.Editor.ViewModels.PropertyEditor;
using MahApps.Metro.Controls;
using System.ComponentModel;
using Infragistics.Controls.Editors;
using System;
using Aml.Engine.CAEX;

namespace Aml.Editor.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for EditBrokenLinks.xaml
    /// </summary>
    public partial class EditBrokenLinks : MetroWindow
    {
        public EditBrokenLinks(LinkRepairViewModel viewModel)
        {
            DataContext = _vm = viewModel;
            // PropertyChangedEventManager subscribes weakly and only for IsClosed, so the view
            // model does not keep this window alive.
            PropertyChangedEventManager.AddHandler(viewModel, ViewModelPropertyChanged, "IsClosed");
            InitializeComponent();
            Init(viewModel, Editor.PropertyGrid);
            Editor.PropertyGrid.SelectedItemChanged += PropertyGrid_SelectedItemChanged;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // The editor is disposed after the base close logic, and _vm is cleared so the window
            // no longer references the view model.
            _vm.PropertyEditor.Dispose();
            _vm = null;
        }

        private static void Init(LinkRepairViewModel viewModel, XamPropertyGrid propertyGrid)
        {

            var binding = new Binding("PropertyEditor") { Source = viewModel };
            propertyGrid.SetBinding(XamPropertyGrid.SelectedObjectProperty, binding);
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private LinkRepairViewModel _vm;

        /// <summary>
        /// Acts only when the selected grid item holds a string and belongs to a
        /// CAEXInternalLinkEditor. For each of the four partner properties, the item's value must
        /// equal the editor's current path and the property name must match. For example, selecting
        /// PartnerElementA whose value equals ed.PartnerElementA selects the link's
        /// ASystemUnitClass through MainViewModel.
        /// </summary>
        private void PropertyGrid_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            var selected = e.NewSelectedItem as PropertyGridPropertyItem;
            if (selected == null)
                return;

            var value = selected.Value;
            var ed = PropertyEditor.SourceObject(selected) as CAEXInternalLinkEditor;
            if (ed == null || value as string == null)
                return;

            var path = value as string;
            if (path == ed.PartnerElementA && selected.PropertyName == "PartnerElementA")
            {
                MainViewModel.Instance.Select(((InternalLinkType)ed.CAEXObject).ASystemUnitClass);
            }
            if (path == ed.PartnerElementB && selected.PropertyName == "PartnerElementB")
            {
                MainViewModel.Instance.Select(((InternalLinkType)ed.CAEXObject).BSystemUnitClass);
            }
            if(path == ed.PartnerInterfaceA && selected.PropertyName == "PartnerInterfaceA")
            {
                MainViewModel.Instance.Select(((InternalLinkType)ed.CAEXObject).AInterface);
            }
            if (path == ed.PartnerInterfaceB && selected.PropertyName == "PartnerInterfaceB")
            {
                MainViewModel.Instance.Select(((InternalLinkType)ed.CAEXObject).BInterface);
            }
        }

        private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "IsClosed")
            {
                Close();
            }
        }
    }
}
