/*
 * Settings window whose OK button only closes it; no other logic runs here.
 */
using System.Windows;

namespace Aml.Editor.Views.Dialogs
{
    /// <summary>
    ///     Interaktionslogik für LayoutSettings.xaml
    /// </summary>
    public partial class LayoutSettings
    {
        public LayoutSettings()
        {
            InitializeComponent();
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
