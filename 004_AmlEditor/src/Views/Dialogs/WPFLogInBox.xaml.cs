/*
 * A login window bound to a LoginBoxViewModel. It closes when the view model reports IsClosed and
 * copies the password both ways between the PasswordBox and the view model. The copying is needed
 * because WPF's PasswordBox.Password is not a dependency property and cannot be bound.
 */
using Aml.Editor.ViewModels.Dialogs;
using System.ComponentModel;
using System.Windows;

namespace Aml.Editor.Views.Dialogs
{
    /// <summary>
    /// Login dialog.
    /// </summary>
    public partial class WPFLogInBox : Window
    {
        #region Constructors

        public WPFLogInBox()
        {
            InitializeComponent();
        }

        public WPFLogInBox(LoginBoxViewModel viewModel) : this()
        {
            DataContext = viewModel;

            // Weak event handlers are used, so the view model does not keep the closed window
            // alive.
            PropertyChangedEventManager.AddHandler(viewModel, DialogPropertyChanged, "IsClosed");
            PropertyChangedEventManager.AddHandler(viewModel, PasswordPropertyChanged, "Password");
        }

        #endregion Constructors

        #region Methods

        private void DialogPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsClosed")
            {
                Close();
            }
        }

        /// <summary>
        /// Each keystroke in the password box is pushed to the view model.
        /// </summary>
        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            ((LoginBoxViewModel)DataContext).Password = PWD.Password;
        }

        private void PasswordPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A password changed in the view model is written back into the box.
            PWD.Password = ((LoginBoxViewModel)DataContext).Password;
        }

        #endregion Methods
    }
}
