/*
 * Dialog code-behind that binds an EditPartImportViewModel and closes the window once the view
 * model raises a change of its Result property.
 */
using System.ComponentModel;
using System.Windows;
using Aml.Editor.ViewModels.CAEXEditors;

namespace Aml.Editor.Views.Dialogs
{
    /// <summary>
    ///     Interaktionslogik für EditPartImport.xaml
    /// </summary>
    public partial class EditPartImport
    {
        public EditPartImport(EditPartImportViewModel import)
        {
            // The data context is set before the XAML is loaded, so bindings created by
            // InitializeComponent already find the view model.
            DataContext = import;
            InitializeComponent();
            PropertyChangedEventManager.AddHandler(import, DialogPropertyChanged, "Result");
        }

        private void DialogPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Result") Close();
        }
    }
}
