/*
 * Runs a CSV export from a dialog window. The OK command checks the window for validation errors,
 * asks for a target file, then runs the data context's ExportData on a worker thread with a
 * progress reporter and a cancellation token. Progress reports update the bar and status text.
 * Escape and closing the window both go through CancelExport. On success the chosen folder is
 * saved in settings and the file is opened.
 */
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
using DataExplorer;
using DataExplorer.Properties;
using Microsoft.Win32;

namespace DataExplorer
{
	/// <summary>
	/// Interaction logic for ExportLogToCsvWindow.xaml
	/// </summary>
	public partial class ExportLogToCsvWindow : Window
	{
		/// <summary>
		/// Created in the constructor, so Progress&lt;int&gt; captures the UI thread's
		/// synchronization context and UpdateEncodingProgress runs there even when progress is
		/// reported from the worker task.
		/// </summary>
		public IProgress<int> Progress;

		/// <summary>
		/// Set in OkExecuted just before the export starts and read by CancelExport.
		/// </summary>
		private CancellationTokenSource mCancellationTokenSource;

		public ExportLogToCsvWindow()
		{
			InitializeComponent();
			Progress = new Progress<int>(UpdateEncodingProgress);
		}

		protected override void OnSourceInitialized(EventArgs e)
		{
			base.OnSourceInitialized(e);

			// Hide minimize and maximize button.
			DataExplorer.WpfUtilities.HideMinimizeAndMaximizeButtons(this);
		}

		private void OkCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = AllFieldsAndControlsAreValid(sender as DependencyObject);
		}

		/// <summary>
		/// Recursive: returns false as soon as this element or any logical descendant has a
		/// validation error, and true otherwise.
		/// </summary>
		private static bool AllFieldsAndControlsAreValid(DependencyObject b)
		{
			if (!Validation.GetHasError(b))
			{
				return LogicalTreeHelper.GetChildren(b).OfType<DependencyObject>().All(AllFieldsAndControlsAreValid);
			}
			return false;
		}

		private async void OkExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			if (!(DataContext is ExportToCsvDataContext exportToCsvDataContext))
			{
				return;
			}
			btnOk.Focus();
			if (!AllFieldsAndControlsAreValid(sender as DependencyObject))
			{
				return;
			}
			txtStatus.Text = Properties.Resources.Text_ExportingDataEscToCancel;
			progressBar.Value = 0.0;
			try
			{
				string lastExportFolder = Settings.Default.LastExportFolder;
				if (!Directory.Exists(lastExportFolder))
				{
					// Falls back to My Documents when the saved folder no longer exists.
					lastExportFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
				}
				SaveFileDialog saveFileDialog = new SaveFileDialog
				{
					InitialDirectory = lastExportFolder,
					Filter = string.Format("*{0}|*{0}", ".csv"),
					FilterIndex = 1,
					FileName = Path.GetFileNameWithoutExtension(exportToCsvDataContext.SourceProjectName),
					OverwritePrompt = true
				};
				if (saveFileDialog.ShowDialog() != true)
				{
					txtStatus.Text = string.Empty;
					return;
				}
				mCancellationTokenSource = new CancellationTokenSource();
				await Task.Run(() => exportToCsvDataContext.ExportData(saveFileDialog.FileName, Progress, mCancellationTokenSource.Token), mCancellationTokenSource.Token);
				// Checked after the await so that a cancelled run shows the cancel text and skips
				// saving the folder and opening the file, even if ExportData returned normally.
				if (mCancellationTokenSource.IsCancellationRequested)
				{
					txtStatus.Text = Properties.Resources.Text_OperationCancelled;
					return;
				}
				txtStatus.Text = string.Empty;
				lastExportFolder = new FileInfo(saveFileDialog.FileName).DirectoryName;
				Settings.Default.LastExportFolder = lastExportFolder;
				Settings.Default.Save();
				// UseShellExecute opens the exported file with whatever program is registered for
				// .csv.
				new Process
				{
					StartInfo =
					{
						UseShellExecute = true,
						FileName = saveFileDialog.FileName
					}
				}.Start();
				DialogResult = true;
			}
			catch (Exception ex)
			{
				TaskDialog.ShowError(ex.Message, null, this);
			}
			// Nulling the field makes a later CancelExport call skip the cancel.
			if (mCancellationTokenSource != null)
			{
				mCancellationTokenSource.Dispose();
				mCancellationTokenSource = null;
			}
		}

		private void CancelExport()
		{
			if (!(DataContext is ExportToCsvDataContext exportToCsvDataContext))
			{
				return;
			}
			// Escape and closing the window do nothing unless an export is running.
			if (!exportToCsvDataContext.Exporting)
			{
				return;
			}
			txtStatus.Text = Properties.Resources.Text_CancellingDotDotDot;
			mCancellationTokenSource?.Cancel();
		}

		private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Escape)
			{
				CancelExport();
				e.Handled = true;
			}
		}

		private void Window_Closing(object sender, CancelEventArgs e)
		{
			CancelExport();
		}

		private void HelpExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			MainWindow.ShowHelp(9200);
		}

		private void UpdateEncodingProgress(int progress)
		{
			// Values up to 100 move the bar, and values of 100 or more switch the status text, so
			// 100 does both and 150 only changes the text.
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
