/*
 * Code-behind for the AML tree control that drives the add-element popup and reacts to
 * double-clicks by opening external references or starting name editing. The current
 * AMLLibraryViewModel is cached from DataContext, and whether it is set decides if the delete and
 * add buttons are enabled. When a double-clicked external interface refers to a file, the
 * reference is first looked for on disk by LoadFromFile. If that fails, LoadFromContainer looks
 * for it inside the open AutomationML container and extracts the part to a temporary file before
 * launch.
 */
namespace Aml.Editor.Views
{
	using System;
	using System.IO;
	using System.IO.Packaging;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using Aml.Editor.Logger;
	using Aml.Editor.Util;
	using Aml.Editor.ViewModels;
	using Aml.Editor.ViewModels.ExternalDataEditors;
	using Aml.Engine.AmlObjects;
	using Aml.Engine.CAEX;
	using Aml.Toolkit.View;

	public partial class AMLTreeView : UserControl
	{
		public AMLTreeView()
		{
			InitializeComponent();

			DataContextChanged += ContextChanged;
			_treeViewModel = DataContext as AMLLibraryViewModel;
			// Both buttons are usable only while a library view model is the DataContext;
			// ContextChanged repeats this check on every change.
			DeleteSelectionButton.IsEnabled = _treeViewModel != null;
            AddElementButton.IsEnabled = _treeViewModel != null;
		}

		AMLLibraryViewModel _treeViewModel;

		/// <summary>
		/// Tries the reference as given, resolved against the current directory, and only then
		/// relative to the folder of the open document with leading slashes stripped, so
		/// "/docs/a.pdf" becomes docs/a.pdf under that folder. Throws InvalidOperationException
		/// when no folder can be taken from the document path.
		/// </summary>
		public static bool LoadFromFile(string filename, out string resolvedFileName)
		{
			resolvedFileName = null;

			if (string.IsNullOrEmpty(filename))
				return false;

			resolvedFileName = Path.GetFullPath(filename);

			if (File.Exists(resolvedFileName))
				return true;

			var c_filename = filename.TrimStart('/');
			var alm_path = Path.GetDirectoryName(MainViewModel.Instance.FilePath);

			resolvedFileName = Path.Combine(alm_path ?? throw new InvalidOperationException(), c_filename);
			return File.Exists(resolvedFileName);
		}
		void AddElementButton_Click(object sender, RoutedEventArgs e)
		{
			if (!_treeViewModel.HasMultipleChoice)
				return;

			AddElementPopup.IsOpen = true;
			// The popup's selected items are cleared while AcceptSelection is false, and
			// acceptance is turned back on only afterwards.
			_treeViewModel.AcceptSelection(false);
			AddElementBox.SelectedItems.Clear();
			_treeViewModel.AcceptSelection(true);
		}
		void ListBoxItemKeyUp(object sender, KeyEventArgs e)
		{
			// The popup closes after a key or mouse release on an item unless a Ctrl key is held,
			// so Ctrl lets several items be picked in one opening.
			if (Keyboard.IsKeyUp(Key.LeftCtrl) && Keyboard.IsKeyUp(Key.RightCtrl))
				AddElementPopup.IsOpen = false;
		}
		void ListBoxItemMouseUp(object sender, MouseEventArgs e)
		{
			if (Keyboard.IsKeyUp(Key.LeftCtrl) && Keyboard.IsKeyUp(Key.RightCtrl))
				AddElementPopup.IsOpen = false;
		}

		void AmlTree_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			try
			{
				if (_treeViewModel == null)
					return;
				var item = _treeViewModel.SelectedNode?.TreeViewItem;
				// Ignores the double-click unless the pointer is over the tree item of the
				// selected node.
				if (item is not { IsMouseOver: true })
					return;

				if (_treeViewModel.SelectedCAEXObject is ExternalInterfaceType extIfType)
				{
					var vRefURIAttribute = extIfType.RefURIAttribute;
					if (vRefURIAttribute == null || string.IsNullOrEmpty(vRefURIAttribute.Value))
						return;

					if (vRefURIAttribute.IsFile())
					{
						if (LoadFromFile(vRefURIAttribute.FilePath, out var resolvedFileName))
						{
							ProgrammLauncher.Launch(resolvedFileName);
						}
						else if (LoadFromContainer(vRefURIAttribute.FilePath, out resolvedFileName))
						{
							ProgrammLauncher.Launch(resolvedFileName);
						}
						else
						{
							MessageBox.Show("External Reference to " + resolvedFileName + " could not be resolved",
								"AutomationML Editor", MessageBoxButton.OK, MessageBoxImage.Information);
						}
					}
					else if (vRefURIAttribute.IsAbsoluteUri() &&
					         vRefURIAttribute.TheUri.OriginalString.StartsWith("http"))
					{
						System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
							{ UseShellExecute = true, FileName = vRefURIAttribute.Value });
					}
					else if ((bool)AMLConfig.Instance.GetPropertyValue("NameEditOnDoubleClick"))
					{
						var treeEntry = _treeViewModel.SelectedNode;
						if (treeEntry?.CAEXObject is CAEXObject)
						{
							treeEntry.IsInEditMode = true;
						}
					}
				}
				else if ((bool)AMLConfig.Instance.GetPropertyValue("NameEditOnDoubleClick"))
				{
					var treeEntry = _treeViewModel.SelectedNode;
					if (treeEntry?.CAEXObject is CAEXObject)
					{
						treeEntry.IsInEditMode = true;
					}
				}
			}
			catch (Exception exception)
			{
				LoggerService.GetTextLogger()?.WriteLog(LogLevel.Error,
					$"Error message: {exception.Message}, Stack: {exception.StackTrace} ");
			}
		}

		void ContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			_treeViewModel = e.NewValue as AMLLibraryViewModel;
			DeleteSelectionButton.IsEnabled = _treeViewModel != null;
            AddElementButton.IsEnabled = _treeViewModel != null;
		}

		static bool LoadFromContainer(string filename, out string resolvedFileName)
		{
			resolvedFileName = "";
			if (string.IsNullOrEmpty(filename))
				return false;

			// Container part names are looked up with a leading slash, so "lib/a.pdf" is searched
			// as "/lib/a.pdf".
			if (filename[0] != '/')
			{
				filename = "/" + filename;
			}

			if (!ExternalDataWithMimeTypeEditorViewModel.IsPartInAMLContainer(filename, null, out var part))
				return false;

			using (var streamOut = part.GetStream())
			{
				// The temporary copy takes a fresh temp file's base name plus the part's
				// extension, e.g. tmpA1.tmp and a.pdf give tmpA1.pdf, so the launcher sees the
				// original file type.
				resolvedFileName = Path.Combine(Path.GetTempPath(),
					Path.GetFileNameWithoutExtension(Path.GetTempFileName()) + Path.GetExtension(filename));

				using (var fielStream = File.OpenWrite(resolvedFileName))
				{
					streamOut.CopyTo(fielStream);

					return true;
				}
			}
		}
	}
}
