/*
 * Base for the document panes: it holds the file path, closes the pane, and saves by copying the
 * file to a user-chosen path. It also picks a pane type for a file by parsing the file fully with
 * the History loader, then the detector-status loader, and falling back to a text viewer. The
 * probe results are discarded.
 */
using Infragistics.Windows.DockManager;
using Microsoft.Win32;
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;

namespace RallaVel
{
	class WindowDoc : ContentPane
	{
		public string FileName { get; set; }

		public virtual void OpenFile(string filename)
		{

		}

		public void OnFileClose(object sender, ExecutedRoutedEventArgs e)
		{
			CloseDocument();
		}

		public void CloseDocument()
		{
			// Setting ClosePane before Close makes the command remove the pane rather than hide
			// it.
			CloseAction = PaneCloseAction.ClosePane;
			ExecuteCommand(ContentPaneCommands.Close);
		}

		public virtual bool SaveAs()
		{
			var dlg = new SaveFileDialog()
			{
				DefaultExt = Path.GetExtension(FileName),
				AddExtension = true,
				Title = "Save File",
				OverwritePrompt = true,
				ValidateNames = true,
				CheckPathExists = true,
				CreatePrompt = false,
				FileName = Path.GetFileName(FileName),
				Filter = $"|*{Path.GetExtension(FileName)}|All Files (*.*)|*.*"
			};

			if (File.Exists(FileName))
			{
				dlg.InitialDirectory = Path.GetDirectoryName(FileName);
			}
			else
			{
				// A path that no longer exists falls back to the most recently used folder.
				dlg.InitialDirectory = App.Current.MRUFilePath;
			}
			if (dlg.ShowDialog(App.Current.MainWindow) == true)
			{
				App.Current.MRUFilePath = System.IO.Path.GetDirectoryName(dlg.FileName);
				try
				{
					// Overwriting is allowed because the dialog has already asked. If the copy
					// fails, FileName is unchanged, but the method still records it as recent and
					// returns true.
					File.Copy(FileName, dlg.FileName, true);
					FileName = dlg.FileName;
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
				(App.Current.MainWindow as WindowMain).RecentFileList.InsertFile(this.FileName);
				// Doubling underscores stops WPF from treating them as access-key markers in the
				// header.
				this.Header = Path.GetFileName(this.FileName).Replace("_", "__");
				return true;
			}
			return false;
		}

		// return an appropriate WindowDoc based on the type/format of the input file, or just a WindowTextViewer when no specific type/format was recognized 
		public static WindowDoc GetWindowTypeForCSVorTextFileBasedOnContents(string filename)
		{
			WindowDoc wd = null;
			// The order matters: a file that parses as both types opens as History.
			if (CouldThisBeAHistoryFile(filename))
			{
				wd = new WindowHistory();
			}
			else if (CouldThisBeADetectorStatusFile(filename))
			{
				wd = new WindowDetectorStatus();
			}
			else
			{
				wd = new WindowTextViewer();
			}

			return wd;
		}

		public static bool CouldThisBeAHistoryFile(string filename)
		{
			var couldBe = false;
			try
			{
				var history = new History();
				history.LoadHistoryFile(filename);
				couldBe = true;
			}
			catch (Exception)
			{
				// couldn't parse for History, no worries, there are other options
			}
			return couldBe;
		}

		public static bool CouldThisBeADetectorStatusFile(string filename)
		{
			var couldBe = false;
			try
			{
				var status = new DetectorStatus();
				status.LoadDetectorStatusFile(filename);
				couldBe = true;
			}
			catch (Exception)
			{
				// couldn't parse for DetectorStatus, no worries, there are other options
			}
			return couldBe;
		}
	}
}
