/*
 * Code-behind for the export dialog. It validates the form, normalizes the time shift and works
 * out file names. It confirms overwrites, then runs ExportRegionDataContext.ExportRegion on a
 * worker task with a progress reporter and a cancellation source. Escape or closing the window
 * cancels a running export. Progress reports update the bar and, at 100 or more, switch the status
 * text to the audio phase.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DataExplorer.DAL;
using DataExplorer.Properties;
using Nti.Files.Src;

namespace DataExplorer
{
    public partial class ExportRegionWindow
    {
        /// <summary>
        /// The reporter is created on the UI thread, so Progress&lt;int&gt; posts OnProgress calls
        /// back to that thread even when the export reports from the worker task.
        /// </summary>
        public IProgress<int> Progress;

        /// <summary>
        /// Exists only while an export is running; it is null before and after, which Cancel
        /// tolerates.
        /// </summary>
        private CancellationTokenSource Cancellation;

        public ExportRegionWindow()
        {
            InitializeComponent();
            Progress = new Progress<int>(OnProgress);
        }


        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            this.HideMinimizeAndMaximizeButtons();
        }

#region Commands

        private void Business_CanBeExecuted(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = HasValidValue(sender as DependencyObject);
        }

        private bool HasValidValue(DependencyObject obj)
        {
            // Walks the whole logical tree, so any descendant control with a validation error
            // disables the command.
            return !Validation.GetHasError(obj) && LogicalTreeHelper.GetChildren(obj).OfType<DependencyObject>().All(HasValidValue);
        }

        private async void Business_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Moving focus to the OK button lets a text box bound with the default LostFocus
            // trigger push its edited value before validation runs.
            btnOk.Focus();
            if (HasValidValue(sender as DependencyObject))
            {
                var vm = DataContext as ExportRegionDataContext;
                if (vm != null)
                {
                    txtStatus.Text = Properties.Resources.Text_ExportingDataEscToCancel;
                    progressBar.Value = 0;
                    try
                    {
                        var numEntries = vm.MainViewDataContext.Interval < Const.A_SECOND ? 100.0 : 1000.0;
                        // The shift is rounded to whole tenths of a second for sub-second data,
                        // otherwise to whole seconds, and capped at 600000 ms. For example, 1234
                        // becomes 1000 or 1200. Math.Round rounds halves to even, so 2500 at whole
                        // seconds becomes 2000.
                        vm.MsShift = (long)Math.Min(Math.Round(vm.MsShift / numEntries) * numEntries, 600000);
                        var projName = string.IsNullOrEmpty(vm.Name) ? vm.DefaultName : vm.Name;
                        var pathName = Path.Combine(vm.WorkingDirectory, projName + ".xldb");
                        var pathNameTmp = Path.Combine(vm.WorkingDirectory, projName + ".tmp");
                        var projPath = Path.Combine(vm.WorkingDirectory, projName);
                        // An existing folder only matters when audio will be written into it.
                        if (File.Exists(pathName) || vm.HasAudio && vm.IncludeAudio  && Directory.Exists(projPath))
                        {
                            if (TaskDialog.ShowYesNoQuestion(string.Format(Properties.Resources.Error_FileAlreadyExistsOverride, projName)) == MessageBoxResult.Yes)
                            {
                                if (File.Exists(pathName))
                                {
                                    File.Delete(pathName);
                                }
                                if (Directory.Exists(projPath))
                                {
                                    Directory.Delete(projPath, true);
                                }
                            }
                            else
                            {
                                TaskDialog.ShowError(Properties.Resources.Error_NoProjectWasExported);
                                txtStatus.Text = string.Empty;
                                // Returning here skips the export before a cancellation source is
                                // created.
                                return;
                            }
                        }
                        Cancellation = new CancellationTokenSource();
                        await Task.Run(()=> vm.ExportRegion(pathName, pathNameTmp, projPath, Progress, Cancellation.Token), Cancellation.Token);
                        // Cancellation is detected from the source rather than an exception,
                        // because ExportRegion returns normally after cleaning up.
                        if (Cancellation.IsCancellationRequested)
                        {
                            txtStatus.Text = Properties.Resources.Text_OperationCancelled;
                        }
                        else
                        {
                            txtStatus.Text = string.Empty;
                            var messageResult = TaskDialog.ShowYesNoQuestion(string.Format(Properties.Resources.Text_OpenAnotherInstance, projName)+"\n", Properties.Resources.Text_ExportCompleted);
                            if (messageResult == MessageBoxResult.Yes)
                            {
                                var entryAssemblyLocation = Environment.ProcessPath;
                                if (entryAssemblyLocation != null)
                                {
                                    // The exported path is quoted so paths with spaces arrive as
                                    // one argument.
                                    Process.Start(entryAssemblyLocation, "\"" + pathName + "\"");
                                }
                            }
                            // Setting DialogResult closes the dialog and reports success.
                            DialogResult = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        TaskDialog.ShowError(ex.Message, owner: this);
                        txtStatus.Text = string.Empty;
                    }

                    // This runs on every path after the prompt, so a later Cancel sees null and
                    // does nothing.
                    if (Cancellation != null)
                    {
                        Cancellation.Dispose();
                        Cancellation = null;
                    }
                }
            }
        }

        private void Cancel()
        {
            var vm = DataContext as ExportRegionDataContext;
            if (vm == null)
            {
                return;
            }
            // When no export is running, Escape and closing the window do nothing.
            if (!vm.Calculating)
            {
                return;
            }
            txtStatus.Text = Properties.Resources.Text_CancellingDotDotDot;
            Cancellation?.Cancel();
        }

        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Cancel();
                e.Handled = true;
            }
        }

        private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Cancel();
        }

        private void HelpCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MainWindow.OpenHelpFile(9200);
        }
#endregion

        private void OnProgress(int progress)
        {
            // A value of exactly 100 both fills the bar and switches the status text; larger
            // values only change the text.
            if (progress <= 100)
            {
                progressBar.Value = progress;
            }
            if (progress >= 100)
            {
                txtStatus.Text = Properties.Resources.Text_ExportingAudioEscToCancel;
            }
        }
    }
}
