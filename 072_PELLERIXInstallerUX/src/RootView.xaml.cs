/*
 * Shows the root view model in the installer window and closes the engine's splash screen once the
 * window has loaded. It also ties the WPF dispatcher loop's lifetime to the window.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace PELLERIX.InstallerUX
{
    public partial class RootView : Window
    {
        public RootView(RootViewModel viewModel) 
        {
            DataContext = viewModel;

            Loaded += (sender, e) => WixUX.Model.Engine.CloseSplashScreen();
            // Closing the window ends Dispatcher.Run, which lets the caller go on to quit the
            // engine.
            Closed += (sender, e) => Dispatcher.InvokeShutdown();

            InitializeComponent();

            // Placed after InitializeComponent so that the resources defined in XAML are already
            // loaded.
            WixUX.Model.Resources = Resources;
        }

        private void closeView(object sender, EventArgs e)
        { 
            Close();
        }

        public void Run()
        {
            if (WixUX.Model.Command.Display != Display.None)
                Show();

            Dispatcher.Run();
        }

        private void TitleControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
			DragMove();
        }
    }
}
