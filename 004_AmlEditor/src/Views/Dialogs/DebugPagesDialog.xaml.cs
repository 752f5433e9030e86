/*
 * Shows a DebugPagesViewModel in a window sized to its content and reports OK or Cancel through
 * DialogResult.
 */
using Aml.Editor.ViewModels.Dialogs;
using MahApps.Metro.Controls;
using System;
using System.Windows;

namespace Aml.Editor.Views.Dialogs
{
    public partial class DebugPagesDialog : MetroWindow
    {
        public DebugPagesDialog(DebugPagesViewModel vm)
        {
            InitializeComponent();
            this.SizeToContent = SizeToContent.WidthAndHeight;
            DataContext = vm;
        }

        protected override void OnClosed(EventArgs e)
        {
            // Closing any other way, such as with the title bar button, leaves DialogResult null,
            // and this turns it into false so callers see a cancel.
            DialogResult ??= false;
            base.OnClosed(e);
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }
    }
}
