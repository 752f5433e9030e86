/*
 * The main ribbon window. Its constructor seeds and initializes the database, loads the node tree
 * from the root, and compares the program version with the database version, shutting down on a
 * mismatch before any UI is built. On load, it opens a forecast through the view model behind
 * mainGrid and registers a summary calculator. Dialogs from ShowDialog are hosted inside
 * windowContainer and tracked on a stack, so the button handlers close the most recently shown one
 * before calling its view model. ShowDialogWindow instead opens a separate modal window that is
 * not tracked on that stack.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using Dalrilia.ViewModel;
using Dalrilia.Model;
using Dalrilia.Common;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Microsoft.AppCenter;
using System.Reflection;
using System.Windows.Controls;
using BackgroundWorker = System.ComponentModel.BackgroundWorker;
using Infragistics.Controls.Interactions;

using MessageBox = System.Windows.MessageBox;
using System.Linq;
using Dalrilia.DataAccessLayer;
using Infragistics.Windows.Ribbon.Events;
using System.ComponentModel;
using System.Windows.Data;

namespace Dalrilia.View
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : Infragistics.Windows.Ribbon.XamRibbonWindow
	{
		/// <summary>
		/// Holds the dialogs hosted by ShowDialog, with the newest on top. Only ShowDialog pushes
		/// and only CloseTopMostDialog pops, so the stack mirrors the dialogs this class adds to
		/// windowContainer.
		/// </summary>
		readonly System.Collections.Generic.Stack<XamDialogWindow> DialogWindows = new System.Collections.Generic.Stack<XamDialogWindow>();

		public MainWindow()
		{
			AppInfo.Local = "en-GB";

			/* SeedData must come first; it ensures the required system data is within the database*/
			SoftwareMaintenance.Seed();

			/* Now we are free to make some initializations */
			DalriliaDb.Init(typeof(DalriliaDb_SQL2008));
			DalriliaDb.Init();

			// The tree is loaded only for a valid database, but the version check below runs
			// either way.
			if (DalriliaDb.IsValid)
			{
				Node.LoadTree(Node.ROOT, false);
			}

			/* Version Control */
			int i = -1;
			// i stays -1 when the database reports no version, so a null version takes the "older
			// client" branch and ends the program.
			if (DalriliaDb.GetDatabaseVersion() != null)
			{
				i = Utilities.CompareVersion(DalriliaDb.ProgramVersion, DalriliaDb.GetDatabaseVersion());
			}

			if (i < 0)
			{
				MessageBox.Show("The Forecast 5 Client you are running has an older version than the database you are connecting to, please update your client and try again.", "Version Control", MessageBoxButton.OK);
				// Shutdown only queues the exit, so the constructor stops here.
				Application.Current.Shutdown(0);
				return;

			}

			// Only an exact match (i == 0) falls through to build the window.
			if (i > 0)
			{
				MessageBox.Show("The Forecast 5 Client you are running has a newer version than the database you are connecting to." + Environment.NewLine + "Ensure that the db user you are connecting with has db_owner permissions on the database.", "Version Control", MessageBoxButton.OK);
				Application.Current.Shutdown(0);
				return;
			}


			// Reached only when the versions match. After an early return, named elements such as
			// mainGrid and windowContainer are never created.
			InitializeComponent();


		}


		/*
       * MAIN WINDOW EVENTS
       */

		private void Window_Loaded (object sender, RoutedEventArgs e)
		{
			// Any failure while opening the forecast shows the message and stack trace, then
			// closes the window.
			try
			{
				string versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;

				(((ObjectDataProvider)mainGrid.DataContext).ObjectInstance as MainWindowViewModel).OpenForecast();

				// Runs after OpenForecast, so an exception there skips registration and the window
				// closes instead.
				RegisterEliminationCalculation();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message + "\n" + ex.StackTrace);
				this.Close();
			}

		}

		private void RegisterEliminationCalculation()
		{
			Infragistics.Windows.DataPresenter.SummaryCalculator.Register(new TotalEliminations());
		}

		/// <summary>
		/// The prompt appears only when a forecast is selected. Answering No cancels the close and
		/// skips the logout, while Yes closes that forecast first. With no forecast selected, the
		/// user is logged out without a prompt.
		/// </summary>
		private void Window_Closing (object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (MainWindowViewModel.MainWindowVM.HasSelectedForecast)
			{

				if (DialogFactory.ShowMessageBoxYesNo("Are you sure you want to exit? All forecast changes have been saved.", null))
					MainWindowViewModel.MainWindowVM.CloseForecast(MainWindowViewModel.MainWindowVM.SelectedForecastVM.Forecast);
				else
				{
					e.Cancel = true;
					return;
				}
			}

			UserMaintenance.UserLogOut();
		}

		#region Tab Controls
		/// <summary>
		/// Does nothing when no dialog is open. Otherwise it closes the top dialog and detaches it
		/// from windowContainer.
		/// </summary>
		public void CloseTopMostDialog()
		{
			if (DialogWindows.Count > 0)
			{
				var i = DialogWindows.Pop();
				i.Close();
				windowContainer.Children.Remove(i);
			}
		}

		#endregion Tab Controls

		#region Dialog Window Methods

		/// <summary>
		/// Each pass pops one dialog, so the loop ends once the stack is empty.
		/// </summary>
		public void CloseAllDialogs()
		{
			while (DialogWindows.Count > 0)
				CloseTopMostDialog();
		}

		/// <summary>
		/// Method hard coded to create a DialogWindow with ContentPresenter so that it can inject a view directly
		/// from a DialogFactory instead of having a view created each time a DialogWindow is opened
		/// </summary>
		public void ShowDialogWindow(DialogViewModel viewModel, int iheight, int iwidth)
		{

			// The commands are reassigned on every call, replacing any earlier ones. Their
			// CanExecute delegates read CanOk, CanCancel and ShowNext live from the view model.
			viewModel.OkCommand = new RelayCommand(param => viewModel.Ok(), param => viewModel.CanOk);
			viewModel.CancelCommand = new RelayCommand(param => viewModel.Cancel(), param => viewModel.CanCancel);
			viewModel.NextCommand = new RelayCommand(param => viewModel.Next(), param => viewModel.ShowNext);

			DialogWindow dlg = new DialogWindow();
			dlg.DataContext = viewModel;
			// The requested size also becomes the minimum, so the user cannot shrink the dialog
			// below it.
			dlg.Height = dlg.MinHeight = iheight;
			dlg.Width = dlg.MinWidth = iwidth;

			if (!viewModel.IsResizable)
				dlg.ResizeMode = ResizeMode.NoResize;

			/// Cannot be open bigger height than the Mainwindow
			if (dlg.MinHeight > this.MaxHeight)
				dlg.MinHeight = this.MaxHeight;

			// Example: iheight 900 with a MaxHeight of 700 gives both Height and MinHeight a value
			// of 700.
			if (iheight > this.MaxHeight)
				dlg.Height = this.MaxHeight;

			/// Cannot be open bigger width than the Mainwindow
			if (dlg.MinWidth > this.MaxWidth)
				dlg.MinWidth = this.MaxWidth;

			if (iwidth > this.MaxWidth)
				dlg.Width = this.MaxWidth;

			// Blocks until the dialog closes. The window is never pushed on DialogWindows, so
			// CloseTopMostDialog and CloseAllDialogs do not affect it.
			dlg.ShowDialog();
		}

		/// <summary>
		/// Returns right after the dialog is shown, without waiting for the user. The dialog's
		/// lifetime is driven by the click handlers below through the stack.
		/// </summary>
		public void ShowDialog(IDialogViewModel viewModel)
		{
			using (new WaitCursor())
			{
				// Each dialog creates a XamDialogWindow that is connected
				// to the various commands.
				XamDialogWindow dialog = new XamDialogWindow
				{
					DataContext = viewModel,
					Header = viewModel.Name,
					IsModal = true,
					StartupPosition = StartupPosition.Manual,
					HeaderIconVisibility = Visibility.Collapsed,
					CloseButtonVisibility = Visibility.Collapsed,
					IsResizable = viewModel.IsResizable,
					Padding = new Thickness(20)
				};


				ContentPresenter content = new ContentPresenter();
				// The presenter's content is the view model itself, so WPF renders it with
				// whatever template it resolves for that type.
				content.Content = dialog.DataContext;

				Button ok = new Button();
				Button cancel = new Button();
				Button next = new Button();

				ok.Click += ok_Click;
				cancel.Click += cancel_Click;
				next.Click += next_Click;

				/// Dirty hack for some reason the Button IsDefault and IsCancel
				/// are not set when set in templates or in textblocks
				ok.IsDefault = true;
				cancel.IsCancel = true;

				// Default and cancel status follows focus, so with stacked dialogs Enter and
				// Escape act only on the focused one.
				dialog.LostFocus += (object sender, RoutedEventArgs e) =>
				{
					ok.IsDefault = false;
					cancel.IsCancel = false;
				};

				dialog.GotFocus += (object sender, RoutedEventArgs e) =>
				{
					ok.IsDefault = true;
					cancel.IsCancel = true;
				};

				// These bindings have no source set, so they resolve against the view model that
				// the buttons inherit as DataContext from the dialog. The click handlers rely on
				// that same inherited DataContext.
				ok.SetBinding(Button.ContentProperty, new Binding("OkButtonName"));
				ok.SetBinding(Button.IsEnabledProperty, new Binding("CanOk"));

				cancel.SetBinding(Button.ContentProperty, new Binding("CancelButtonName"));
				cancel.SetBinding(Button.IsEnabledProperty, new Binding("CanCancel"));

				next.SetBinding(Button.ContentProperty, new Binding("NextButtonName"));
				next.SetBinding(Button.IsEnabledProperty, new Binding("ShowNext"));

				/// NOTE: can't set visibility with binding so must do it in code
				if (!viewModel.ShowCancel)
				{
					cancel.Visibility = Visibility.Collapsed;
				}

				if (!viewModel.ShowNext)
				{
					next.Visibility = Visibility.Collapsed;
				}

				StackPanel stackPanel = new StackPanel();
				stackPanel.Orientation = Orientation.Horizontal;

				if (viewModel.CanRefresh)
				{
					Button refresh = new Button();
					refresh.Click += refresh_Click;
					refresh.SetBinding(Button.ContentProperty, new Binding("RefreshButtonName"));
					stackPanel.Children.Add(refresh);
				}

				if (viewModel.HasCommand1)
				{
					// The variable reuses the name refresh, but this button is wired to
					// command1_Click.
					Button refresh = new Button();
					refresh.Click += command1_Click;
					refresh.SetBinding(Button.ContentProperty, new Binding("Command1ButtonName"));
					stackPanel.Children.Add(refresh);
				}

				// Left to right, the buttons read refresh, command1, next, ok, cancel, since the
				// optional ones were added first.
				stackPanel.Children.Add(next);
				stackPanel.Children.Add(ok);
				stackPanel.Children.Add(cancel);
				stackPanel.VerticalAlignment = VerticalAlignment.Center;
				stackPanel.HorizontalAlignment = HorizontalAlignment.Right;
				stackPanel.Margin = new Thickness(5);

				Grid grid = new Grid();
				grid.VerticalAlignment = VerticalAlignment.Bottom;

				/// Dirty but we want to keep all css styles found in the contentpresenter
				/// and have our commands show up below
				int iRow = 0;
				// Two auto-sized rows: the view content goes in row 0 and the buttons in row 1
				// beneath it.
				foreach (UIElement element in new UIElement[] { content, stackPanel })
				{
					RowDefinition rd = new RowDefinition();
					rd.Height = GridLength.Auto;
					grid.RowDefinitions.Add(rd);
					grid.Children.Add(element);
					Grid.SetRow(element, iRow++);
				}

				dialog.Content = grid;

				// Pushing before adding keeps the stack top equal to the dialog that is shown
				// last.
				DialogWindows.Push(dialog);
				windowContainer.Children.Add(dialog);
				dialog.IsActive = true;
			}
		}

		private void cancel_Click(object sender, RoutedEventArgs e)
		{
			// Closes whatever dialog is on top, which assumes the clicked button belongs to that
			// dialog, then notifies the view model.
			CloseTopMostDialog();
			((IDialogViewModel)((Button)sender).DataContext).Cancel();
		}

		private void ok_Click(object sender, RoutedEventArgs e)
		{
			CloseTopMostDialog();
			((IDialogViewModel)((Button)sender).DataContext).Ok();
		}

		private void next_Click(object sender, RoutedEventArgs e)
		{
			CloseTopMostDialog();
			((IDialogViewModel)((Button)sender).DataContext).Next();
		}

		/// <summary>
		/// Unlike the other buttons, Refresh leaves the dialog open.
		/// </summary>
		private void refresh_Click(object sender, RoutedEventArgs e)
		{
			((IDialogViewModel)((Button)sender).DataContext).Refresh();
		}

		/// <summary>
		/// Whether the dialog closes before Command1 runs depends on the view model's
		/// Command1WillClose.
		/// </summary>
		private void command1_Click(object sender, RoutedEventArgs e)
		{
			/// Close dialog
			if (((IDialogViewModel)((Button)sender).DataContext).Command1WillClose)
			{
				CloseTopMostDialog();
			}
			((IDialogViewModel)((Button)sender).DataContext).Command1();
		}

		#endregion Dialog Window Methods

		#region Tab Control Event Handlers

		/// <summary>
		/// When a tab header is closing
		/// </summary>
		private void tabControl_Closing(object sender, Infragistics.Windows.Controls.Events.TabClosingEventArgs e)
		{
			((CloseableTab)((HeaderedContentControl)(e.OriginalSource)).Header).OnClosing();
		}

		#endregion Tab Control Event Handlers


		#region Ribbon Bar


		private void btnHelp_Click(object sender, RoutedEventArgs e)
		{
			// Opens the compiled help file with no parent control.
			System.Windows.Forms.Help.ShowHelp(null, "Dalrilia.chm");
		}

		private void btnKB_Click(object sender, RoutedEventArgs e)
		{
			// Opens the knowledge base page through the shell, which uses the default browser.
			Process.Start("http://www.vendor.example/kb");
		}
		#endregion Ribbon Bar

      }
}
