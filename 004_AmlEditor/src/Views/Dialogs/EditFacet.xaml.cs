/*
 * A dialog view that closes itself when its view model raises a change of Result; any
 * INotifyPropertyChanged view model can serve.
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
    /// Interaction logic for EditFacet.xaml
    /// </summary>
    public partial class EditFacet : MetroWindow
    {
        private void DialogPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Result")
            {
                this.Close();
            }
        }

        public EditFacet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the XAML is loaded before DataContext is set
        /// and the weak Result subscription is made.
        /// </summary>
        public EditFacet(INotifyPropertyChanged viewModel) : this()
        {
            this.DataContext = viewModel;
            PropertyChangedEventManager.AddHandler(viewModel, DialogPropertyChanged, "Result");
        }
    }
}
