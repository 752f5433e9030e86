/*
 * A message box window that closes itself as soon as its view model reports any change to Result.
 * Choosing a result therefore ends the dialog without further code in the window.
 */
using Aml.Editor.ViewModels.CAEXEditors;
using MahApps.Metro.Controls;
using System.ComponentModel;

namespace Aml.Editor.Views.Dialogs
{
    /// <summary>
    /// Message box dialog.
    /// </summary>
    public partial class WPFMessageBox : MetroWindow
    {
        #region Constructors

        public WPFMessageBox()
        {
            InitializeComponent();
        }

        public WPFMessageBox(MessageBoxViewModel viewModel) : this()
        {
            DataContext = viewModel;

            // The weak handler listens only for Result, so the view model does not keep the window
            // alive.
            PropertyChangedEventManager.AddHandler(viewModel, DialogPropertyChanged, "Result");
        }

        #endregion Constructors

        #region Methods

        private void DialogPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Result")
            {
                Close();
            }
        }

        #endregion Methods
    }
}
