/*
 * Edits a list attribute through a ListAttributeEditorViewModel and closes the window when the
 * view model raises a change of Result.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls.Primitives;
using Aml.Editor.ViewModels;
using Aml.Editor.ViewModels.CAEXEditors;
using Aml.Toolkit.Utils.Extensions;
using MahApps.Metro.Controls;

namespace Aml.Editor.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for EditListAttribute.xaml
    /// </summary>
    public partial class EditListAttribute : MetroWindow
    {
        private void DialogPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Result")
            {
                this.Close();
            }
        }

        public EditListAttribute()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs the parameterless constructor first so components are loaded. The Result handler is
        /// attached through PropertyChangedEventManager, a weak subscription that does not keep the
        /// window alive.
        /// </summary>
        public EditListAttribute(ListAttributeEditorViewModel viewModel) : this()
        {
            this.DataContext = viewModel;
            PropertyChangedEventManager.AddHandler(viewModel, DialogPropertyChanged, "Result");
        }
    }
}
