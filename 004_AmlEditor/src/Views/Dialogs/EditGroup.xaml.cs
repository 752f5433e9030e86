/*
 * Hosts a GroupEditorViewModel and hands it the window's GroupList control as the view of its
 * group tree. It closes either through OK or when the view model raises IsClosed, and it resets
 * the view model after closing.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Aml.Editor.ViewModels.CAEXEditors;
using MahApps.Metro.Controls;

namespace Aml.Editor.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for EditGroup.xaml
    /// </summary>
    public partial class EditGroup : MetroWindow
    {
        public EditGroup(GroupEditorViewModel viewModel)
        {
            DataContext = _vm = viewModel;
            PropertyChangedEventManager.AddHandler(viewModel, ViewModelPropertyChanged, "IsClosed");
            InitializeComponent();
            // GroupList is only available after InitializeComponent, so this assignment must come
            // after it.
            _vm.GroupTree.View = GroupList;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Resets the view model once the window has closed, then releases this window's
            // reference to it.
            _vm.Reset();
            _vm = null;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private GroupEditorViewModel _vm;

        private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "IsClosed")
            {
                Close();
            }
        }
    }
}
