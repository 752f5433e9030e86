/*
 * Starts the WPF application. It sets the culture used by all elements, turns on data binding
 * error tracing and App Center analytics and crash reporting, then opens the main window. An
 * unhandled dispatcher exception logs the user out, writes a timestamped log to the temp folder
 * and offers to copy the message to the clipboard. On exit a static flag on Calculator is raised.
 */
using System;
using System.Windows;
using System.IO;
using Dalrilia.Common;
using Dalrilia.Model;
using System.Diagnostics;
using System.Windows.Threading;
using Infragistics.Windows.DataPresenter;
using System.Windows.Markup;
using System.Globalization;
using System.Windows.Controls;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        static App()
        {
            // WPF elements default to en-US for binding formats. Overriding the Language metadata
            // in the static constructor, before any element exists, makes numbers and dates follow
            // the user's current culture.
            FrameworkElement.LanguageProperty.OverrideMetadata(
                typeof(FrameworkElement),
                    new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag)));
        }

        protected override void OnStartup(System.Windows.StartupEventArgs e)
        {
            DefaultTraceListener myTracer = new DefaultTraceListener();
            // Binding errors of Error level or above go to a DefaultTraceListener, which writes to
            // the debug output.
            PresentationTraceSources.Refresh();
            PresentationTraceSources.DataBindingSource.Listeners.Add(myTracer);
            PresentationTraceSources.DataBindingSource.Switch.Level = SourceLevels.Error;

            base.OnStartup(e);
            AppCenter.Start("APP_CENTER_APP_SECRET",
                   typeof(Analytics), typeof(Crashes));

            MainWindow mainWindow = new MainWindow();
            mainWindow.Show();
        }

        private static bool CheckInstanceOfApp()
        {
            var currentProcess = Process.GetCurrentProcess();
            var currentPID = currentProcess.Id;
            var currentSessionID = currentProcess.SessionId;
            // Looks for processes with the same executable name in the current user session. The
            // current process is skipped by its id, so true means another instance is running.
            foreach (var process in Process.GetProcessesByName(Path.GetFileNameWithoutExtension(Process.GetCurrentProcess().MainModule.ModuleName)))
            {
                if (process.SessionId == currentSessionID)
                {
                    if (currentPID != process.Id)
                        return true;
                }
            }

            return false;
        }

        private void App_UnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            string dt;
            string message, log;
            try
            {
                // The user is logged out first. If this or any later step throws, the catch only
                // writes the error to the console.
                Model.UserMaintenance.UserLogOut();
                dt = DateTime.Now.ToString("yyyyMMdd_HHmmss");

                message = Utilities.GetErrorMessage(e.Exception, true, 15);
                Console.WriteLine(message);
                // The file name carries the time in yyyyMMdd_HHmmss form, so logs from crashes in
                // different seconds do not overwrite each other.
                string location = Path.GetTempPath() + "Dalrilia_Exception_" + dt + ".txt";
                StreamWriter sw = File.CreateText(location);
                sw.WriteLine(message);
                sw.Close();

                if (MessageBox.Show("Dalrilia cannot continue because of an exception occured:\n" + message + "\n\n" +
                                    "Do you want to copy the exception log to the clipboard, so that you can " +
                                    "send it to the support?", "Forecast 5 Error", MessageBoxButton.YesNo, MessageBoxImage.Hand) == MessageBoxResult.Yes)
                {
                    ClipboardCache.SetText(message);
                }
                else
                {
                    MessageBox.Show($"Exception has logged in file: {location}." + "\r\n\r\n" + message);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + "\n" + ex.StackTrace.ToString());
            }
        }

        private void Application_Exit(object sender, ExitEventArgs e)
        {
            Calculator.TerminateBackground = true;
        }
    }
}
