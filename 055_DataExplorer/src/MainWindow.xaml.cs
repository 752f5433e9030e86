/*
 * Acts as the application shell and switches between a project-loading view, the main data view
 * and a print preview by toggling their visibility when those child controls raise events. Opening
 * a project disables the window, shows an importing window and queues the load on the dispatcher.
 * After the load it can offer a marker recalculation. An optional startup update check and the
 * manual update command share the static newVersion flag, and closing the window cancels the token
 * used by the startup check. Help opens a culture-specific or default compiled help file, or a web
 * page when neither exists.
 */
using DataExplorer.Properties;
using DataExplorer.Updater;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using RoutedEventArgs = System.Windows.RoutedEventArgs;
using DataExplorer.DAL;

namespace DataExplorer
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Stays true until the first project load finishes. Each later load also calls
        /// mainView.LoadData(false) before the chart margin is adjusted, and the first load skips
        /// that call.
        /// </summary>
        bool firstLoad = true;
        #region Startup

        public MainWindow()
        {
            InitializeComponent();
            // The title is built from the assembly title and version, for example "Name 3.4".
            Title = ApplicationTitle;
        }

        /// <summary>
        /// Static, so one value is shared by every instance for the whole process. Once the updater
        /// has been shown automatically or through the command, the startup check no longer runs.
        /// </summary>
        static bool newVersion = false;

        private async void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs only when the user setting allows it and no updater window has been opened yet.
            if(Settings.Default.StartUpCheck && newVersion == false)
                await CheckVersionAsync();
        }

        /// <summary>
        /// MainWindow_OnClosing cancels this token, so an update check that is still running can
        /// stop when the window closes.
        /// </summary>
        readonly System.Threading.CancellationTokenSource cts = new System.Threading.CancellationTokenSource();

        /// <summary>
        /// Awaits the remote check. If a newer version exists, it opens the updater modally, preset
        /// to the Checked state with the fetched file, and then stores whatever startup-check
        /// choice the user left in the dialog.
        /// </summary>
        private async Task CheckVersionAsync()
        {
            var file = await WebContentFacade.CheckForUpdatesAsync(cts.Token);
            // The flag is tested again after the await because the manual command may have opened
            // the updater while the check was running.
            if(file.NewVersionAvailable == true && newVersion == false)
            {
                // Set before the dialog opens, so a repeated call cannot open a second updater
                // window.
                newVersion = true;
                var updaterWindow = new UpdaterWindow();
                updaterWindow.Owner = this;
                // If the window's DataContext is not an UpdaterDataContext, nothing is shown, yet
                // newVersion stays true, so no further automatic check runs.
                if (!(updaterWindow.DataContext is UpdaterDataContext dataContext))
                    return;
                dataContext.StaticLoadData = true;
                dataContext.State = State.Checked;
                dataContext.WebFile = file;
                dataContext.CheckAtStartUp = Settings.Default.StartUpCheck;
                updaterWindow.ShowDialog();
                // The dialog can change CheckAtStartUp, so the value is copied back and saved only
                // after it closes.
                Settings.Default.StartUpCheck = dataContext.CheckAtStartUp;
                Settings.Default.Save();
            }
        }

        public static string ApplicationTitle
        {
            get
            {
                var asm = Assembly.GetExecutingAssembly();
                var asmName = asm.GetName();
                var attributes = asm.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                var title = asmName.Name;
                if (attributes.Length > 0)
                {
                    var titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    if (titleAttribute.Title.Length > 0)
                    {
                        title = titleAttribute.Title;
                    }
                }
                var version = asmName.Version;
                return $"{title} {version.Major}.{version.Minor}";
            }
        }

        /// <summary>
        /// Shows loading feedback, then queues the actual load, the GUI setup and any conversion
        /// prompt as one dispatcher operation. Both the success path and the catch path re-enable
        /// the window and clear the cursor.
        /// </summary>
        private async void loadProject_ProjectOpened(object sender, FileEventArgs e)
        {

            MainViewDataContext dataContext = mainView.DataContext as MainViewDataContext;
            // If the main view has no MainViewDataContext, the handler returns before any UI state
            // has changed.
            if (dataContext == null) return;

            var fileName = Path.GetFileNameWithoutExtension(e.FileName.Name);
            Title = string.Format(Properties.Resources.Text_Loading, fileName) + " - " + ApplicationTitle;
            IsEnabled = false;
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            ImportingWindow loadingWindow = new ImportingWindow();
            loadingWindow.Owner = this;
            loadingWindow.Show();

            // Const.SQLITE_STRING is used as a format with the file's full path inserted.
            string concatFilename = string.Format(Const.SQLITE_STRING, e.FileName.FullName);

            // Dispatcher.BeginInvoke runs the lambda on the UI thread, so it updates controls
            // directly. The lambda is queued rather than run inside this handler.
            ThreadStart method = () =>
            {
                try
                {
                    mainView.LoadInitialData(concatFilename, e.FileName);
                    mainView.InitGui();
                    loadProject.Visibility = System.Windows.Visibility.Collapsed;
                    // Appends the read-only text when the data context reports the file as not
                    // writable.
                    Title = fileName + (!dataContext.IsWritable ? @" " + Properties.Resources.Text_ReadOnly : string.Empty) + " - " + ApplicationTitle;
                    mainView.Visibility = Visibility.Visible;
                    if (!firstLoad)
                        mainView.LoadData(false);
                    mainView.AdjustSpectrumChartMargin();
                    firstLoad = false;
                    loadingWindow.Close();
                    // A read-only project only gets an information dialog. Otherwise the user is
                    // asked with OK/Cancel and a help link to the recalculation topic, and the
                    // conversion runs only on OK.
                    if (dataContext.ConversionRequired)
                    {
                        string caption = Properties.Resources.Text_SimplifiedMarkerCalculations;
                        string message = Properties.Resources.Text_SimplifiedMarkerMessage;
                        // The wait cursor is cleared so the dialog shows a normal pointer. It is
                        // set again just before the conversion runs.
                        Mouse.OverrideCursor = null;
                        if (dataContext.IsReadOnly)
                        {
                            TaskDialog.ShowInformation(message + Properties.Resources.Text_SimplifiedMarkerNotPossible + "\n", caption);
                        }
                        else
                        {
                            if (TaskDialog.Show(Application.Current.MainWindow,
                                Application.Current.MainWindow.Title,
                                caption, message + Properties.Resources.Text_SimplifiedMarkerWantToApply + "\n", string.Empty, string.Empty,
                                new HelpDataContext() { ContextId = (int)HelpTopic.MarkerRecalculation }, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                            {
                                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                                mainView.ConvertForMarkersCalculationChange();
                                // The title is rebuilt after the conversion from the current
                                // IsWritable value.
                                Title = fileName + (!dataContext.IsWritable ? @" " + Properties.Resources.Text_ReadOnly : string.Empty) + " - " + ApplicationTitle;
                            }
                        }
                    }
                    IsEnabled = true;
                    Mouse.OverrideCursor = null;
                    mainView.FocusChart();
                }
                catch (Exception ex)
                {
                    // On failure the plain title is restored, the importing window is closed, and
                    // the inner exception's message is shown if there is one, otherwise the outer
                    // message.
                    Title = ApplicationTitle;
                    loadingWindow.Close();
                    Mouse.OverrideCursor = null;
                    TaskDialog.ShowError(ex.InnerException?.Message ?? ex.Message);
                    IsEnabled = true;
                }
            };

            await Dispatcher.BeginInvoke(method);
        }

        #endregion Startup

        #region Handle Data

        /// <summary>
        /// Hides the main view, shows the project list again and refreshes it asynchronously.
        /// </summary>
        private async void mainView_GoBack(object sender, EventArgs e)
        {
            Title = ApplicationTitle;
            mainView.Visibility = System.Windows.Visibility.Collapsed;
            loadProject.Visibility = System.Windows.Visibility.Visible;
            await loadProject.RefreshAsync();
        }

        #endregion Handle Data

        #region Menu Options

        /// <summary>
        /// Close raises MainWindow_OnClosing, which may cancel the close.
        /// </summary>
        private void CloseCutom(object sender, ExecutedRoutedEventArgs e)
        {
            Close();
        }

        private void About(object sender, ExecutedRoutedEventArgs e)
        {
            AboutWindow dlg = new AboutWindow();
            dlg.Owner = this;
            dlg.ShowDialog();
        }

        private void Options(object sender, ExecutedRoutedEventArgs e)
        {
            OptionsWindow optionsWindow = new OptionsWindow();
            // The dialog is shown only when its DataContext is an OptionsDataContext.
            if ((optionsWindow.DataContext is OptionsDataContext))
            {
                optionsWindow.Owner = Application.Current.MainWindow;
                bool? result = optionsWindow.ShowDialog();
                // A restart is offered only when the dialog returned true and the options window
                // reports that a restart is required.
                if (result == true && optionsWindow.RestartRequired)
                {
                    var caption = Application.Current.MainWindow.Title;
                    var response = TaskDialog.Show(
                        Application.Current.MainWindow,
                        caption,
                        DataExplorer.Properties.Resources.Text_ApplicationMustBeRestarted,
                        DataExplorer.Properties.Resources.Text_RestartNow,
                        string.Empty,
                        string.Empty,
                        null,
                        MessageBoxButton.YesNo,
                        MessageBoxResult.Yes,
                        CustomDialogIcons.Question);

                    if (response == MessageBoxResult.Yes)
                    {
                        // The path can be null. The application shuts down even if no new
                        // instance could be started.
                        var restartPath = System.Diagnostics.Process.GetCurrentProcess().MainModule?.FileName;
                        if(restartPath != null)
                            Process.Start(restartPath);
                        Application.Current.Shutdown();
                    }
                }
            }
        }

        #endregion Menu Options

        #region Print Preview

        private void MainView_OnGoPrintPreview(object sender, PrintEventArgs e)
        {
            // Pending marker edits are saved before the readiness check, so the preview reflects
            // them.
            mainView.SaveEditingMarker();
            if (!mainView.ReadyToPrint()) return;
            // Hidden rather than Collapsed, and PrintPreview_OnGoBack makes the main view visible
            // again.
            mainView.Visibility = Visibility.Hidden;
            printPreview.GeneratePreview(e.SourceVisuals);
            printPreview.Visibility = Visibility.Visible;
        }

        private void PrintPreview_OnGoBack(object sender, EventArgs e)
        {
            printPreview.Visibility = Visibility.Hidden;
            mainView.Visibility = Visibility.Visible;
            // Clears focus in the preview after it is hidden.
            WpfUtilities.ClearFocus(printPreview);
        }

        private void MainView_OnGoPrint(object sender, PrintEventArgs e)
        {
            mainView.SaveEditingMarker();
            if (!mainView.ReadyToPrint()) return;
            printPreview.Print(e.SourceVisuals);
        }

        /// <summary>
        /// Unlike preview and print, export does not check mainView.ReadyToPrint.
        /// </summary>
        private void MainView_OnExportXps(object sender, PrintEventArgs e)
        {
            mainView.SaveEditingMarker();
            printPreview.ExportXps(e.SourceVisuals);
        }

        #endregion Print Preview

        #region Closing

        /// <summary>
        /// Closing while the preview is visible returns to the main view and cancels the close. The
        /// close is also cancelled during a copy in the project list. The token is cancelled in
        /// every case, even when the close is cancelled.
        /// </summary>
        private void MainWindow_OnClosing(object? sender, System.ComponentModel.CancelEventArgs e)
        {
            if (printPreview.Visibility == Visibility.Visible)
            {
                PrintPreview_OnGoBack(sender, EventArgs.Empty);
                e.Cancel = true;
                return;
            }

            if (loadProject.IsCopying)
            {
                e.Cancel = true;
            }
            cts.Cancel();
        }

        #endregion Closing

        /// <summary>
        /// Sets the shared flag first, so the startup check will not open a second updater. The
        /// dialog opens without the preset state and file that the startup path supplies.
        /// </summary>
        private void CheckForUpdates(object sender, ExecutedRoutedEventArgs e)
        {
            newVersion = true;
            var updaterWindow = new UpdaterWindow();
            updaterWindow.Owner = this;
            if (!(updaterWindow.DataContext is UpdaterDataContext dataContext))
                return;
            dataContext.CheckAtStartUp = Settings.Default.StartUpCheck;
            updaterWindow.ShowDialog();
            Settings.Default.StartUpCheck = dataContext.CheckAtStartUp;
            Settings.Default.Save();
        }

        private void ShowHelp(object sender, ExecutedRoutedEventArgs e)
        {
            ShowHelp(e.Parameter);
        }

        /// <summary>
        /// The help file name comes from the resource assembly's module name with its last
        /// extension replaced, so "App.dll" becomes "App.chm". The file is looked for first in a
        /// subfolder named by the current culture's two-letter code, for example "de", and then in
        /// the application folder. If neither exists, the web page opens.
        /// </summary>
        internal static void ShowHelp(object p)
        {
            var appPath = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly()?.Location);
            var resourceName = System.Windows.Application.ResourceAssembly.ManifestModule.Name;
            var helpFileName = resourceName.Substring(0, resourceName.LastIndexOf(".", StringComparison.Ordinal)) + ".chm";
            var helpFilePathDefault = Path.Combine(appPath, helpFileName);
            var helpFilePath = Path.Combine(Path.Combine(appPath, Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName), helpFileName);
            if (File.Exists(helpFilePath))
            {
                ShowHelpFile(p, helpFilePath);
                return;
            }
            if (File.Exists(helpFilePathDefault))
            {
                ShowHelpFile(p, helpFilePathDefault);
                return;
            }
            var psi = new ProcessStartInfo { UseShellExecute = true, FileName = @"http://www.vendor.example/dataexplorer" };
            Process.Start(psi);
        }

        /// <summary>
        /// An int parameter is used as a help topic id, and any other value opens the file at its
        /// start. If the help call throws, the file is opened through the shell instead.
        /// </summary>
        private static void ShowHelpFile(object p, string helpFilePath)
        {
            try
            {
                if (p is int)
                    Help.ShowHelp(helpFilePath, (int)p);
                else
                    Help.ShowHelp(helpFilePath);
            }
            catch (Exception)
            {
                var psi = new ProcessStartInfo { UseShellExecute = true, FileName = helpFilePath };
                Process.Start(psi);
            }
        }
    }

    /// <summary>
    /// Declared in the DataExplorer namespace, so code inside that namespace that refers to
    /// ApplicationCommands gets these commands rather than the WPF class of the same name.
    /// </summary>
    public static class ApplicationCommands
    {
        /// <summary>
        /// The static constructor creates each command exactly once, giving it display text, a name
        /// and this class as its owner type.
        /// </summary>
        static ApplicationCommands()
        {
            About = new RoutedUICommand(@"About", @"About", typeof(ApplicationCommands));
            CheckForUpdates = new RoutedUICommand(@"Check for Updates...", @"CheckForUpdates", typeof(ApplicationCommands));
            Rename = new RoutedUICommand(@"Rename", @"Rename", typeof(ApplicationCommands));
            Options = new RoutedUICommand(@"Options...", @"Options", typeof(ApplicationCommands));
            CopyTo = new RoutedUICommand(@"Copy To", @"CopyTo", typeof(ApplicationCommands));
            GoParentFolder = new RoutedUICommand(@"Go Parent Folder", @"GoParentFolder", typeof(ApplicationCommands));
            ShowLevels = new RoutedUICommand(@"Show Levels", @"ShowLevels", typeof(ApplicationCommands));
        }

        public static RoutedUICommand About { get; private set; }
        public static RoutedUICommand CheckForUpdates { get; private set; }
        public static RoutedUICommand Rename { get; private set; }
        public static RoutedUICommand GoParentFolder { get; private set; }
        public static RoutedUICommand CopyTo { get; private set; }
        public static RoutedUICommand Options { get; private set; }
        public static RoutedUICommand ShowLevels { get; private set; }
    }
}
