using System.Windows;
using Aml.Editor.ViewModels;

namespace Aml.Editor
{
    /// <summary>
    /// The editor's start: the main window with the main view model; it is started (plug-ins, the
    /// search for the standard's libraries), and a file named on the command line is opened.
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            var viewModel = new MainViewModel();
            var window = new MainWindow { DataContext = viewModel };
            viewModel.View = window;
            MainWindow = window;
            window.Show();
            viewModel.Start();

            if (e.Args.Length > 0)
            {
                viewModel.EditorApi.OpenAMLDocument(e.Args[0]);
            }
        }
    }
}
