/*
 * The editor's main window hands its dock manager to AMLUtils at construction, which records the
 * start layout as the default. It closes itself when its MainViewModel data context reports
 * IsClosed as true.
 */
using System.ComponentModel;
using Aml.Editor.ViewModels;
using MahApps.Metro.Controls;

namespace Aml.Editor
{
    /// <summary>
    /// The editor's main window; it closes when the main view model is closed.
    /// </summary>
    public partial class MainWindow : MetroWindow
    {
        public MainWindow()
        {
            InitializeComponent();
            Util.AMLUtils.DockManager = DockManager;
            DataContextChanged += (s, e) =>
            {
                if (e.NewValue is MainViewModel viewModel)
                {
                    viewModel.PropertyChanged += ViewModelPropertyChanged;
                }
            };
        }

        private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The cast holds because only MainViewModel instances are subscribed to this handler.
            if (e.PropertyName == nameof(MainViewModel.IsClosed) && ((MainViewModel)sender).IsClosed)
            {
                Close();
            }
        }
    }
}
