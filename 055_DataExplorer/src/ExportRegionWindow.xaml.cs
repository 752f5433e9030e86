/*
 * Code-behind for the dialog that confirms and runs a region export. The Export command is enabled
 * only while no element in the logical tree reports a validation error. OnExport rounds the time
 * shift and builds the output names. It asks before overwriting existing output and then runs
 * ExportRegionDataContext.ExportRegion on the thread pool. Escape or closing the window cancels
 * through the shared CancellationTokenSource. Progress is reported through a Progress<int> created
 * on the UI thread, so its callbacks update controls there.
 */
using DataExplorer.DAL;
using DataExplorer.Properties;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DataExplorer
{
    public partial class ExportRegionWindow
    {
        public IProgress<int> Progress;
        CancellationTokenSource _cts;

        public ExportRegionWindow()
        {
            InitializeComponent();
            // Progress<T> captures the current synchronization context, so creating it in the
            // constructor makes OnProgressChanged run on the UI thread.
            Progress = new Progress<int>(OnProgressChanged);
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            WpfUtilities.HideMinimizeAndMaximizeButtons(this);
        }

        void OnCanExecute(object sender, CanExecuteRoutedEventArgs e) => e.CanExecute = Validate(sender as DependencyObject);

        /// <summary>
        /// Recursive check: an element passes only if it has no validation error and every
        /// DependencyObject child in the logical tree passes.
        /// </summary>
        bool Validate(DependencyObject obj)
        {
            return !Validation.GetHasError(obj) &&
                LogicalTreeHelper.GetChildren(obj).OfType<DependencyObject>().All(Validate);
        }

        async void OnExport(object sender, ExecutedRoutedEventArgs e)
        {
            // Moving focus to the OK button first lets a text box being edited push its value into
            // the binding before validation runs.
            btnOk.Focus();

            if (!Validate(sender as DependencyObject))
            {
                return;
            }

            if (DataContext is not ExportRegionDataContext vm)
            {
                return;
            }

            txtStatus.Text = Properties.Resources.Text_ExportingDataEscToCancel;
            progressBar.Value = 0;

            try
            {
                double factor = vm.MainViewDataContext.Interval < Const.SHORT_INTERVAL_THRESHOLD ? 100 : 1000;
                // The shift is rounded to whole tenths or whole seconds depending on the interval,
                // then capped at 600000 ms. For example, 1234 ms becomes 1200 with a factor of
                // 100, or 1000 with a factor of 1000. Math.Round rounds halves to even, so 1250
                // becomes 1200.
                vm.MsShift = (long)Math.Min((Math.Round(vm.MsShift / factor) * factor), 600000);

                string stem = string.IsNullOrEmpty(vm.Name) ? vm.DefaultName : vm.Name;
                // The same stem names the .xldb result, the .tmp working file and the audio
                // folder.
                string targetFileName = Path.Combine(vm.WorkingDirectory, stem + ".xldb");
                string tempFileName = Path.Combine(vm.WorkingDirectory, stem + ".tmp");
                string targetFolder = Path.Combine(vm.WorkingDirectory, stem);

                // The existing audio folder only counts as a conflict when audio will be exported;
                // after confirmation, both the file and the folder are removed.
                if (File.Exists(targetFileName) || (vm.HasAudio && vm.IncludeAudio && Directory.Exists(targetFolder)))
                {
                    if (TaskDialog.ShowYesNoQuestion(string.Format(Properties.Resources.Error_FileAlreadyExistsOverride, stem)) == MessageBoxResult.Yes)
                    {
                        if (File.Exists(targetFileName))
                        {
                            File.Delete(targetFileName);
                        }
                        if (Directory.Exists(targetFolder))
                        {
                            Directory.Delete(targetFolder, true);
                        }
                    }
                    else
                    {
                        TaskDialog.ShowError(Properties.Resources.Error_NoProjectWasExported);
                        txtStatus.Text = string.Empty;
                        return;
                    }
                }

                _cts = new CancellationTokenSource();

                // The token is passed to both Task.Run and ExportRegion; ExportRegion checks it
                // and cleans up its own output.
                await Task.Run(() => vm.ExportRegion(targetFileName, tempFileName, targetFolder, Progress, _cts.Token), _cts.Token);

                if (_cts.IsCancellationRequested)
                {
                    txtStatus.Text = Properties.Resources.Text_OperationCancelled;
                }
                else
                {
                    txtStatus.Text = string.Empty;
                    if (TaskDialog.ShowYesNoQuestion(string.Format(Properties.Resources.Text_OpenAnotherInstance, stem) + "\n", Properties.Resources.Text_ExportCompleted) == MessageBoxResult.Yes)
                    {
                        // The same executable is started with the exported file as a quoted
                        // argument, so paths with spaces stay one argument.
                        string exePath = System.Diagnostics.Process.GetCurrentProcess().MainModule?.FileName;
                        if (exePath != null)
                        {
                            Process.Start(exePath, "\"" + targetFileName + "\"");
                        }
                    }
                    DialogResult = true;
                }
            }
            catch (Exception ex)
            {
                TaskDialog.ShowError(ex.Message, null, this);
                txtStatus.Text = string.Empty;
            }

            // The source is disposed and cleared on every path that reaches here, so a later
            // TryCancel finds nothing to cancel.
            _cts?.Dispose();
            _cts = null;
        }

        void TryCancel()
        {
            // Cancelling is only attempted while an export is running; otherwise Escape and
            // closing do nothing here.
            if (DataContext is not ExportRegionDataContext vm || !vm.Calculating)
            {
                return;
            }
            txtStatus.Text = Properties.Resources.Text_CancellingDotDotDot;
            _cts?.Cancel();
        }

        void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                TryCancel();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Closing requests cancellation but leaves e.Cancel unchanged, so the window still closes.
        /// </summary>
        void OnClosing(object sender, CancelEventArgs e) => TryCancel();

        void OnProgressChanged(int value) 
        {
            // Values up to 100 drive the bar. Any value of 100 or more switches the status to the
            // audio-export text, so exactly 100 does both.
            if (value <= 100) 
            {
                progressBar.Value = value;
            }
            
            if (value >= 100) 
            {
                txtStatus.Text = Properties.Resources.Text_ExportingAudioEscToCancel;
            }
        }

        void OnHelp(object sender, ExecutedRoutedEventArgs e) => MainWindow.ShowHelp(9200);
    }
}
