/*
 * Runs the marker generator dialog: it checks the inputs for validation errors, runs marker
 * generation on a background task with progress reporting and Escape cancellation, and closes with
 * a true dialog result when the user accepts the markers found. The OK command's CanExecute walks
 * the visible logical tree for errors, and the executed handler checks again before awaiting
 * GenerateMarkers with a token from _source. Progress reports come back on the UI thread, so
 * ReportProgress sets controls directly. Escape and window closing both go through EscPressed,
 * which cancels only while the context reports Calculating.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using DataExplorer.DAL;
using DataExplorer.Properties;

namespace DataExplorer.Markers
{
    /// <summary>
    /// Interaction logic for MarkerGeneratorWindow.xaml
    /// </summary>
    public partial class MarkerGeneratorWindow
    {
        /// <summary>
        /// Passed to GenerateMarkers on each run.
        /// </summary>
        public IProgress<ProgressWithCounter> Progress;
        /// <summary>
        /// Set only for the length of one run and null otherwise, which is why EscPressed uses a
        /// null-conditional call.
        /// </summary>
        private CancellationTokenSource _source;

        public MarkerGeneratorWindow()
        {
            InitializeComponent();

            // Progress<T> captures the UI synchronization context here, so ReportProgress runs on
            // the UI thread although GenerateMarkers runs on a pool thread.
            Progress = new Progress<ProgressWithCounter>(ReportProgress);
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            // Placed after the base call because the native window handle first exists at this
            // point.
            this.HideMinimizeAndMaximizeButtons();
        }

        private void OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsValid(sender as FrameworkElement);
        }

        /// <summary>
        /// An element is valid when it has no validation error and every visible FrameworkElement
        /// logical child is valid, so errors inside hidden or collapsed panels never block the
        /// command; with no children, All returns true.
        /// </summary>
        private bool IsValid(FrameworkElement target)
        {
            if (Validation.GetHasError(target)) return false;

            var childValidities = LogicalTreeHelper.GetChildren(target).OfType<FrameworkElement>().Where(x => x.Visibility == Visibility.Visible).Select(IsValid);

            return childValidities.All(childValidity => childValidity);
        }
        private async void OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Moving focus to OK lets a text box using the default LostFocus trigger commit its
            // value before IsValid runs.
            btnOk.Focus();

            if (!IsValid(sender as FrameworkElement))
            {
                return;
            }

            var context = DataContext as MarkerGeneratorContext;

            if (context == null)
            {
                return;
            }

            if (context.SelectedMethod == MarkerGeneratorContext.Method.MethodRta &&
                context.SelectedLevel.CanBeRecalculated)
            {
                // Picks the first database row whose name starts the selected level's name.
                var midsValuesOnDbRow = context.MainViewDataContext.MidsValuesOnDb.First(x => context.SelectedLevel.Name.StartsWith(x.Name));

                // When the stored values no longer match the selected level and weighting, the run
                // is refused; the message depends on whether the row is gliding.
                if (!midsValuesOnDbRow.IsSame(context.SelectedLevel, context.MainViewDataContext.RtaWeighting))
                {
                    TaskDialog.ShowError(midsValuesOnDbRow.IsGliding() ? Properties.Resources.Text_NeedFirstToRecalculateGlidingOnDb : Properties.Resources.Text_NeedFirstToRecalculateRtaMathOnDb, owner: this);
                    return;
                }
            }

            txtStatus.Text = Properties.Resources.Text_CalculatingEscToCancel;
            progressBar.Value = 0;

            try
            {
                // A fresh source for each run.
                _source = new CancellationTokenSource();

                var markers = await Task.Run(() => context.GenerateMarkers(Progress, _source.Token), _source.Token);

                // A cancellation requested during the run discards whatever markers came back.
                if (_source.IsCancellationRequested)
                {
                    txtStatus.Text = Properties.Resources.Text_OperationCancelled;
                    _source.Dispose();
                    _source = null;
                    // Calculating is cleared on the cancel, empty and declined paths, which keep
                    // the dialog open.
                    context.Calculating = false;

                    return;
                }

                _source.Dispose();
                _source = null;

                txtStatus.Text = string.Empty;

                if (markers.Count == 0)
                {
                    TaskDialog.ShowInformation(Properties.Resources.Text_NoMarkersFound, Properties.Resources.Text_Information, Window.GetWindow(this));
                    context.Calculating = false;

                    return;
                }

                // Any answer other than Yes keeps the dialog open with no markers applied.
                if (TaskDialog.Show(Window.GetWindow(this), Application.Current.MainWindow.Title, Properties.Resources.Text_AutomaticMarkerGenerator,
                        string.Format(Properties.Resources.Text_XMarkersFoundContinue, markers.Count), string.Empty, string.Empty,
                        null, MessageBoxButton.YesNo, MessageBoxResult.Yes, CustomDialogIcons.Question, CustomDialogIcons.None) != MessageBoxResult.Yes)
                {
                    context.Calculating = false;

                    return;
                }

                // Closes the window and makes ShowDialog return true to the caller.
                DialogResult = true;
            }
            catch (Exception exception)
            {
                // Errors from the background task, including a cancelled task surfacing from the
                // await, are shown here.
                TaskDialog.ShowError(exception.Message, owner: this);
                txtStatus.Text = string.Empty;
            }
        }
        private void OnPreviewKeyDownFromWindow(object sender, KeyEventArgs e)
        {
            // Handled at window level in the preview phase, so Escape is caught before a focused
            // child sees it.
            if (e.Key != Key.Escape) return;

            EscPressed();
            e.Handled = true;
        }

        private void EscPressed()
        {
            var ctx = DataContext as MarkerGeneratorContext;
            if (ctx == null) return;

            // Escape does nothing unless a calculation is running.
            if (!ctx.Calculating) return;

            txtStatus.Text = Properties.Resources.Text_CancellingDotDotDot;
            _source?.Cancel();
        }

        /// <summary>
        /// e.Cancel is not set, so closing proceeds after the cancel request.
        /// </summary>
        private void OnCancelling(object sender, CancelEventArgs e)
        {
            EscPressed();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (lstMethod.SelectedItem is ListBoxItem s)
            {
                s.Focus();
            }
        }

        private void OnHelpExecute(object sender, ExecutedRoutedEventArgs e)
        {
            MainWindow.ShowHelp(9100);
        }

        private void btnFile_Click(object sender, RoutedEventArgs e)
        {
            var context = DataContext as MarkerGeneratorContext;

            if (context == null)
            {
                return;
            }

            // A rooted weather file name opens its own folder; otherwise the dialog starts in
            // WorkingDirectory combined with SourceProjectName.
            var openFileDialog = new OpenFileDialog
            {
                FileName = string.Empty,
                Filter = "*.txt|*.txt",
                FilterIndex = 1,
                InitialDirectory = Path.IsPathRooted(context.WeatherSettings.Name) ? new FileInfo(context.WeatherSettings.Name).DirectoryName : Path.Combine(context.WeatherSettings.WorkingDirectory, context.WeatherSettings.SourceProjectName)
            };

            if (openFileDialog.ShowDialog() == true)
            {
                // Files under the project folder are stored relative to it: with folder
                // C:\Work\Proj, choosing C:\Work\Proj\w\a.txt stores w\a.txt. The added separator
                // keeps C:\Work\Proj2\a.txt absolute.
                context.WeatherSettings.Name = openFileDialog.FileName.StartsWith(Path.Combine(context.WeatherSettings.WorkingDirectory, context.WeatherSettings.SourceProjectName) + Path.DirectorySeparatorChar)
                    ? openFileDialog.FileName.Substring(Path.Combine(context.WeatherSettings.WorkingDirectory, context.WeatherSettings.SourceProjectName).Length + 1)
                    : openFileDialog.FileName;
            }
        }

        private void ReportProgress(ProgressWithCounter progress)
        {
            // Values above 100 leave the bar untouched and only refresh the counter text; the
            // first in-range value turns off indeterminate mode.
            if (progress.Value <= 100)
            {
                progressBar.IsIndeterminate = false;
                progressBar.Value = progress.Value;
            }

            txtStatus.Text = string.Format(Properties.Resources.Text_CalculatingXMarkersPressEscToCancel, progress.Counter);
        }
    }
}
