/*
 * Dialog for exchanging libraries that creates its own LibraryExchangeViewModel and closes as soon
 * as that view model reports a Result change.
 */
using System.ComponentModel;
using System.Windows;
using Aml.Editor.ViewModels.Dialogs;

namespace Aml.Editor.Views.Dialogs
{
    /// <summary>
    ///     Interaktionslogik für ExchangeLibrariesDialog.xaml
    /// </summary>
    public partial class ExchangeLibrariesDialog
    {
        /// <summary>
        /// Kept in a field because this dialog is the only creator of the view model.
        /// </summary>
        private readonly LibraryExchangeViewModel viewModel;

        public ExchangeLibrariesDialog()
        {
            InitializeComponent();
            // The same new instance is both the binding source and the source watched for Result.
            DataContext = viewModel = new LibraryExchangeViewModel();
            PropertyChangedEventManager.AddHandler(viewModel, ViewModelPropertyChanged, "Result");
        }

        private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Result") Close();
        }
    }
}
