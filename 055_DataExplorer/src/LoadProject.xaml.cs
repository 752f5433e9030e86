/*
 * Lists the projects and subfolders of a LoadProjectDataContext's current folder and lets the user
 * open, copy, rename, delete and play them. It also imports measurement files (.xl2, .xl2r, .xl3
 * or .zip) into new projects. Imports start from the file dialogs, a folder dialog, drag and drop
 * or the first command-line argument; each fills m_ImportFilesFailingLogInterval and awaits
 * ImportProjectsAsync between ProgressBarShow and ProgressBarHide. ImportProjectsAsync unzips
 * archives, checks licenses through CheckLicenseAsync and HandleLicenseStatus, and runs Parse on a
 * worker thread while ReportImportProgress updates the UI. One CancellationTokenSource per import
 * run is shared by these steps and by CancelImport.
 */
namespace DataExplorer
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Interop;
    using System.Windows.Markup;
    using System.Windows.Shell;
    using System.Windows.Threading;

    using DataExplorer.DAL;
    using DataExplorer.Licensing;
    using DataExplorer.Properties;
    using DataExplorer.SlmImport;
    using DataExplorer.TextFiles;

    using Microsoft.WindowsAPICodePack.Dialogs;
    using Microsoft.WindowsAPICodePack.Dialogs.Controls;
    using Microsoft.WindowsAPICodePack.Shell;

    using TordeZo.Media;

    public partial class LoadProject : UserControl
    {
        /// <summary>
        /// Starting folder for the import dialogs, read from settings. The import handlers replace
        /// it with My Documents when it no longer exists, and SaveLastImportFolder updates it after
        /// each choice.
        /// </summary>
        private string m_DefaultImportFolder = Settings.Default.LastImportFolder;

        /// <summary>
        /// Sort column numbers 0 to 3. When the list is sorted by one of these, DoRefreshSort
        /// leaves the view as it is, and RefreshProjectsAsync passes false for the deep search and
        /// shows no wait cursor.
        /// </summary>
        private readonly int[] m_ColumnHeaderModified = { 0, 1, 2, 3 };

        /// <summary>
        /// Paths queued for the current import, in processing order. Every import entry point
        /// assigns it before calling ImportProjectsAsync. The import loops edit it in place,
        /// replacing a .zip entry with the files extracted from it.
        /// </summary>
        private List<string> m_ImportFilesFailingLogInterval;

        /// <summary>
        /// License information per file path. CheckLicenseAsync fills it in single-project mode,
        /// and ImportProjectsAsync reads it back into SlmFile.CurrentFileInformation before parsing
        /// each file. It is recreated at the start of every import.
        /// </summary>
        private Dictionary<string, FileInformation> m_LicensingPerFile;

        /// <summary>
        /// Instrument names that already got the trial-expiry notice in HandleLicenseStatus, so
        /// each instrument is warned at most once per import run. It is recreated at the start of
        /// ImportProjectsAsync.
        /// </summary>
        private List<string> m_ImportFilesWithMatchingLicense;

        /// <summary>
        /// Null when the application's main window is not a MainWindow or when the constructor
        /// returned early, so every taskbar progress update checks it first.
        /// </summary>
        private readonly MainWindow m_MainWindow;

        /// <summary>
        /// Temporary folders created by UnzipAsync during one import. ImportProjectsAsync deletes
        /// them at the end of the run and then clears the list.
        /// </summary>
        private readonly List<string> m_ExtractedFolders = new List<string>();

        /// <summary>
        /// Lower-case extensions accepted for import; callers lower-case a path's extension before
        /// comparing. UnzipAsync searches archives for every entry except ".zip".
        /// </summary>
        private static readonly List<string> s_CheckExtensions = new List<string> { ".xl2", ".xl2r", ".xl3", ".zip" };

        /// <summary>
        /// Backing property for OneSingleProject, false by default. True merges all queued files
        /// into one project instead of creating one project per file.
        /// </summary>
        public static readonly DependencyProperty OneSingleProjectProperty = DependencyProperty.Register(nameof(OneSingleProject), typeof(bool), typeof(LoadProject), new PropertyMetadata(false));

        /// <summary>
        /// Created at the start of each ImportProjectsAsync, and disposed and set to null at its
        /// end. CancelImport cancels it, and the import loops poll it between steps.
        /// </summary>
        private CancellationTokenSource m_CancellationTokenSource;

        /// <summary>
        /// Set by ReportImportProgress when the temporary project file grows past its size limit.
        /// ImportProjectsAsync resets it before each file is parsed.
        /// </summary>
        private bool m_MaxSizeReached;

        /// <summary>
        /// The list entry whose audio is playing, kept so its IsPlaying flag can be cleared when
        /// playback stops, ends or fails.
        /// </summary>
        private XldbFileSystemInfo m_MediaPlayerXldbFileSystemInfo;

        /// <summary>
        /// Created on the first play request and reused afterwards. StopVoicePlayingForDeletingItem
        /// disposes it and sets it to null, so the next play request creates a new one.
        /// </summary>
        private MediaPlayer m_MediaPlayer;

        /// <summary>
        /// Persisted in Settings.Default by SaveLastImportFolder and OnOneSingleProjectClick; the
        /// constructor reads it back from there.
        /// </summary>
        public bool OneSingleProject
        {
            get => (bool)this.GetValue(OneSingleProjectProperty);
            set => this.SetValue(OneSingleProjectProperty, value);
        }

#pragma warning disable SA1648 // inheritdoc should be used with inheriting class
        /// <inheritdoc />
#pragma warning restore SA1648 // inheritdoc should be used with inheriting class
        public LoadProject()
        {
            this.InitializeComponent();

            // Without a LoadProjectDataContext the control skips all further setup, which leaves
            // m_MainWindow null, the column layout unrestored and no re-sort requests handled.
            var dataContext = this.DataContext as LoadProjectDataContext;

            if (dataContext == null)
            {
                return;
            }

            this.m_MainWindow = Application.Current.MainWindow as MainWindow;

            // Restores the sort column and direction that OnClosing saved when the window last
            // closed.
            GridViewColumnManager.InitSort(this.lstView, Settings.Default.HeaderColumnSorted, Settings.Default.HeaderColumnSortDirection);

            GridViewColumnManager.InitShowHide(this.lstView);

            if (Settings.Default.HeaderColumnsInfo != null)
            {
                // A saved column layout that cannot be applied is ignored, and the list keeps its
                // default columns.
                try
                {
                    GridViewColumnManager.LoadHeaderColumnsInfo(this.lstView, Settings.Default.HeaderColumnsInfo.ToList());
                }
                catch (Exception)
                {
                    /* ignore */
                }
            }

            // Lets the data context request a re-sort by raising PropertyChanged with the name
            // "RefreshSort".
            dataContext.PropertyChanged += this.OnDataContextPropertyChanged;

            this.OneSingleProject = Settings.Default.OneSingleProject;
        }

        /// <summary>
        /// Raised with the project file when a project is opened from the list, or when the first
        /// command-line argument names an existing .xldb file.
        /// </summary>
        public event EventHandler<FileEventArgs> ProjectOpened;

        /// <summary>
        /// True while CopyProjectToFolder's background copy runs. The worker thread sets it back to
        /// false when the copy ends or fails.
        /// </summary>
        public bool IsCopying { get; private set; }

        protected void NotifyProjectOpened(FileInfo file)
        {
            this.ProjectOpened?.Invoke(this, new FileEventArgs(file));
        }

        private async void OnLoaded(object sender, RoutedEventArgs e)
        {
            var dataContext = this.DataContext as LoadProjectDataContext;

            if (dataContext == null)
            {
                return;
            }

            // The list is filled first, so the command-line handling below and the initial focus
            // work on a loaded listing.
            await this.RefreshProjectsAsync(dataContext).ConfigureAwait(true);

            var window = Window.GetWindow(this);
            if (window == null)
            {
                return;
            }

            // Removing the handler before adding it keeps a single subscription when Loaded fires
            // more than once, for example after the control is re-attached.
            window.Closing -= this.OnClosing;
            window.Closing += this.OnClosing;

            var app = Application.Current as App;
            if (app == null)
            {
                return;
            }

            // A command-line .xldb file is opened directly, and the extension test ignores case.
            if (File.Exists(app.FirstArgument) && app.FirstArgument.EndsWith(".xldb", StringComparison.CurrentCultureIgnoreCase))
            {
                this.NotifyProjectOpened(new FileInfo(app.FirstArgument));

                return;
            }

            // A command-line measurement file or archive is imported as if it had been picked in
            // the import dialog, using the current OneSingleProject setting.
            if (File.Exists(app.FirstArgument) && s_CheckExtensions.Any(ext => app.FirstArgument.ToLowerInvariant().EndsWith(ext)))
            {
                this.m_ImportFilesFailingLogInterval = new List<string> { app.FirstArgument };

                this.ProgressBarShow();

                await this.ImportProjectsAsync().ConfigureAwait(true);

                this.ProgressBarHide();

                return;
            }

            // Focus is queued at Input priority, below pending layout and render work, so it
            // applies to the list as it appears after loading.
            await this.Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() => this.lstView.Focus()));
        }

        /// <summary>
        /// The refresh is posted rather than run at once, so it happens after the current property
        /// change handlers have returned.
        /// </summary>
        private void OnDataContextPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "RefreshSort")
            {
                this.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(this.DoRefreshSort));
            }
        }

        /// <summary>
        /// Re-applies the view's sort and keeps the selected item selected and visible. When the
        /// list is sorted by a column in m_ColumnHeaderModified, the view is left untouched.
        /// </summary>
        private void DoRefreshSort()
        {
            var sortingColumnNumber = 0;
            var direction = ListSortDirection.Ascending;

            GridViewColumnManager.GetSortingColumn(this.lstView, ref sortingColumnNumber, ref direction);

            if (this.m_ColumnHeaderModified.Contains(sortingColumnNumber))
            {
                return;
            }

            var oldSelectedItem = this.lstView.SelectedItem;

            // Refreshing the default collection view re-sorts it and can drop the selection, so
            // the old item is selected again afterwards.
            CollectionViewSource.GetDefaultView(this.lstView.ItemsSource).Refresh();

            if (oldSelectedItem != null)
            {
                this.lstView.SelectedItem = oldSelectedItem;
                this.FocusListView();
            }
        }

        /// <summary>
        /// Reloads the folder listing through the data context. The deep search flag is true unless
        /// the current sort column is in m_ColumnHeaderModified, and only then is the wait cursor
        /// shown. For example, sorting by column 5 gives true and a wait cursor, while sorting by
        /// column 2 gives false and no cursor change.
        /// </summary>
        private async Task RefreshProjectsAsync(LoadProjectDataContext dataContext)
        {
            int sortingColumnNumber = 0;
            ListSortDirection direction = ListSortDirection.Ascending;

            GridViewColumnManager.GetSortingColumn(this.lstView, ref sortingColumnNumber, ref direction);

            var showDeepSearch = !this.m_ColumnHeaderModified.Contains(sortingColumnNumber);

            if (showDeepSearch)
            {
                Mouse.OverrideCursor = Cursors.Wait;
            }

            await dataContext.RefreshProjectsAsync(showDeepSearch).ConfigureAwait(true);

            if (showDeepSearch)
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// While an import runs (progress bar visible), closing is refused with an error. Otherwise
        /// the sort column, direction and column layout are saved for the constructor to restore,
        /// and any playing audio is stopped.
        /// </summary>
        private void OnClosing(object sender, CancelEventArgs e)
        {
            if (this.progressBar.Visibility == Visibility.Visible)
            {
                TaskDialog.ShowError(DataExplorer.Properties.Resources.Text_UnableToCloseApplication);

                e.Cancel = true;
            }

            // Another Closing handler may also have cancelled, so settings are saved only when the
            // window really closes.
            if (e.Cancel)
            {
                return;
            }

            int sortingColumnNumber = 0;
            ListSortDirection direction = ListSortDirection.Ascending;

            GridViewColumnManager.GetSortingColumn(this.lstView, ref sortingColumnNumber, ref direction);

            Settings.Default.HeaderColumnSorted = sortingColumnNumber;
            Settings.Default.HeaderColumnSortDirection = direction;
            Settings.Default.HeaderColumnsInfo = GridViewColumnManager.CreateHeaderColumnsInfo(this.lstView).ToArray();
            Settings.Default.Save();

            var player = this.m_MediaPlayer;

            if (player != null && player.IsPlaying)
            {
                player.Stop();
            }
        }

        /// <summary>
        /// Imports every queued path. In per-file mode each file is license-checked and parsed into
        /// its own project. In single-project mode, GetFilesForSingleProjectAsync first validates
        /// and orders the files, and all of them are parsed into one project. The per-file UI state
        /// is reset in the finally block. Afterwards the last completed project is selected and the
        /// temporary unzip folders are deleted. The caller shows and hides the progress bar around
        /// this call.
        /// </summary>
        private async Task ImportProjectsAsync()
        {
            var dataContext = this.DataContext as LoadProjectDataContext;
            if (dataContext == null)
            {
                return;
            }

            // Fresh per-run state. CheckLicenseAsync, HandleLicenseStatus and UnzipAsync all use
            // these fields, so they must exist before the first file is handled.
            this.m_ImportFilesWithMatchingLicense = new List<string>();
            this.m_LicensingPerFile = new Dictionary<string, FileInformation>();
            this.m_CancellationTokenSource = new CancellationTokenSource();

            var projectName = string.Empty;
            var lastProjectFile = string.Empty;

            if (this.OneSingleProject)
            {
                // Null means cancellation, mismatching or overlapping files, or no accepted file
                // at all. The import then ends before anything is parsed, and the queue is
                // replaced by the ordered paths otherwise.
                this.m_ImportFilesFailingLogInterval = await this.GetFilesForSingleProjectAsync().ConfigureAwait(true);

                if (this.m_ImportFilesFailingLogInterval == null)
                {
                    return;
                }

                // For files A.xl2 and B.xl2 in time order the project is named "A-B", and a single
                // file gives just "A". The name is then made unique in the target folder, and the
                // import stops if no name can be obtained.
                projectName = Path.GetFileNameWithoutExtension(this.m_ImportFilesFailingLogInterval[0]);

                if (this.m_ImportFilesFailingLogInterval.Count > 1)
                {
                    projectName = projectName + "-" + Path.GetFileNameWithoutExtension(this.m_ImportFilesFailingLogInterval[this.m_ImportFilesFailingLogInterval.Count - 1]);
                }

                projectName = GetUniqueProjectName(dataContext.Folder, projectName);

                if (projectName == null)
                {
                    return;
                }
            }

            // Count is re-read on every pass because a .zip entry is replaced in place by the
            // files extracted from it.
            for (var index = 0; index < this.m_ImportFilesFailingLogInterval.Count; index++)
            {
                try
                {
                    try
                    {
                        if (this.m_CancellationTokenSource.IsCancellationRequested)
                        {
                            break;
                        }

                        this.m_MaxSizeReached = false;

                        var fileName = this.m_ImportFilesFailingLogInterval[index];
                        var extension = Path.GetExtension(fileName).ToLowerInvariant();

                        // An archive is replaced at the same index by its extracted files, and the
                        // file now at that index is processed right away. Inserting each file at
                        // the same index leaves them in reverse of the order UnzipAsync returned.
                        // A null result means cancellation and ends the loop. An empty result,
                        // already reported by UnzipAsync, skips the archive.
                        if (extension == ".zip")
                        {
                            var extractedFiles = await this.UnzipAsync(fileName).ConfigureAwait(true);

                            if (extractedFiles == null)
                            {
                                break;
                            }

                            if (extractedFiles.Count == 0)
                            {
                                continue;
                            }

                            this.m_ImportFilesFailingLogInterval.RemoveAt(index);

                            foreach (var extractedFile in extractedFiles)
                            {
                                this.m_ImportFilesFailingLogInterval.Insert(index, extractedFile);
                            }

                            fileName = this.m_ImportFilesFailingLogInterval[index];
                            extension = Path.GetExtension(fileName).ToLowerInvariant();
                        }

                        // Both .xl2 and .xl2r contain ".xl2", so both are parsed as xl2 files;
                        // .xl3 is not.
                        var isXl2 = extension.Contains(".xl2");
                        var name = Path.GetFileNameWithoutExtension(fileName);

                        // In single-project mode the license was already checked by
                        // GetFilesForSingleProjectAsync. The information stored then for this path
                        // is restored into the shared static SlmFile.CurrentFileInformation before
                        // parsing.
                        if (this.OneSingleProject)
                        {
                            SlmFile.CurrentFileInformation = this.m_LicensingPerFile[fileName];
                        }
                        else
                        {
                            // In per-file mode each file is checked here. A refused license or an
                            // unavailable project name skips only this file.
                            if (!await this.CheckLicenseAsync(fileName, isXl2).ConfigureAwait(true))
                            {
                                continue;
                            }

                            projectName = GetUniqueProjectName(dataContext.Folder, name);

                            if (projectName == null)
                            {
                                continue;
                            }
                        }

                        if (this.m_CancellationTokenSource.IsCancellationRequested)
                        {
                            break;
                        }

                        this.txtStatus.Text = string.Format(DataExplorer.Properties.Resources.Text_ValidLicenseFoundImportingIt, name);
                        this.progressBar.Value = 0;

                        // The parser writes to "<project>.tmp" in the project folder, and
                        // ReportImportProgress watches the size of this file.
                        var tempFile = new FileInfo(Path.Combine(dataContext.Folder, projectName + ".tmp"));
                        // The Progress instance is created on the UI thread, so
                        // ReportImportProgress runs there even though Parse runs on a worker
                        // thread.
                        var progress = new Progress<ProgressWithMessage>(value => this.ReportImportProgress(value, tempFile, dataContext));
                        // In per-file mode every file both starts and ends its project. In
                        // single-project mode only index 0 starts the project and only the last
                        // index ends it. For three files the (first, last) flags are (true,
                        // false), (false, false) and (false, true).
                        var isFirstFile = !this.OneSingleProject || index == 0;
                        var isLastFile = !this.OneSingleProject || index == this.m_ImportFilesFailingLogInterval.Count - 1;

                        var projectFile = await Task.Run(() => dataContext.Parse(fileName, isXl2, projectName, isFirstFile, isLastFile, progress, this.m_CancellationTokenSource.Token), this.m_CancellationTokenSource.Token).ConfigureAwait(true);

                        // The list is refreshed once a project is complete, and also when parsing
                        // stopped early through cancellation or the size limit, so a partial
                        // project shows up.
                        if (isLastFile || this.m_CancellationTokenSource.IsCancellationRequested || this.m_MaxSizeReached)
                        {
                            await this.RefreshAsync().ConfigureAwait(true);
                        }

                        if (this.m_CancellationTokenSource.IsCancellationRequested)
                        {
                            break;
                        }

                        // Remembered so the last project created can be selected once the loop is
                        // over.
                        lastProjectFile = projectFile;

                        // When the size limit was hit, the taskbar shows a paused state while the
                        // warning is open. In single-project mode nothing more can be added, so
                        // the loop ends; in per-file mode the next file starts a new project.
                        if (this.m_MaxSizeReached)
                        {
                            if (this.m_MainWindow != null)
                            {
                                this.m_MainWindow.TaskbarItemInfo.ProgressState = TaskbarItemProgressState.Paused;
                            }

                            TaskDialog.ShowWarning(DataExplorer.Properties.Resources.Text_OnlyAPartOfTheProjectHasBeenImported);

                            if (this.m_MainWindow != null)
                            {
                                this.m_MainWindow.TaskbarItemInfo.ProgressState = TaskbarItemProgressState.None;
                            }

                            if (this.OneSingleProject)
                            {
                                break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The failure is reported together with its path. In per-file mode the
                        // loop goes on with the next file; in single-project mode the shared
                        // project cannot continue, so the loop ends.
                        TaskDialog.ShowError(string.Format("{0}\n\n{1}", this.m_ImportFilesFailingLogInterval[index], ex.Message), DataExplorer.Properties.Resources.Error_Import);

                        if (this.OneSingleProject)
                        {
                            break;
                        }
                    }
                }
                finally
                {
                    // Runs after every file, including on break and continue, so status text and
                    // taskbar progress never carry over to the next file.
                    this.ResetImportStatus();
                }
            }

            this.lstView.Focus();

            // Selects the last project whose Parse completed, matched by full path. If no file
            // completed, nothing is selected.
            var importedProject = dataContext.Projects.FirstOrDefault(x => x.FileSystemInfo.FullName == lastProjectFile);

            if (importedProject != null)
            {
                this.lstView.SelectedValue = importedProject;
                this.FocusListView();
            }

            // Disposed and set to null, so CancelImport has nothing to cancel until the next
            // import starts.
            this.m_CancellationTokenSource.Dispose();
            this.m_CancellationTokenSource = null;

            // Deletion runs on a worker thread. The folder list is cleared only after all
            // deletions have been attempted.
            await Task.Run(() => this.DeleteExtractedFolders()).ConfigureAwait(true);

            this.m_ExtractedFolders.Clear();
        }

        /// <summary>
        /// Clears the status line, the progress message and the taskbar progress between files.
        /// </summary>
        private void ResetImportStatus()
        {
            this.txtStatus.Text = string.Empty;
            this.progressText.Visibility = Visibility.Collapsed;

            if (this.m_MainWindow != null)
            {
                this.m_MainWindow.TaskbarItemInfo.ProgressState = TaskbarItemProgressState.None;
            }
        }

        /// <summary>
        /// Values from 0 to 1000 are per-mille progress. For example, 250 with a bar Maximum of 100
        /// sets the bar to 25 and the taskbar to 0.25. Any value above 1000 switches both to
        /// indeterminate and hides the message. The message text is shown only while progress is
        /// determinate and a message is present.
        /// </summary>
        private void ReportImportProgress(ProgressWithMessage progress, FileInfo tempFile, LoadProjectDataContext dataContext)
        {
            if (progress.Value <= 1000)
            {
                this.progressBar.IsIndeterminate = false;
                this.progressBar.Value = progress.Value / 1000d * this.progressBar.Maximum;

                if (progress.Message != null)
                {
                    this.progressText.Text = progress.Message;
                    this.progressText.Visibility = Visibility.Visible;
                }
                else
                {
                    this.progressText.Visibility = Visibility.Collapsed;
                }

                if (this.m_MainWindow != null)
                {
                    this.m_MainWindow.TaskbarItemInfo.ProgressState = TaskbarItemProgressState.Normal;
                    this.m_MainWindow.TaskbarItemInfo.ProgressValue = progress.Value / 1000d;
                }
            }
            else
            {
                this.progressBar.IsIndeterminate = true;
                this.progressText.Visibility = Visibility.Collapsed;

                if (this.m_MainWindow != null)
                {
                    this.m_MainWindow.TaskbarItemInfo.ProgressState = TaskbarItemProgressState.Indeterminate;
                }
            }

            // During every step except the one reporting Text_ImportStep2Of2, the temporary file
            // is measured. Above 4050 MiB (4050 × 1048576 = 4,246,732,800 bytes), the flag is set
            // and the data context is told once. After that the check is skipped for the rest of
            // this file.
            if (!this.m_MaxSizeReached && progress.Message != DataExplorer.Properties.Resources.Text_ImportStep2Of2)
            {
                // FileInfo caches Exists and Length from its last read, so the file must be
                // refreshed to see its current size.
                tempFile.Refresh();

                if (tempFile.Exists && tempFile.Length / 1048576d > 4050d)
                {
                    this.m_MaxSizeReached = true;
                    dataContext.SetMaxSizeReached();
                }
            }
        }

        /// <summary>
        /// Extracts the archive into a new randomly named folder under the temp path and returns
        /// every .xl2, .xl2r and .xl3 file inside it, at any depth. It returns null when
        /// cancellation was requested during extraction. When the archive holds no such file, it
        /// shows an error and returns an empty list.
        /// </summary>
        private async Task<List<string>> UnzipAsync(string fileName)
        {
            this.txtStatus.Text = string.Format(DataExplorer.Properties.Resources.Text_Unzipping, Path.GetFileNameWithoutExtension(fileName));
            this.progressBar.Value = 0;

            var progress = new Progress<double>(this.ReportUnzipProgress);

            var extractFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(extractFolder);

            await ZipFileWithProgress.UnzipAsync(fileName, extractFolder, progress, this.m_CancellationTokenSource).ConfigureAwait(true);

            if (this.m_CancellationTokenSource.IsCancellationRequested)
            {
                return null;
            }

            // Recorded so ImportProjectsAsync deletes the folder after the run, even though the
            // files were not yet imported.
            this.m_ExtractedFolders.Add(extractFolder);

            var files = GetFilesByExtensions(new DirectoryInfo(extractFolder), s_CheckExtensions.Where(ext => ext != ".zip").ToList(), SearchOption.AllDirectories).ToList();

            if (!files.Any())
            {
                TaskDialog.ShowError(string.Format("{0}\n\n{1}", fileName, DataExplorer.Properties.Resources.Error_ZipFileDoesNotContainSlmTest), DataExplorer.Properties.Resources.Error_Import);
            }

            return files;
        }

        /// <summary>
        /// Values run from 0 to 1. For example, 0.4 with a Maximum of 100 sets the bar to 40 and
        /// the taskbar value to 0.4.
        /// </summary>
        private void ReportUnzipProgress(double value)
        {
            this.progressBar.IsIndeterminate = false;
            this.progressBar.Value = value * this.progressBar.Maximum;

            if (this.m_MainWindow != null)
            {
                this.m_MainWindow.TaskbarItemInfo.ProgressState = TaskbarItemProgressState.Normal;
                this.m_MainWindow.TaskbarItemInfo.ProgressValue = value;
            }
        }

        /// <summary>
        /// Runs on a worker thread. Each folder is deleted recursively, and one that cannot be
        /// deleted is skipped without a message.
        /// </summary>
        private void DeleteExtractedFolders()
        {
            foreach (var folder in this.m_ExtractedFolders)
            {
                try
                {
                    if (Directory.Exists(folder))
                    {
                        Directory.Delete(folder, true);
                    }
                }
                catch
                {
                    /* ignore */
                }
            }
        }

        /// <summary>
        /// Disables the Cancel button so cancellation is requested only once. The null check covers
        /// Escape pressed while no import runs. The loops stop at their next cancellation check,
        /// and Parse receives the same token.
        /// </summary>
        private void CancelImport()
        {
            this.btnCancel.IsEnabled = false;
            this.m_CancellationTokenSource?.Cancel();
        }

        /// <summary>
        /// Validates the queued files for merging into one project and returns their paths ordered
        /// by start time, or null. Archives are expanded in place, and each file must pass
        /// CheckLicenseAsync; files that fail are skipped. Each file's SlmInfo is read from the
        /// file plus its log and report text files. Every file must match slmInfos[0] in serial
        /// number, log interval, resolution and levels. A mismatch, a disallowed date overlap,
        /// cancellation or having no accepted files returns null.
        /// </summary>
        private async Task<List<string>> GetFilesForSingleProjectAsync()
        {
            var slmInfos = new List<SlmInfo>();

            for (var index = 0; index < this.m_ImportFilesFailingLogInterval.Count; index++)
            {
                if (this.m_CancellationTokenSource.IsCancellationRequested)
                {
                    return null;
                }

                try
                {
                    try
                    {
                        var fileName = this.m_ImportFilesFailingLogInterval[index];
                        var extension = Path.GetExtension(fileName).ToLowerInvariant();

                        if (extension == ".zip")
                        {
                            var extractedFiles = await this.UnzipAsync(fileName).ConfigureAwait(true);

                            if (extractedFiles == null)
                            {
                                break;
                            }

                            if (extractedFiles.Count == 0)
                            {
                                continue;
                            }

                            this.m_ImportFilesFailingLogInterval.RemoveAt(index);

                            foreach (var extractedFile in extractedFiles)
                            {
                                this.m_ImportFilesFailingLogInterval.Insert(index, extractedFile);
                            }

                            fileName = this.m_ImportFilesFailingLogInterval[index];
                            extension = Path.GetExtension(fileName).ToLowerInvariant();
                        }

                        if (this.m_CancellationTokenSource.IsCancellationRequested)
                        {
                            return null;
                        }

                        var isXl2 = extension.Contains(".xl2");

                        if (!await this.CheckLicenseAsync(fileName, isXl2).ConfigureAwait(true))
                        {
                            continue;
                        }

                        // basePath is the path without its final extension, for example
                        // data\Test.xl2 becomes data\Test. The log and report file names are
                        // derived from it.
                        var basePath = fileName.Remove(fileName.LastIndexOf('.'));
                        var logFileName = SlmFile.GetLogFileName(basePath, isXl2);
                        var logFile = new TextFile(logFileName);
                        TextFile lastLogFile = null;

                        // Numbered logs are followed to the last existing part. If _00, _01 and
                        // _02 exist, number reaches 3 (missing) and steps back to 2, so
                        // lastLogFile is _02. If only _00 exists, number steps back to 0 and
                        // lastLogFile is the first log itself.
                        if (logFileName.Contains("_00.txt"))
                        {
                            var number = 1;

                            while (File.Exists(logFileName.Replace("_00.txt", "_00.txt".Replace("00", number.ToString("D2")))))
                            {
                                number++;
                            }

                            number--;

                            lastLogFile = new TextFile(logFileName.Replace("_00.txt", "_00.txt".Replace("00", number.ToString("D2"))));
                        }

                        var reportFileName = SlmFile.GetReportFileName(basePath, isXl2);
                        // An empty report name means there is no report file, and null is passed
                        // to the reader.
                        var reportFile = reportFileName == string.Empty ? null : new TextFile(reportFileName);

                        if (this.m_CancellationTokenSource.IsCancellationRequested)
                        {
                            return null;
                        }

                        var slmInfo = SlmInfoReader.Read(fileName, logFile, lastLogFile, reportFile);
                        // The end date is overwritten with the one from
                        // SlmFile.CurrentFileInformation, as left by the license check for this
                        // file. DateTime.Parse uses the current culture.
                        slmInfo.EndDate = DateTime.Parse(SlmFile.CurrentFileInformation.EndDate);

                        // The first accepted file only seeds the list; every later file is
                        // compared with slmInfos[0], the earliest file accepted so far.
                        if (slmInfos.Any())
                        {
                            if (slmInfo.SerialNumber != slmInfos[0].SerialNumber)
                            {
                                TaskDialog.ShowError(DataExplorer.Properties.Resources.Error_SerialNumbersNotMatching, DataExplorer.Properties.Resources.Error_Import);
                                return null;
                            }

                            if (slmInfo.LogInterval != slmInfos[0].LogInterval)
                            {
                                TaskDialog.ShowError(DataExplorer.Properties.Resources.Error_LogIntervalsNotMatching, DataExplorer.Properties.Resources.Error_Import);
                                return null;
                            }

                            if (slmInfo.Resolution != slmInfos[0].Resolution)
                            {
                                TaskDialog.ShowError(DataExplorer.Properties.Resources.Error_ResolutionsNotMatching, DataExplorer.Properties.Resources.Error_Import);
                                return null;
                            }

                            if (slmInfo.Mids != slmInfos[0].Mids)
                            {
                                TaskDialog.ShowError(DataExplorer.Properties.Resources.Error_LevelsNotMatching, DataExplorer.Properties.Resources.Error_Import);
                                return null;
                            }

                            // Finds the insertion point that keeps slmInfos ordered by start date
                            // while classifying overlaps. Ending at or before another file's start
                            // inserts before it, and starting at or after its end moves on.
                            // Overlapping another file's start warns and inserts before it;
                            // overlapping its end warns and moves on. Any other overlap, such as
                            // one range inside another or an equal start time, is an error. For
                            // example, existing 10:00–12:00 and new 11:00–13:00 warns about 11:00
                            // to 12:00 and places the new file after.
                            int position;

                            for (position = 0; position < slmInfos.Count; position++)
                            {
                                var other = slmInfos[position];

                                if (slmInfo.EndDate <= other.StartDate)
                                {
                                    break;
                                }

                                if (slmInfo.StartDate >= other.EndDate)
                                {
                                    continue;
                                }

                                if (slmInfo.StartDate < other.StartDate && slmInfo.EndDate < other.EndDate)
                                {
                                    TaskDialog.ShowWarning(string.Format("Overlapping dates from {0} to {1}.\nDuplicated time samples will be skipped.", other.StartDate.Value.ToString("yyyy-MM-dd HH:mm:ss.FFF"), slmInfo.EndDate.Value.ToString("yyyy-MM-dd HH:mm:ss.FFF")), DataExplorer.Properties.Resources.Text_Warning);
                                    break;
                                }

                                if (slmInfo.StartDate > other.StartDate && slmInfo.EndDate > other.EndDate)
                                {
                                    TaskDialog.ShowWarning(string.Format("Overlapping dates from {0} to {1}.\nDuplicated time samples will be skipped.", slmInfo.StartDate.Value.ToString("yyyy-MM-dd HH:mm:ss.FFF"), other.EndDate.Value.ToString("yyyy-MM-dd HH:mm:ss.FFF")), DataExplorer.Properties.Resources.Text_Warning);
                                    continue;
                                }

                                TaskDialog.ShowError(DataExplorer.Properties.Resources.Error_DatesOverlapping, DataExplorer.Properties.Resources.Error_Import);
                                return null;
                            }

                            // position equals Count when the file starts after every existing
                            // file, which appends it at the end.
                            slmInfos.Insert(position, slmInfo);
                        }
                        else
                        {
                            slmInfos.Add(slmInfo);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A file that cannot be read is reported and left out, and the remaining
                        // files are still checked.
                        TaskDialog.ShowError(string.Format("{0}\n\n{1}", this.m_ImportFilesFailingLogInterval[index], ex.Message), DataExplorer.Properties.Resources.Error_Import);
                    }
                }
                finally
                {
                    // Runs after every file, including on continue, break and the early returns
                    // inside the try.
                    this.ResetImportStatus();
                }
            }

            if (this.m_CancellationTokenSource.IsCancellationRequested)
            {
                return null;
            }

            if (slmInfos.Count == 0)
            {
                TaskDialog.ShowError(DataExplorer.Properties.Resources.Error_NoValidFiles, DataExplorer.Properties.Resources.Error_Import);
                return null;
            }

            // Only the paths are returned, and ImportProjectsAsync replaces its queue with this
            // ordered list.
            return slmInfos.Select(x => x.Filename).ToList();
        }

        /// <summary>
        /// Returns a project name whose .xldb does not yet exist in the folder, or null. If the
        /// name is taken, the user may choose to overwrite. Yes deletes the existing .xldb and
        /// reuses the name; if the delete fails, the error is shown and null is returned. No tries
        /// "name (1)" up to "name (999)" and returns the first free one, for example "Test (2)"
        /// when Test and Test (1) exist. It returns null when all of these are taken.
        /// </summary>
        private static string GetUniqueProjectName(string folder, string projectName)
        {
            var projectFile = Path.Combine(folder, projectName + ".xldb");

            if (!File.Exists(projectFile))
            {
                return projectName;
            }

            if (TaskDialog.Show(Application.Current.MainWindow, Application.Current.MainWindow.Title, DataExplorer.Properties.Resources.Text_ProjectAlreadyExists, string.Format(DataExplorer.Properties.Resources.Text_ProjectAlreadyExistsOverwrite, projectName), string.Empty, string.Empty, null, MessageBoxButton.YesNo, MessageBoxResult.Yes, CustomDialogIcons.Question) == MessageBoxResult.Yes)
            {
                try
                {
                    File.Delete(projectFile);

                    return projectName;
                }
                catch (Exception ex)
                {
                    TaskDialog.ShowError(ex.Message, DataExplorer.Properties.Resources.Error_Overwrite);

                    return null;
                }
            }

            // Only the .xldb file is tested for each candidate name, not a folder of the same
            // name.
            for (var number = 1; number < 1000; number++)
            {
                var newName = string.Format("{0} ({1})", projectName, number);

                if (!File.Exists(Path.Combine(folder, newName + ".xldb")))
                {
                    return newName;
                }
            }

            return null;
        }

        /// <summary>
        /// Asks the data context for the file's license status and returns true when the file may
        /// be imported. NotASoundLevelMeter and NoLogData show an error. NotLicensed triggers an
        /// online check, whose result HandleLicenseStatus turns into a decision and a message. Any
        /// other status is refused without a message.
        /// </summary>
        private async Task<bool> CheckLicenseAsync(string fileName, bool isXl2)
        {
            var dataContext = this.DataContext as LoadProjectDataContext;
            if (dataContext == null)
            {
                return false;
            }

            switch (dataContext.CheckLicense(fileName, isXl2))
            {
                case SlmFile.LicenseStatus.Valid:
                    break;

                case SlmFile.LicenseStatus.NotASoundLevelMeter:
                    TaskDialog.ShowError(string.Format(DataExplorer.Properties.Resources.Error_FileIsNotASoundLevelMeter, fileName));
                    return false;

                case SlmFile.LicenseStatus.NoLogData:
                    TaskDialog.Show(Application.Current.MainWindow, Application.Current.MainWindow.Title, DataExplorer.Properties.Resources.Text_Error, string.Format(DataExplorer.Properties.Resources.Error_FileContainsNoLogData, fileName), string.Empty, string.Empty, new HelpDataContext { ContextId = 6000 }, MessageBoxButton.OK, MessageBoxResult.OK, CustomDialogIcons.Stop);
                    return false;

                case SlmFile.LicenseStatus.NotLicensed:
                    if (SlmFile.CurrentFileInformation == null && isXl2)
                    {
                        dataContext.ReadFileInformation(fileName);
                    }

                    // The status text stays visible during the online check and is cleared only
                    // after any result dialog from HandleLicenseStatus has closed.
                    this.txtStatus.Text = DataExplorer.Properties.Resources.Text_CheckingMyTordeZoForLicense;

                    var status = await dataContext.CheckLicenseOnlineAsync().ConfigureAwait(true);

                    var isValid = this.HandleLicenseStatus(status, dataContext.GetInstrumentName());

                    this.txtStatus.Text = string.Empty;

                    if (!isValid)
                    {
                        return false;
                    }

                    break;

                default:
                    return false;
            }

            // Only accepted files reach this point, so m_LicensingPerFile ends up holding exactly
            // the files that ImportProjectsAsync may parse in single-project mode.
            if (this.OneSingleProject)
            {
                this.m_LicensingPerFile[fileName] = SlmFile.CurrentFileInformation;
            }

            return true;
        }

        /// <summary>
        /// Maps an online license status to an import decision, showing a dialog for each named
        /// refusal. Values outside the named cases are read as remaining days.
        /// </summary>
        private bool HandleLicenseStatus(SlmFile.LicenseStatus status, string instrumentName)
        {
            switch (status)
            {
                case SlmFile.LicenseStatus.Valid:
                    return true;

                case SlmFile.LicenseStatus.NotLicensed:
                    TaskDialog.Show(Application.Current.MainWindow, Application.Current.MainWindow.Title, DataExplorer.Properties.Resources.Error_DataImportNotSupported, string.Format(DataExplorer.Properties.Resources.Error_NoDataExplorerOption + "\n", instrumentName), string.Empty, string.Empty, new GetLicenseDataContext(), MessageBoxButton.OK, MessageBoxResult.OK, CustomDialogIcons.Stop);
                    return false;

                case SlmFile.LicenseStatus.Error:
                    TaskDialog.Show(Application.Current.MainWindow, Application.Current.MainWindow.Title, DataExplorer.Properties.Resources.Error_Licensing, string.Format(DataExplorer.Properties.Resources.Error_UnableToValidateDataExplorerOption + "\n", instrumentName), string.Empty, string.Empty, null, MessageBoxButton.OK, MessageBoxResult.OK, CustomDialogIcons.Stop);
                    return false;

                case SlmFile.LicenseStatus.TrialExpired:
                    TaskDialog.Show(Application.Current.MainWindow, Application.Current.MainWindow.Title, DataExplorer.Properties.Resources.Error_TrialPeriodExpired, string.Format(DataExplorer.Properties.Resources.Error_TrialPeriodExpiredFor + "\n", instrumentName), string.Empty, string.Empty, new GetLicenseDataContext(), MessageBoxButton.OK, MessageBoxResult.OK, CustomDialogIcons.Stop);
                    return false;

                case SlmFile.LicenseStatus.UnsupportedLicensing:
                    TaskDialog.Show(Application.Current.MainWindow, Application.Current.MainWindow.Title, DataExplorer.Properties.Resources.Error_UnsupportedLicensing, DataExplorer.Properties.Resources.Error_CheckForDataExplorerUpdate, string.Empty, string.Empty, null, MessageBoxButton.OK, MessageBoxResult.OK, CustomDialogIcons.Stop);
                    return false;

                case SlmFile.LicenseStatus.NoConnection:
                    TaskDialog.Show(Application.Current.MainWindow, Application.Current.MainWindow.Title, DataExplorer.Properties.Resources.Error_UnableToConnectMyTordeZo, string.Format(DataExplorer.Properties.Resources.Error_NoDataExplorerOptionInstalled, instrumentName), string.Empty, string.Empty, null, MessageBoxButton.OK, MessageBoxResult.OK, CustomDialogIcons.Stop);
                    return false;

                default:
                    // Remaining days from 1 to 370 accept the file, and anything else refuses it
                    // without a message. For example, 12 returns true, while 0 or 400 returns
                    // false.
                    var remainingDays = (int)status;

                    if (remainingDays <= 0 || remainingDays > 370)
                    {
                        return false;
                    }

                    // Below 31 days, the expiry notice appears once per instrument per import run.
                    // For example, two files from the same instrument at 12 days show the notice
                    // only for the first file.
                    if (remainingDays < 31 && !this.m_ImportFilesWithMatchingLicense.Contains(instrumentName))
                    {
                        this.m_ImportFilesWithMatchingLicense.Add(instrumentName);

                        TaskDialog.Show(Application.Current.MainWindow, Application.Current.MainWindow.Title, DataExplorer.Properties.Resources.Text_TrialPeriod, string.Format(DataExplorer.Properties.Resources.Text_TrialPeriodWillExpireIn + "\n", instrumentName, remainingDays), string.Empty, string.Empty, new GetLicenseDataContext(), MessageBoxButton.OK, MessageBoxResult.OK, CustomDialogIcons.Information);
                    }

                    return true;
            }
        }

        /// <summary>
        /// Locks the menu, navigation bar, list and import button, and swaps the Load button for
        /// Cancel while an import runs. OnClosing and GetDroppedImportFiles test the visible
        /// progress bar to detect a running import.
        /// </summary>
        private void ProgressBarShow()
        {
            this.mainMenu.IsEnabled = false;
            this.navigationBar.IsEnabled = false;
            this.lstView.IsEnabled = false;
            this.BtnImport.IsEnabled = false;
            this.btnLoad.Visibility = Visibility.Collapsed;
            this.btnCancel.Visibility = Visibility.Visible;
            this.btnCancel.IsEnabled = true;
            this.btnOneSingleProject.Visibility = Visibility.Collapsed;
            this.progressBar.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Restores the controls. Hidden rather than Collapsed keeps the progress bar's layout
        /// space, so the view does not jump.
        /// </summary>
        private void ProgressBarHide()
        {
            this.mainMenu.IsEnabled = true;
            this.navigationBar.IsEnabled = true;
            this.lstView.IsEnabled = true;
            this.BtnImport.IsEnabled = true;
            this.btnLoad.Visibility = Visibility.Visible;
            this.btnCancel.Visibility = Visibility.Collapsed;
            this.btnOneSingleProject.Visibility = Visibility.Visible;
            this.progressBar.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Null when nothing is selected or the selection is not an XldbFileSystemInfo.
        /// </summary>
        private XldbFileSystemInfo GetSelectedProject()
        {
            return this.lstView.SelectedItem as XldbFileSystemInfo;
        }

        /// <summary>
        /// Enables the commands that need a selected project or folder.
        /// </summary>
        private void OnSelectedProjectCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.GetSelectedProject() != null;
        }

        /// <summary>
        /// Copy to is enabled only for a selected project file, not for a folder.
        /// </summary>
        private void OnCopyToCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            var fileInfo = this.GetSelectedProject();
            if (fileInfo == null)
            {
                e.CanExecute = false;
                return;
            }

            e.CanExecute = fileInfo.FileSystemInfo is FileInfo;
        }

        /// <summary>
        /// Up is enabled while the current folder has a parent, so it is disabled at a drive root.
        /// Without a data context, CanExecute stays false.
        /// </summary>
        private void OnFolderUpCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            var dataContext = this.DataContext as LoadProjectDataContext;
            if (dataContext == null)
            {
                return;
            }

            var directory = new DirectoryInfo(dataContext.Folder);

            e.CanExecute = directory.Parent != null;
        }

        /// <summary>
        /// Copies the selected project to the folder given as the command parameter, which the
        /// folder entries of the copy menu set. Without a parameter, as from the Select folder
        /// entry, the target folder is picked in a dialog. The file is re-checked on disk first
        /// because the listing may be stale.
        /// </summary>
        private void OnCopyToExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var fileInfo = this.GetSelectedProject();
            if (fileInfo == null)
            {
                return;
            }

            var projectFile = fileInfo.FileSystemInfo as FileInfo;
            if (projectFile == null)
            {
                return;
            }

            projectFile.Refresh();

            if (!projectFile.Exists)
            {
                TaskDialog.ShowError(string.Format(DataExplorer.Properties.Resources.Error_SelectedFileIsNotAvailable, projectFile.Name));

                return;
            }

            var dataContext = this.DataContext as LoadProjectDataContext;
            if (dataContext == null)
            {
                return;
            }

            if (e.Parameter != null)
            {
                this.CopyProjectToFolder(projectFile, e.Parameter.ToString());

                return;
            }

            using (var dialog = new CommonOpenFileDialog { IsFolderPicker = true, InitialDirectory = dataContext.Folder })
            {
                if (dialog.ShowDialog(Window.GetWindow(this)) != CommonFileDialogResult.Ok)
                {
                    return;
                }

                // If the selection cannot be turned into a shell object, the error is shown and
                // the copy is abandoned.
                ShellObject shellObject = null;
                try
                {
                    shellObject = dialog.FileAsShellObject;
                }
                catch
                {
                    TaskDialog.ShowError(DataExplorer.Properties.Resources.Error_CouldNotCreateShellObject);
                }

                if (shellObject == null)
                {
                    return;
                }

                // ParsingName gives the chosen folder's path, and the shell object is released
                // right after it is read.
                var targetFolder = shellObject.ParsingName;

                shellObject.Dispose();

                this.CopyProjectToFolder(projectFile, targetFolder);
            }
        }

        /// <summary>
        /// Lets the user pick a new current folder, reloads the list and focuses it when it has
        /// items. OnTextBlockMouseDown also calls this with null event arguments, which are not
        /// used.
        /// </summary>
        private async void OnBrowseClick(object sender, RoutedEventArgs e)
        {
            var dataContext = this.DataContext as LoadProjectDataContext;
            if (dataContext == null)
            {
                return;
            }

            using (var dialog = new CommonOpenFileDialog { IsFolderPicker = true, InitialDirectory = dataContext.Folder })
            {
                if (dialog.ShowDialog(Window.GetWindow(this)) != CommonFileDialogResult.Ok)
                {
                    return;
                }

                ShellObject shellObject = null;
                try
                {
                    shellObject = dialog.FileAsShellObject;
                }
                catch
                {
                    TaskDialog.ShowError(DataExplorer.Properties.Resources.Error_CouldNotCreateShellObject);
                }

                if (shellObject == null)
                {
                    return;
                }

                dataContext.Folder = shellObject.ParsingName;

                shellObject.Dispose();

                await this.RefreshProjectsAsync(dataContext).ConfigureAwait(true);

                if (this.lstView.HasItems)
                {
                    this.lstView.Focus();
                }
            }
        }

        /// <summary>
        /// Switches to the data context's default folder and reloads the list.
        /// </summary>
        private async void OnDefaultFolderClick(object sender, RoutedEventArgs e)
        {
            var dataContext = this.DataContext as LoadProjectDataContext;
            if (dataContext == null)
            {
                return;
            }

            dataContext.GotoDefaultFolder();

            await this.RefreshProjectsAsync(dataContext).ConfigureAwait(true);

            if (this.lstView.HasItems)
            {
                this.lstView.Focus();
            }
        }

        /// <summary>
        /// Moves to the parent folder and, in the parent's listing, selects the folder just left,
        /// so keyboard navigation continues from there.
        /// </summary>
        private async void OnFolderUpExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var dataContext = this.DataContext as LoadProjectDataContext;
            if (dataContext == null)
            {
                return;
            }

            var directory = new DirectoryInfo(dataContext.Folder);

            if (directory.Parent == null)
            {
                return;
            }

            dataContext.Folder = directory.Parent.FullName;

            await this.RefreshProjectsAsync(dataContext).ConfigureAwait(true);

            if (this.lstView.HasItems)
            {
                // directory still holds the folder that was left, so it is matched by full path
                // among the parent's folder entries.
                var previousFolder = dataContext.Projects.FirstOrDefault(x => x.FileSystemInfo.FullName == directory.FullName && x.FileSystemInfo is DirectoryInfo);

                if (previousFolder != null)
                {
                    this.lstView.SelectedItem = previousFolder;
                }

                this.FocusListView();
            }
        }

        /// <summary>
        /// Creates a subfolder of the current folder with a name entered in a RenameWindow. An
        /// existing name is refused. The list is then reloaded with the new folder selected.
        /// </summary>
        private async void OnNewFolderClick(object sender, RoutedEventArgs e)
        {
            var dataContext = this.DataContext as LoadProjectDataContext;
            if (dataContext == null)
            {
                return;
            }

            var renameWindow = new RenameWindow();

            renameWindow.Title = DataExplorer.Properties.Resources.Text_Folder;
            renameWindow.Owner = Application.Current.MainWindow;

            var dialogResult = renameWindow.ShowDialog();

            if (dialogResult != true || string.IsNullOrEmpty(renameWindow.NameString))
            {
                return;
            }

            DirectoryInfo newDirectory;

            // A name the file system refuses, or a folder without write permission, is reported
            // and nothing is created.
            try
            {
                var newFolder = Path.Combine(new DirectoryInfo(dataContext.Folder).FullName, renameWindow.NameString);

                newDirectory = new DirectoryInfo(newFolder);

                if (newDirectory.Exists)
                {
                    TaskDialog.ShowError(string.Format(DataExplorer.Properties.Resources.Error_FolderAlreadyExists, renameWindow.NameString));

                    return;
                }

                Directory.CreateDirectory(newFolder);
            }
            catch (Exception exception)
            {
                TaskDialog.ShowError(exception.Message);

                return;
            }

            await this.RefreshProjectsAsync(dataContext).ConfigureAwait(true);

            if (this.lstView.HasItems)
            {
                var createdFolder = dataContext.Projects.FirstOrDefault(x => x.FileSystemInfo.FullName == newDirectory.FullName && x.FileSystemInfo is DirectoryInfo);

                if (createdFolder != null)
                {
                    this.lstView.SelectedItem = createdFolder;
                }

                this.FocusListView();
            }
        }

        private void OnOpenInExplorerClick(object sender, RoutedEventArgs e)
        {
            var dataContext = this.DataContext as LoadProjectDataContext;
            if (dataContext == null)
            {
                return;
            }

            // With shell execute, a folder path opens in the shell's default handler for folders.
            new Process { StartInfo = { UseShellExecute = true, FileName = dataContext.Folder } }.Start();
        }

        private async void OnOpenExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            await this.OpenSelectedProjectAsync().ConfigureAwait(true);
        }

        /// <summary>
        /// A project file is opened by raising ProjectOpened, after stopping any audio and adding
        /// the file to the jump list's recent items. A folder becomes the current folder instead. A
        /// project file that has vanished from disk is reported and not opened.
        /// </summary>
        private async Task OpenSelectedProjectAsync()
        {
            var fileInfo = this.GetSelectedProject();
            if (fileInfo == null)
            {
                return;
            }

            var projectFile = fileInfo.FileSystemInfo as FileInfo;
            if (projectFile != null)
            {
                projectFile.Refresh();

                if (!projectFile.Exists)
                {
                    TaskDialog.ShowError(string.Format(DataExplorer.Properties.Resources.Error_SelectedFileIsNotAvailable, projectFile.Name));

                    return;
                }

                // Playback is stopped before opening, and the item's playing mark is cleared.
                if (this.m_MediaPlayer != null && this.m_MediaPlayer.IsPlaying)
                {
                    this.m_MediaPlayer.Stop();
                    this.m_MediaPlayerXldbFileSystemInfo.IsPlaying = false;
                    this.m_MediaPlayerXldbFileSystemInfo = null;
                }

                JumpList.AddToRecentCategory(projectFile.FullName);

                this.NotifyProjectOpened(projectFile);

                return;
            }

            var directory = fileInfo.FileSystemInfo as DirectoryInfo;
            if (directory != null)
            {
                var dataContext = this.DataContext as LoadProjectDataContext;
                if (dataContext == null)
                {
                    return;
                }

                dataContext.Folder = directory.FullName;

                await this.RefreshProjectsAsync(dataContext).ConfigureAwait(true);

                if (this.lstView.HasItems)
                {
                    this.lstView.Focus();
                }
            }
        }

        /// <summary>
        /// Opens the project only when the double-click hit an item container, so double-clicks on
        /// headers or empty space are ignored.
        /// </summary>
        private async void OnListViewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var itemsControl = sender as ItemsControl;
            var originalSource = e.OriginalSource as DependencyObject;

            if (itemsControl == null || originalSource == null)
            {
                return;
            }

            var container = ItemsControl.ContainerFromElement(itemsControl, originalSource);

            if (container == null || ReferenceEquals(container, DependencyProperty.UnsetValue))
            {
                return;
            }

            await this.OpenSelectedProjectAsync().ConfigureAwait(true);
        }

        /// <summary>
        /// Rebuilds the copy-to submenu each time it opens. A Select folder entry comes first;
        /// then, after a separator, one entry per subfolder of the current folder, with its path as
        /// the command parameter. With no subfolders, the menu holds only the first entry.
        /// </summary>
        private void OnMenuOpenLatestProjectsAsync(object sender, RoutedEventArgs e)
        {
            var menuItem = sender as MenuItem;
            if (menuItem != null)
            {
                menuItem.Items.Clear();

                var dataContext = this.DataContext as LoadProjectDataContext;
                if (dataContext == null)
                {
                    return;
                }

                menuItem.Items.Add(new MenuItem { Command = ApplicationCommands.CopyTo, Header = DataExplorer.Properties.Resources.Command_SelectFolder });

                var folders = dataContext.Projects.Where(x => x.IsDirectory).ToList();
                if (folders.Count == 0)
                {
                    return;
                }

                menuItem.Items.Add(new Separator());

                foreach (var folder in folders)
                {
                    // Underscores are doubled so the menu shows them literally instead of treating
                    // them as access keys.
                    menuItem.Items.Add(new MenuItem { Command = ApplicationCommands.CopyTo, CommandParameter = folder.FileSystemInfo.FullName, Header = folder.FileSystemInfo.Name.Replace("_", "__") });
                }
            }
        }

        /// <summary>
        /// Copies a project, meaning its .xldb file plus the sibling folder of the same base name,
        /// into targetFolder. An existing target is overwritten only after confirmation. The copy
        /// runs on a worker thread while this control is disabled and an ImportingWindow is shown.
        /// Both outcomes are posted back to the dispatcher to close that window, report the result
        /// and re-enable the control.
        /// </summary>
        private void CopyProjectToFolder(FileInfo file, string targetFolder)
        {
            var nameWithoutExtension = Path.GetFileNameWithoutExtension(file.Name);

            var oldFolder = Path.Combine(file.Directory.FullName, nameWithoutExtension);

            var newFile = Path.Combine(targetFolder, file.Name);

            var newFolder = Path.Combine(targetFolder, nameWithoutExtension);

            // A plain string comparison: copying Folder\Test.xldb into Folder gives the same path,
            // so nothing is done.
            if (newFile == file.FullName)
            {
                return;
            }

            this.txtStatus.Text = string.Empty;

            try
            {
                if (File.Exists(newFile))
                {
                    if (TaskDialog.Show(Application.Current.MainWindow, Application.Current.MainWindow.Title, DataExplorer.Properties.Resources.Text_ProjectAlreadyExists, string.Format(DataExplorer.Properties.Resources.Text_DestinationProjectAlreadyExistsOverwrite, newFile), string.Empty, string.Empty, null, MessageBoxButton.YesNo, MessageBoxResult.Yes, CustomDialogIcons.Question) == MessageBoxResult.No)
                    {
                        return;
                    }

                    if (Directory.Exists(newFolder))
                    {
                        foreach (var partOfName in Directory.GetFiles(newFolder, "*.*", SearchOption.TopDirectoryOnly).ToList())
                        {
                            File.Delete(partOfName);
                        }

                        // Directory.Delete without recursion throws if anything is left in the
                        // folder, such as a subfolder. The catch reports this, and nothing is
                        // copied.
                        Directory.Delete(newFolder);
                    }

                    File.Delete(newFile);
                }
            }
            catch (Exception exception)
            {
                TaskDialog.ShowError(exception.Message);
                return;
            }

            this.txtStatus.Text = string.Format(DataExplorer.Properties.Resources.Text_Copying, nameWithoutExtension);

            this.IsEnabled = false;

            var importingWindow = new ImportingWindow
            {
                Owner = Window.GetWindow(this),
                txtMessage = { Text = DataExplorer.Properties.Resources.Text_CopyingProject }
            };

            importingWindow.Show();

            this.IsCopying = true;

            // The task is not awaited, so this method returns at once and the closing code runs
            // later on the dispatcher. Only the top-level files of the project folder are copied.
            // File.Copy without overwrite throws if a target file already exists, which lands in
            // the catch.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    if (Directory.Exists(oldFolder))
                    {
                        Directory.CreateDirectory(newFolder);

                        foreach (var item in Directory.GetFiles(oldFolder, "*.*", SearchOption.TopDirectoryOnly))
                        {
                            File.Copy(item, Path.Combine(newFolder, Path.GetFileName(item)));
                        }
                    }

                    // The .xldb is copied after its folder's files.
                    File.Copy(file.FullName, newFile);

                    this.IsCopying = false;

                    this.Dispatcher.BeginInvoke(
                        new Action(
                            () =>
                                {
                                    importingWindow.Close();

                                    TaskDialog.ShowInformation(DataExplorer.Properties.Resources.Text_CopyCompletedSuccessfully);

                                    this.IsEnabled = true;

                                    this.txtStatus.Text = string.Empty;
                                }));
                }
                catch (Exception ex)
                {
                    this.IsCopying = false;

                    this.Dispatcher.BeginInvoke(
                        new Action(
                            () =>
                                {
                                    importingWindow.Close();

                                    TaskDialog.ShowError(ex.Message);

                                    this.IsEnabled = true;

                                    this.txtStatus.Text = string.Empty;
                                }));
                }
            });
        }

        /// <summary>
        /// Lets the user pick one or more measurement files or archives, and choose in an added
        /// radio group between one project per file and one single project. Cancelling the dialog
        /// refreshes the list instead. On OK, the choice and the folder of the first file are saved
        /// before the import runs.
        /// </summary>
        private async void OnMenuLoadXldbFileClick(object sender, RoutedEventArgs e)
        {
            if (!Directory.Exists(this.m_DefaultImportFolder))
            {
                this.m_DefaultImportFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            }

            using (var dialog = new CommonOpenFileDialog())
            {
                dialog.InitialDirectory = this.m_DefaultImportFolder;
                // A fixed client identifier makes the shell keep this dialog's remembered state
                // separate from the application's other file dialogs.
                dialog.CookieIdentifier = new Guid("598428EE-3FA3-4AE2-BF05-F0D49B559AE1");
                dialog.Title = DataExplorer.Properties.Resources.Text_ImportFile;

                // Produces "*.xl2;*.xl2r;*.xl3;*.zip", used as both the filter's display name and
                // its pattern.
                var filter = string.Join(";", s_CheckExtensions.Select(x => "*" + x));

                dialog.Filters.Add(new CommonFileDialogFilter(filter, filter) { ShowExtensions = false });

                dialog.Multiselect = true;

                dialog.EnsureFileExists = true;

                var commonFileDialogGroupBox = new CommonFileDialogGroupBox(DataExplorer.Properties.Resources.Text_Create);

                var commonFileDialogRadioButtonList = new CommonFileDialogRadioButtonList("RadioButtonOptions");
                commonFileDialogRadioButtonList.Items.Add(new CommonFileDialogRadioButtonListItem(DataExplorer.Properties.Resources.Text_OneProjectPerFile));
                commonFileDialogRadioButtonList.Items.Add(new CommonFileDialogRadioButtonListItem(DataExplorer.Properties.Resources.Text_OneSingleProject));
                // Index 0 is one project per file and index 1 is one single project; the dialog
                // opens on the current setting.
                commonFileDialogRadioButtonList.SelectedIndex = this.OneSingleProject ? 1 : 0;
                commonFileDialogGroupBox.Items.Add(commonFileDialogRadioButtonList);
                dialog.Controls.Add(commonFileDialogGroupBox);

                if (dialog.ShowDialog(Window.GetWindow(this)) != CommonFileDialogResult.Ok)
                {
                    await this.RefreshAsync().ConfigureAwait(true);

                    return;
                }

                this.OneSingleProject = commonFileDialogRadioButtonList.SelectedIndex == 1;

                this.m_ImportFilesFailingLogInterval = dialog.FileNames.ToList();

                this.SaveLastImportFolder(new FileInfo(this.m_ImportFilesFailingLogInterval.First()).DirectoryName);

                this.ProgressBarShow();

                await this.ImportProjectsAsync().ConfigureAwait(true);

                this.ProgressBarHide();
            }
        }

        /// <summary>
        /// Downloads demo data into the current folder through a modal window, then reloads the
        /// list whether or not anything was downloaded.
        /// </summary>
        private async void OnMenuDownloadDemoDataClick(object sender, RoutedEventArgs e)
        {
            var dataContext = this.DataContext as LoadProjectDataContext;
            if (dataContext == null)
            {
                return;
            }

            var downloadDemoDataWindow = new DownloadDemoDataWindow { Owner = Application.Current.MainWindow };
            var downloadDemoDataContext = downloadDemoDataWindow.DataContext as DownloadDemoDataContext;

            if (downloadDemoDataContext == null)
            {
                return;
            }

            downloadDemoDataContext.TargetDir = dataContext.Folder;
            downloadDemoDataWindow.ShowDialog();

            await this.RefreshProjectsAsync(dataContext).ConfigureAwait(true);
        }

        /// <summary>
        /// Imports from one or more picked folders. The first picked folder becomes the default
        /// import folder, and the radio choice is saved with it.
        /// </summary>
        private async void OnMenuLoadSingleFolderClick(object sender, RoutedEventArgs e)
        {
            if (!Directory.Exists(this.m_DefaultImportFolder))
            {
                this.m_DefaultImportFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            }

            using (var dialog = new CommonOpenFileDialog())
            {
                dialog.InitialDirectory = this.m_DefaultImportFolder;
                dialog.Title = DataExplorer.Properties.Resources.Text_ImportFolder;
                dialog.IsFolderPicker = true;
                dialog.Multiselect = true;

                var commonFileDialogGroupBox = new CommonFileDialogGroupBox(DataExplorer.Properties.Resources.Text_Create);

                var commonFileDialogRadioButtonList = new CommonFileDialogRadioButtonList("RadioButtonOptions");
                commonFileDialogRadioButtonList.Items.Add(new CommonFileDialogRadioButtonListItem(DataExplorer.Properties.Resources.Text_OneProjectPerFile));
                commonFileDialogRadioButtonList.Items.Add(new CommonFileDialogRadioButtonListItem(DataExplorer.Properties.Resources.Text_OneSingleProject));
                commonFileDialogRadioButtonList.SelectedIndex = this.OneSingleProject ? 1 : 0;
                commonFileDialogGroupBox.Items.Add(commonFileDialogRadioButtonList);
                dialog.Controls.Add(commonFileDialogGroupBox);

                if (dialog.ShowDialog(Window.GetWindow(this)) != CommonFileDialogResult.Ok)
                {
                    return;
                }

                this.OneSingleProject = commonFileDialogRadioButtonList.SelectedIndex == 1;

                // GetImportFiles collects every accepted file in the folders and their subfolders.
                // An empty result still goes through ImportProjectsAsync: in per-file mode nothing
                // happens, and in single-project mode it reports that no valid files were found.
                this.m_ImportFilesFailingLogInterval = GetImportFiles(dialog.FileNames.ToArray());

                this.SaveLastImportFolder(dialog.FileNames.First());

                this.ProgressBarShow();

                await this.ImportProjectsAsync().ConfigureAwait(true);

                this.ProgressBarHide();
            }
        }

        /// <summary>
        /// Saves the folder and the current OneSingleProject choice together, so the next import
        /// dialog opens there with the same option.
        /// </summary>
        private void SaveLastImportFolder(string folder)
        {
            this.m_DefaultImportFolder = folder;
            Settings.Default.LastImportFolder = this.m_DefaultImportFolder;
            Settings.Default.OneSingleProject = this.OneSingleProject;
            Settings.Default.Save();
        }

        /// <summary>
        /// Toggles the merge option from its button and saves it at once.
        /// </summary>
        private void OnOneSingleProjectClick(object sender, RoutedEventArgs e)
        {
            this.OneSingleProject = !this.OneSingleProject;
            Settings.Default.OneSingleProject = this.OneSingleProject;
            Settings.Default.Save();
        }

        /// <summary>
        /// Escape anywhere in the control cancels a running import. Outside an import, it only
        /// disables the hidden Cancel button, and ProgressBarShow enables it again.
        /// </summary>
        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.CancelImport();
            }
        }

        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            this.CancelImport();
        }

        private async void OnRefreshExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            await this.RefreshAsync().ConfigureAwait(true);
        }

        /// <summary>
        /// Focuses the list and, when something is selected, scrolls it into view. Returns whether
        /// the list itself took focus.
        /// </summary>
        public bool FocusListView()
        {
            var success = this.lstView.Focus();

            if (this.lstView.SelectedItem != null)
            {
                this.lstView.ScrollIntoView(this.lstView.SelectedItem);

                // UpdateLayout generates the item container now, so the queued action can find and
                // focus the selected row, and keyboard navigation starts from it.
                this.lstView.UpdateLayout();

                this.Dispatcher.BeginInvoke(
                    DispatcherPriority.Input,
                    new Action(
                        () =>
                            {
                                var item = this.lstView.ItemContainerGenerator.ContainerFromItem(this.lstView.SelectedItem) as UIElement;

                                item?.Focus();
                            }));
            }

            return success;
        }

        /// <summary>
        /// A double-click on the folder text opens the folder browser; single clicks are ignored.
        /// </summary>
        private void OnTextBlockMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount != 2)
            {
                return;
            }

            this.OnBrowseClick(sender, null);

            e.Handled = true;
        }

        /// <summary>
        /// Returns the importable files in a file drop, or an empty list when the data is not a
        /// file drop or an import is running. Only the drop itself passes true, which remembers the
        /// first item's folder; drag enter and drag over only test.
        /// </summary>
        private List<string> GetDroppedImportFiles(DragEventArgs e, bool saveImportFolder)
        {
            if (!e.Data.GetDataPresent(DataFormats.FileDrop) || this.progressBar.Visibility == Visibility.Visible)
            {
                return new List<string>();
            }

            var droppedFiles = e.Data.GetData(DataFormats.FileDrop) as string[];

            if (saveImportFolder)
            {
                this.SaveLastImportFolder(new FileInfo(droppedFiles.First()).DirectoryName);
            }

            if (droppedFiles != null)
            {
                return GetImportFiles(droppedFiles);
            }

            return new List<string>();
        }

        /// <summary>
        /// Expands the given paths. Existing files are kept when their extension is accepted,
        /// regardless of case. Existing folders are searched recursively, and anything else is
        /// ignored. For example, [a.XL2, notes.txt, folderX] gives a.XL2 plus every accepted file
        /// under folderX.
        /// </summary>
        private static List<string> GetImportFiles(string[] paths)
        {
            if (paths == null)
            {
                return new List<string>();
            }

            var importFiles = new List<string>();

            foreach (var path in paths)
            {
                if (File.Exists(path))
                {
                    var extension = Path.GetExtension(path);

                    if (extension != null && s_CheckExtensions.Contains(extension.ToLowerInvariant()))
                    {
                        importFiles.Add(path);
                    }
                }
                else if (Directory.Exists(path))
                {
                    importFiles.AddRange(GetFilesByExtensions(new DirectoryInfo(path), s_CheckExtensions, SearchOption.AllDirectories));
                }
            }

            return importFiles;
        }

        /// <summary>
        /// Runs one search per extension pattern, keeps only files whose lower-cased extension is
        /// in the list, and drops paths returned by more than one pattern. The result is lazy, so
        /// the folder is searched only when it is enumerated.
        /// </summary>
        private static IEnumerable<string> GetFilesByExtensions(DirectoryInfo directory, List<string> extensions, SearchOption searchOption)
        {
            return extensions
                .SelectMany(ext => directory.GetFiles("*" + ext, searchOption))
                .Where(x => extensions.Contains(x.Extension.ToLowerInvariant()))
                .Select(x => x.FullName)
                .Distinct();
        }

        /// <summary>
        /// Shows the copy cursor only when the drag holds at least one importable file and no
        /// import runs.
        /// </summary>
        private void OnListViewDragEnter(object sender, DragEventArgs e)
        {
            e.Effects = this.GetDroppedImportFiles(e, false).Any() ? DragDropEffects.Copy : DragDropEffects.None;
            e.Handled = true;
        }

        /// <summary>
        /// Re-evaluated on every move. Marking the event handled keeps the list view's own drag
        /// handling from overriding the effect.
        /// </summary>
        private void OnListViewDragOver(object sender, DragEventArgs e)
        {
            e.Effects = this.GetDroppedImportFiles(e, false).Any() ? DragDropEffects.Copy : DragDropEffects.None;
            e.Handled = true;
        }

        /// <summary>
        /// The import queue is taken from the drop, and a drop with nothing importable is ignored.
        /// </summary>
        private async void OnListViewDrop(object sender, DragEventArgs e)
        {
            this.m_ImportFilesFailingLogInterval = this.GetDroppedImportFiles(e, true);

            if (!this.m_ImportFilesFailingLogInterval.Any())
            {
                return;
            }

            this.ProgressBarShow();

            await this.ImportProjectsAsync().ConfigureAwait(true);

            this.ProgressBarHide();
        }

        /// <summary>
        /// Deletes the selected project or folder after confirmation. Errors are shown, and the
        /// list is reloaded in every case.
        /// </summary>
        private async void OnDeleteExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var dataContext = this.DataContext as LoadProjectDataContext;
            if (dataContext == null)
            {
                return;
            }

            var fileInfo = this.GetSelectedProject();
            if (fileInfo == null)
            {
                return;
            }

            var projectFile = fileInfo.FileSystemInfo as FileInfo;
            if (projectFile != null)
            {
                projectFile.Refresh();

                var projectName = Path.GetFileNameWithoutExtension(projectFile.Name);

                if (TaskDialog.ShowYesNoQuestion(string.Format(DataExplorer.Properties.Resources.Text_AreYouSureToDeleteProject, projectName), DataExplorer.Properties.Resources.Text_DeleteProject) != MessageBoxResult.Yes)
                {
                    return;
                }

                try
                {
                    this.StopVoicePlayingForDeletingItem(fileInfo);

                    projectFile.Delete();

                    var projectDirectory = Path.Combine(projectFile.Directory.FullName, projectName);

                    if (Directory.Exists(projectDirectory))
                    {
                        // Deleting a project removes its .xldb first, then the files with
                        // SlmFile.PartExtensions directly inside its sibling folder. Audio playing
                        // from the project is stopped beforehand.
                        foreach (var filePart in SlmFile.PartExtensions.SelectMany(ext => Directory.GetFiles(projectDirectory, "*" + ext, SearchOption.TopDirectoryOnly)))
                        {
                            File.Delete(filePart);
                        }

                        // The folder is removed only when nothing else is left in it; otherwise a
                        // warning names it and it stays.
                        if (Directory.GetFileSystemEntries(projectDirectory).Any())
                        {
                            TaskDialog.ShowWarning(string.Format(DataExplorer.Properties.Resources.Text_UnableToDeleteFolder, projectDirectory), DataExplorer.Properties.Resources.Text_DeleteProject);
                        }
                        else
                        {
                            Directory.Delete(projectDirectory, true);
                        }
                    }

                    await this.RefreshProjectsAsync(dataContext).ConfigureAwait(true);

                    CommandManager.InvalidateRequerySuggested();
                }
                catch (Exception ex)
                {
                    TaskDialog.ShowError(ex.Message);

                    await this.RefreshAsync().ConfigureAwait(true);
                }

                return;
            }

            var directory = fileInfo.FileSystemInfo as DirectoryInfo;
            if (directory != null)
            {
                directory.Refresh();

                if (TaskDialog.ShowYesNoQuestion(string.Format(DataExplorer.Properties.Resources.Text_AreYouSureToDeleteFolder, directory.Name), DataExplorer.Properties.Resources.Text_DeleteFolder) != MessageBoxResult.Yes)
                {
                    return;
                }

                try
                {
                    Directory.Delete(directory.FullName, true);

                    await this.RefreshProjectsAsync(dataContext).ConfigureAwait(true);

                    CommandManager.InvalidateRequerySuggested();
                }
                catch (Exception ex)
                {
                    TaskDialog.ShowError(ex.Message);

                    await this.RefreshAsync().ConfigureAwait(true);
                }
            }
        }

        /// <summary>
        /// Renames a project or folder through a RenameWindow. The new name must differ from the
        /// old one and must not already exist; then the list is reloaded and the renamed item is
        /// selected.
        /// </summary>
        private async void OnRenameExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var dataContext = this.DataContext as LoadProjectDataContext;
            if (dataContext == null)
            {
                return;
            }

            var fileInfo = this.GetSelectedProject();
            if (fileInfo == null)
            {
                return;
            }

            var projectFile = fileInfo.FileSystemInfo as FileInfo;
            if (projectFile != null)
            {
                projectFile.Refresh();

                if (!projectFile.Exists)
                {
                    TaskDialog.ShowError(string.Format(DataExplorer.Properties.Resources.Error_SelectedFileIsNotAvailable, projectFile.Name));

                    return;
                }

                var renameWindow = new RenameWindow();

                var oldFileName = Path.GetFileNameWithoutExtension(projectFile.Name);

                var oldFolder = Path.Combine(projectFile.Directory.FullName, oldFileName);

                renameWindow.NameString = oldFileName;
                renameWindow.Owner = Application.Current.MainWindow;

                var dialogResult = renameWindow.ShowDialog();

                if (dialogResult != true || string.IsNullOrEmpty(renameWindow.NameString))
                {
                    return;
                }

                try
                {
                    var newFile = Path.Combine(projectFile.Directory.FullName, renameWindow.NameString + ".xldb");

                    if (newFile == projectFile.FullName)
                    {
                        return;
                    }

                    if (File.Exists(newFile))
                    {
                        TaskDialog.ShowError(string.Format(DataExplorer.Properties.Resources.Error_NewProjectAlreadyExists, renameWindow.NameString));

                        return;
                    }

                    // Audio from this item is stopped and the player released before the item's
                    // files are moved.
                    this.StopVoicePlayingForDeletingItem(fileInfo);

                    if (Directory.Exists(oldFolder))
                    {
                        // Files in the project folder whose names start with the old name are
                        // renamed first, with every occurrence of the old name replaced. For
                        // example, renaming Test to Site turns Test_01.mp3 into Site_01.mp3. Then
                        // the folder is moved, and the .xldb is renamed last.
                        foreach (var partOfName in Directory.GetFiles(oldFolder, oldFileName + "*.*", SearchOption.TopDirectoryOnly))
                        {
                            File.Move(partOfName, Path.Combine(oldFolder, Path.GetFileName(partOfName).Replace(oldFileName, renameWindow.NameString)));
                        }
                        
                        Directory.Move(oldFolder, Path.Combine(projectFile.Directory.FullName, renameWindow.NameString));
                    }                    

                    File.Move(projectFile.FullName, newFile);

                    await this.RefreshProjectsAsync(dataContext).ConfigureAwait(true);

                    // First throws if the renamed file is not in the reloaded list; the catch
                    // shows the error and reloads.
                    this.lstView.SelectedValue = dataContext.Projects.First(x => x.FileSystemInfo.FullName == newFile);

                    this.FocusListView();

                    CommandManager.InvalidateRequerySuggested();
                }
                catch (Exception ex)
                {
                    TaskDialog.ShowError(ex.Message);

                    await this.RefreshAsync().ConfigureAwait(true);
                }

                return;
            }

            var directory = fileInfo.FileSystemInfo as DirectoryInfo;
            if (directory != null)
            {
                directory.Refresh();

                if (!directory.Exists)
                {
                    TaskDialog.ShowError(string.Format(DataExplorer.Properties.Resources.Error_SelectedFolderIsNotAvailable, directory.Name));

                    return;
                }

                var renameWindow = new RenameWindow();

                var oldFolderName = directory.Name;

                renameWindow.NameString = oldFolderName;
                renameWindow.Owner = Application.Current.MainWindow;

                var dialogResult = renameWindow.ShowDialog();

                if (dialogResult != true || string.IsNullOrEmpty(renameWindow.NameString))
                {
                    return;
                }

                try
                {
                    // A folder without a parent cannot be renamed here.
                    if (directory.Parent == null)
                    {
                        return;
                    }

                    var newFolder = Path.Combine(directory.Parent.FullName, renameWindow.NameString);

                    if (newFolder == directory.FullName)
                    {
                        return;
                    }

                    if (Directory.Exists(newFolder))
                    {
                        TaskDialog.ShowError(string.Format(DataExplorer.Properties.Resources.Error_NewFolderAlreadyExists, renameWindow.NameString));

                        return;
                    }

                    Directory.Move(directory.FullName, newFolder);

                    await this.RefreshProjectsAsync(dataContext).ConfigureAwait(true);

                    this.lstView.SelectedValue = dataContext.Projects.First(x => x.FileSystemInfo.FullName == newFolder);

                    this.FocusListView();

                    CommandManager.InvalidateRequerySuggested();
                }
                catch (Exception ex)
                {
                    TaskDialog.ShowError(ex.Message);

                    await this.RefreshAsync().ConfigureAwait(true);
                }
            }
        }

        /// <summary>
        /// Toggles audio for the clicked item's mp3 file. The player is created on first use with
        /// the window handle and this dispatcher.
        /// </summary>
        private void OnPlayClick(object sender, RoutedEventArgs e)
        {
            var button = e.Source as Button;

            var fileInfo = button?.DataContext as XldbFileSystemInfo;
            if (fileInfo == null)
            {
                return;
            }

            if (this.m_MediaPlayer == null)
            {
                var window = Window.GetWindow(this);
                if (window == null)
                {
                    return;
                }

                var helper = new WindowInteropHelper(window);

                this.m_MediaPlayer = new MediaPlayer(helper.Handle, this.Dispatcher);
                this.m_MediaPlayer.MediaEndedEvent += this.OnMediaEnded;
            }

            // Clicking the item that is playing stops it and ends here. Clicking another item
            // stops the current one and falls through to start the new one.
            if (this.m_MediaPlayer.IsPlaying)
            {
                this.m_MediaPlayer.Stop();
                this.m_MediaPlayerXldbFileSystemInfo.IsPlaying = false;
                if (this.m_MediaPlayerXldbFileSystemInfo == fileInfo)
                {
                    this.m_MediaPlayerXldbFileSystemInfo = null;

                    return;
                }
            }

            try
            {
                // The file is reopened only when it differs from the player's current file.
                if (this.m_MediaPlayer.FileName != fileInfo.FileNameMp3)
                {
                    this.m_MediaPlayer.Open(fileInfo.FileNameMp3, 0);
                }

                this.m_MediaPlayerXldbFileSystemInfo = fileInfo;

                this.m_MediaPlayerXldbFileSystemInfo.IsPlaying = true;

                this.m_MediaPlayer.Play();
            }
            catch (Exception ex)
            {
                // A failure shows the error and clears the playing state.
                TaskDialog.ShowError(ex.Message, DataExplorer.Properties.Resources.Text_Stop);

                if (this.m_MediaPlayerXldbFileSystemInfo != null)
                {
                    this.m_MediaPlayerXldbFileSystemInfo.IsPlaying = false;
                }

                this.m_MediaPlayerXldbFileSystemInfo = null;
            }
        }

        /// <summary>
        /// Clears the playing mark when playback runs to its end.
        /// </summary>
        private void OnMediaEnded(object sender, EventArgs e)
        {
            if (this.m_MediaPlayerXldbFileSystemInfo == null)
            {
                return;
            }

            this.m_MediaPlayerXldbFileSystemInfo.IsPlaying = false;
            this.m_MediaPlayerXldbFileSystemInfo = null;
        }

        /// <summary>
        /// Disposes the player only when its current file is the item's mp3, and drops it so
        /// OnPlayClick creates a new one. Otherwise playback continues untouched.
        /// </summary>
        private void StopVoicePlayingForDeletingItem(XldbFileSystemInfo xldbFileSystemInfo)
        {
            if (this.m_MediaPlayer == null)
            {
                return;
            }

            if (this.m_MediaPlayer.FileName != xldbFileSystemInfo.FileNameMp3)
            {
                return;
            }

            this.m_MediaPlayer.Dispose();

            this.m_MediaPlayer = null;

            if (this.m_MediaPlayerXldbFileSystemInfo != null)
            {
                this.m_MediaPlayerXldbFileSystemInfo.IsPlaying = false;
            }

            this.m_MediaPlayerXldbFileSystemInfo = null;
        }

        /// <summary>
        /// Reloads the list and restores the previous selection, re-evaluating command states at
        /// the end.
        /// </summary>
        public async Task RefreshAsync()
        {
            var selectedProject = this.GetSelectedProject();

            var dataContext = this.DataContext as LoadProjectDataContext;

            if (dataContext != null)
            {
                await this.RefreshProjectsAsync(dataContext).ConfigureAwait(true);
            }

            if (selectedProject != null)
            {
                var view = CollectionViewSource.GetDefaultView(this.lstView.ItemsSource);
                if (view == null)
                {
                    return;
                }

                // The selection is matched by full path rather than by object. If the item is
                // gone, nothing is selected and focus is left as it is.
                this.lstView.SelectedItem = view.OfType<XldbFileSystemInfo>().FirstOrDefault(x => x.FileSystemInfo.FullName == selectedProject.FileSystemInfo.FullName);

                if (this.lstView.SelectedItem != null)
                {
                    this.FocusListView();
                }
            }

            CommandManager.InvalidateRequerySuggested();
        }
    }
}
