/*
 * Collects and checks the settings for a transfer that is bound through the window's DataContext,
 * which is expected to be a PDOTransfer. The constructor loads saved addresses from the IP
 * auto-complete helper into IPs before InitializeComponent runs, so the bindings can find them.
 * Pressing Enter in the address box runs the same checks as the OK button. On OK, the handler
 * checks the credentials and the fields for the chosen medium, and for downloads it reads and
 * audits the chosen file. Only when every check passes does it store the auto-open choice, save
 * the address to history and close with DialogResult true.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Infragistics.Windows.Controls;
using Microsoft.Win32;
using Fenrevel.Core.Extensions;
using Fenrevel.Networking.Tftp;
using RallaVel.Properties;

namespace RallaVel
{
	/// <summary>
	/// Dialog used to gather details about a transfer.
	/// </summary>
	partial class DialogTransfer : Window
	{
		/// <summary>
		/// Makes sure the focus step in DialogTransfer_Loaded runs only once, even if Loaded is
		/// raised more than once.
		/// </summary>
		private bool _isloaded = false;
		/// <summary>
		/// Holds the address history: GetIPs seeds IPs, and AddIP, RemoveIP and SaveToStorage
		/// change the history and persist it.
		/// </summary>
		private readonly IPAutoCompleteHelper _ipAutoCompleteHelper = new IPAutoCompleteHelper();

		public DialogTransfer()
			: base()
		{
			var history = _ipAutoCompleteHelper.GetIPs();
			// Copies the history into an observable collection so the address box's drop-down list
			// can bind to it.
			IPs = new ObservableCollection<string>(history.Select(n => n));
			this.Loaded += DialogTransfer_Loaded;

			this.InitializeComponent();

			// Enter in the address box submits through buttonOK_Click with null event args, which
			// that handler never reads.
			this.txtURI.EnterKeyDown += DoSomethingWhenEnterPressed;

		}
		
		public ObservableCollection<string> IPs { get; set; }

		/// <summary>
		/// Reads the application-wide flag on each get; no change notification is raised, so the
		/// XAML sees the value current at binding time.
		/// </summary>
		public Visibility ShowClearDCRError
		{
			get
			{
				if (!App.Current.ShowClearDCRError)
				{
					return System.Windows.Visibility.Collapsed;
				}

				return System.Windows.Visibility.Visible;
			}
		}

		public string SelectedIP { get; set; }

		/// <summary>
		/// Returns false for blank names without calling the helper. If the helper throws, the
		/// error is shown and the file counts as not a network file, so callers take the
		/// single-panel path.
		/// </summary>
		static private bool IsNetworkFileCheck(string filename)
		{
			bool isnf = false;
			if (!string.IsNullOrWhiteSpace(filename))
			{
				try
				{
					isnf = NetworkFileHelper.IsNetworkFile(filename);
				}
				catch (Exception e)
				{
					MessageBox.Show("Error reading file: " + e.Message);
				}
			}
			return isnf;
		}

		private void DoSomethingWhenEnterPressed(object sender)
		{
			this.buttonOK_Click(this, null);
		}

		private void DialogTransfer_Loaded(object sender, RoutedEventArgs e)
		{
			if (_isloaded)
			{
				return;
			}
			_isloaded = true;

			// Focus goes to the inner text box of the address control rather than the control
			// itself, so typing starts in the editable part.
			var tb = this.txtURI.GetInnerTextBox();
			if(tb!=null)
			{
				FocusManager.SetFocusedElement(this, tb);
			}
		}

		private void buttonOK_Click(object sender, RoutedEventArgs e)
		{
			// Checks run in order and stop at the first failure, which shows a message and leaves
			// the dialog open.
			var t = this.DataContext as PDOTransfer;
			if (string.IsNullOrWhiteSpace(t.Password))
			{
				MessageBox.Show("Please enter a password.");
				return;
			}

			if (string.IsNullOrWhiteSpace(t.User))
			{
				MessageBox.Show("Please enter a user.");
				return;
			}

			if (t.TransferMedium == PDOTransfer.EnumMedium.IP)
			{
				if (string.IsNullOrWhiteSpace(t.URI))
				{
					MessageBox.Show("Please enter a valid IP, NetBIOS name or Network ID.");
					return;
				}
				
				int nid;
				if(int.TryParse(t.URI, out nid))
				{
					if(nid<1 || nid>255)
					{
						MessageBox.Show("Network ID must be a number between 1 and 255.");
						return;
					}
					t.NetworkId = nid;
				}

			}
			else if (t.TransferMedium == PDOTransfer.EnumMedium.Modem)
			{
				if (string.IsNullOrWhiteSpace(t.PhoneNumber))
				{
					MessageBox.Show("Please enter a valid phone number.");
					return;
				}
			}

			if (t.TransferType == PDOTransfer.EnumTransfer.Upload ||
				t.TransferType == PDOTransfer.EnumTransfer.History ||
				t.TransferType == PDOTransfer.EnumTransfer.Status)
			{
				// For uploads, history and status files, the default extension is added only when
				// the name has none: "site" gets TransferTypeExtension appended, while "site.bak"
				// is left as it is.
				if (!string.IsNullOrWhiteSpace(t.Filename) &&
					string.IsNullOrWhiteSpace(Path.GetExtension(t.Filename)))
				{
					t.Filename += t.TransferTypeExtension;
				}
			}

			if (t.TransferType == PDOTransfer.EnumTransfer.Download)
			{
				if (string.IsNullOrWhiteSpace(t.Filename) || !File.Exists(t.Filename))
				{
					MessageBox.Show("Please enter a valid download file.");
					return;
				}

				// Network files may only be sent over IP, so a network file with the Modem medium
				// is refused.
				if (IsNetworkFileCheck(t.Filename))
				{
					if (t.TransferMedium == PDOTransfer.EnumMedium.Modem)
					{
						MessageBox.Show("Network downloads cannot be performed via Modem.");
						return;
					}
				}

				if (IsNetworkFileCheck(t.Filename))
				{
					// Audit errors from every panel are gathered before any are shown, each
					// prefixed with its panel number, so one panel's failure does not hide
					// another's.
					var auditErrors = new AuditErrors();
					var networkSetupViewModel = new NetworkSetupViewModel();
					try
					{
						networkSetupViewModel.ReadFromFile(t.Filename);
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex.Message);
						return;
					}

					foreach (var p in networkSetupViewModel.PanelList)
					{
						try
						{
							p.Panel.AuditPanel(null);
						}
						catch (AuditException ex)
						{
							var errs = ex.AuditErrors.Select(n => string.Format("Panel {0}. {1}", p.PanelNumber, n));
							auditErrors.AddRange(errs);
						}
					}
					if (auditErrors.Any())
					{
						// Any audit error blocks the download, and the transfer dialog stays open
						// after the error list closes.
						var x = new DialogAuditErrors(true) { Owner = App.Current.MainWindow, auditErrors = auditErrors };
						x.ShowDialog();
						return;
					}

					try
					{
						// Runs only after the file has been read and every panel has passed its
						// audit.
						t.NetworkTransferDownloadPreamble();
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex.Message);
						return;
					}
				}
				else
				{
					try
					{
						// A single-panel file is read and audited. Audit errors get their own list
						// dialog, while read failures and other exceptions reach the outer
						// handler's message box.
						var p = new PDOPanel();
						p.ReadFromFile(t.Filename);
						try
						{
							p.AuditPanel(null);
						}
						catch (AuditException ex)
						{
							var x = new DialogAuditErrors(true) { Owner = App.Current.MainWindow, auditErrors = ex.AuditErrors };
							x.ShowDialog();
							return;
						}
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex.Message);
						return;
					}
				}
			}
			else
			{
				// Save i.e. upload file
				if (File.Exists(t.Filename))
				{
					// Asks again before overwriting an existing file; answering No keeps the
					// dialog open.
					if (MessageBox.Show(
						App.Current.MainWindow,
						t.Filename + " already exists. Overwrite?",
						"Overwrite File",
						MessageBoxButton.YesNo,
						MessageBoxImage.Question) == MessageBoxResult.No)
					{
						return;
					}
				}
			}

			// The stored auto-open setting changes only if the check box was clicked during this
			// dialog.
			if (_autoOpenLastClickState.HasValue)
			{
				Settings.Default.AutoOpenAfterTransfer = _autoOpenLastClickState.Value;
			}

			// History is updated only after every check has passed, so rejected entries are never
			// saved.
			_ipAutoCompleteHelper.AddIP(t.URI);
			_ipAutoCompleteHelper.SaveToStorage();

			this.DialogResult = true;
		}

		private void buttonCancel_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = false;
		}

		private void txt_PreviewTextInput(object sender, TextCompositionEventArgs e)
		{
			int x;
			// Blocks any typed text that is not a whole integer: "7" passes, while "." or a letter
			// is blocked.
			e.Handled = !int.TryParse(e.Text, out x);
			base.OnPreviewTextInput(e);
		}

		private void Browse_Click(object sender, RoutedEventArgs e)
		{
			var t = this.DataContext as PDOTransfer;
			if (t.TransferType == PDOTransfer.EnumTransfer.Download)
			{
				var dlg = new OpenFileDialog()
				{
					DefaultExt = t.TransferTypeExtension,
					AddExtension = true,
					Title = "Select file to download",
					CheckFileExists = true,
					Filter = t.TransferTypeFilterString,
					InitialDirectory = App.Current.MRUFilePath
				};

				var b = dlg.ShowDialog(this);
				if (b != null && b.Value == true)
				{
					// Remembers the folder so the next browse starts there.
					App.Current.MRUFilePath = Path.GetDirectoryName(dlg.FileName);
					this.txtFilename.Text = dlg.FileName;

					// A network file fills the address with its network ID. Read errors are
					// ignored, so the chosen file name still stands.
					if (IsNetworkFileCheck(dlg.FileName))
					{
						try
						{
							var networkSetupViewModel = new NetworkSetupViewModel();
							networkSetupViewModel.ReadFromFile(dlg.FileName);
							this.txtURI.Text = networkSetupViewModel.NetworkId.ToString();
						}
						catch (Exception)
						{
							// don't currently care
						}
					}
					else
					{
						try
						{
							var p = new PDOPanel();
							p.ReadFromFile(dlg.FileName);
							// A panel file fills the address with its NetBIOS name only when one
							// is set; otherwise the existing address is kept.
							if (p.PDOflash_ethernet_id.NetBIOS_name.Length > 0)
							{
								this.txtURI.Text = p.PDOflash_ethernet_id.NetBIOS_name;
							}
						}
						catch (Exception ex)
						{
							MessageBox.Show(ex.Message);
						}
					}
					// Pushes the file name, which was set from code, into the bound source
					// straight away.
					this.txtFilename.GetBindingExpression(TextBox.TextProperty).UpdateSource();
				}
			}
			else
			{
				var dlg = new SaveFileDialog()
				{
					DefaultExt = t.TransferTypeExtension,
					AddExtension = true,
					Title = "Save File",
					OverwritePrompt = true,
					ValidateNames = true,
					CheckPathExists = true,
					CreatePrompt = false,
					Filter = t.TransferTypeFilterString,
					InitialDirectory = App.Current.MRUFilePath
				};

				var b = dlg.ShowDialog(App.Current.MainWindow);
				if (b != null && b.Value == true)
				{
					App.Current.MRUFilePath = Path.GetDirectoryName(dlg.FileName);
					this.txtFilename.Text = dlg.FileName;
					// The save branch sets Filename on the transfer directly instead of updating
					// the binding.
					t.Filename = dlg.FileName;
				}
			}
		}

		/// <summary>
		/// Stays null until the check box is clicked, so buttonOK_Click leaves the stored setting
		/// alone if it was never touched.
		/// </summary>
		private bool? _autoOpenLastClickState;
		private void AutoOpen_Click(object sender, RoutedEventArgs e)
		{
			var cb = sender as CheckBox;
			if (cb != null)
			{
				this._autoOpenLastClickState = cb.IsChecked;
			}
		}

		private void txtURI_RemovedItem(object arg1, string ip)
		{
			// Removing an entry from the drop-down deletes it from the history and saves at once,
			// even if the dialog is later cancelled.
			_ipAutoCompleteHelper.RemoveIP(ip);
			_ipAutoCompleteHelper.SaveToStorage();
		}

		private void Window_LocationChanged(object sender, EventArgs e)
		{
			// Closes the address drop-down when the window moves, so the popup does not stay
			// behind at the old position.
			if (txtURI.IsDropDownOpen)
			{
				txtURI.IsDropDownOpen = false;
			}
		}
	}
}
