/*
 * Handles marker export and import as XML, opens the dialogs that export a time range as a new
 * project or its log as CSV, and manages the view's lifetime. Each export entry point first works
 * out a start and end time, from the whole range, a marker, an audit interval or a file marker,
 * and then calls ExportAsNewProject or ExportLogToCsv. Those two methods stop cursor audio, close
 * the media element and save the marker being edited before they open a modal window. On Loaded
 * the view hooks the window's Closed event and creates a media player; closing the window disposes
 * the charts and closes the data context, and NotifyGoBack does similar cleanup before raising
 * GoBack.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml;
using DataExplorer;
using DataExplorer.DAL;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Editors;
using Infragistics.Windows.Editors.Events;
using Infragistics.Windows.Helpers;
using LightningChartLib.WPF.Charting;
using LightningChartLib.WPF.Charting.Annotations;
using LightningChartLib.WPF.Charting.Axes;
using LightningChartLib.WPF.Charting.Series;
using LightningChartLib.WPF.Charting.Views;
using Microsoft.Win32;
using TordeZo;
using TordeZo.Media;
using Application = System.Windows.Application;
using Binding = System.Windows.Data.Binding;
using Color = System.Windows.Media.Color;
using Colors = System.Windows.Media.Colors;
using ContextMenu = System.Windows.Controls.ContextMenu;
using FormattedText = System.Windows.Media.FormattedText;
using FormsApplication = System.Windows.Forms.Application;
using Keys = System.Windows.Forms.Keys;
using MenuItem = System.Windows.Controls.MenuItem;
using MediaPlayer = TordeZo.Media.MediaPlayer;
using MessageBoxButton = System.Windows.MessageBoxButton;
using MessageBoxResult = System.Windows.MessageBoxResult;
using Point = System.Windows.Point;
using Timer = System.Timers.Timer;
using UserControl = System.Windows.Controls.UserControl;
using DataGrid = Infragistics.Windows.DataPresenter.XamDataGrid;
using System.Windows.Interop;
using System.Windows.Threading;

namespace DataExplorer
{
	public partial class MainView : UserControl, IDisposable
	{
		#region Public events

		/// <summary>
		/// Raised by NotifyGoBack, after the results window state is saved, the context is closed
		/// and the view is reset to its first tab.
		/// </summary>
		public event EventHandler GoBack;

		#endregion Public events

		/// <summary>
		/// Exports the markers and their types to an XML file
		/// </summary>
		void OnExportMarkersClicked(object sender, RoutedEventArgs e)
		{
			MainViewDataContext context = this.DataContext as MainViewDataContext;

			if (context == null)
				return;

			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Title = DataExplorer.Properties.Resources.Text_ExportMarkers;
			// Produces the filter "*.xml|*.xml", so the only choice offered is XML files.
			dialog.Filter = string.Format("*{0}|*{0}", ".xml");
			dialog.FilterIndex = 1;
			// The suggested file name is the project file name without its extension, a space, and
			// the localized markers text.
			string fileName = Path.GetFileNameWithoutExtension(projectFile.Name) + " " + DataExplorer.Properties.Resources.Text_Markers;
			dialog.FileName = fileName;
			dialog.OverwritePrompt = true;

			if (dialog.ShowDialog() == true)
			{
				try
				{
					using (FileStream stream = new FileStream(dialog.FileName, FileMode.Create))
					{
						// The writer is disposed by the using block below, which also closes the
						// underlying stream writer.
						XmlTextWriter xmlWriter = new XmlTextWriter(stream, Encoding.UTF8);
						xmlWriter.Formatting = Formatting.Indented;

						using (XmlTextWriter writer = xmlWriter)
						{
							writer.WriteStartDocument();
							writer.WriteStartElement("ExportedMarkers");

							// Every marker's type is collected and duplicates with the same Id are
							// dropped, keeping the first one. For example, markers of types A, B,
							// A give the list [A, B].
							List<MarkerTypeRow> markerTypes = context.Markers
								.Select(marker => marker.Type)
								.GroupBy(type => type.Id)
								.Select(group => group.First())
								.ToList();

							// Types are written before markers; OnImportMarkersClicked reads the
							// two lists back in this same order.
							new DataContractSerializer(markerTypes.GetType()).WriteObject(writer, markerTypes);
							new DataContractSerializer(context.Markers.GetType()).WriteObject(writer, context.Markers);

							writer.WriteEndElement();
							writer.Close();
						}
					}
				}
				catch (Exception ex)
				{
					TaskDialog.ShowWarning(ex.Message, DataExplorer.Properties.Resources.Text_ExportMarkers, null);
				}
			}
		}

		/// <summary>
		/// Imports markers and their types from an XML file
		/// </summary>
		void OnImportMarkersClicked(object sender, RoutedEventArgs e)
		{
			MainViewDataContext context = this.DataContext as MainViewDataContext;

			if (context == null)
				return;

			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Title = DataExplorer.Properties.Resources.Text_ImportMarkers;
			dialog.FileName = string.Empty;
			dialog.Filter = string.Format("*{0}|*{0}", ".xml");
			dialog.FilterIndex = 1;

			if (dialog.ShowDialog() == true)
			{
				try
				{
					// The wait cursor is cleared again in the finally block, whether the import
					// succeeds or fails.
					Mouse.OverrideCursor = Cursors.Wait;

					using (FileStream stream = new FileStream(dialog.FileName, FileMode.Open))
					{
						using (XmlTextReader reader = new XmlTextReader(stream))
						{
							// DTD processing is prohibited and no resolver is set, so the reader
							// does not load external entities or DTDs from the file.
							reader.DtdProcessing = DtdProcessing.Prohibit;
							reader.XmlResolver = null;

							// Throws XmlException if the root element is not ExportedMarkers; the
							// general catch below reports that as an error.
							reader.ReadStartElement("ExportedMarkers");

							// Read in the same order as the export wrote them: marker types first,
							// then markers.
							List<MarkerTypeRow> markerTypes = (List<MarkerTypeRow>)new DataContractSerializer(typeof(List<MarkerTypeRow>)).ReadObject(reader);
							IList<MarkerRow> markers = (IList<MarkerRow>)new DataContractSerializer(context.Markers.GetType()).ReadObject(reader);

							foreach (MarkerTypeRow importedType in markerTypes)
							{
								// First throws if an imported type ID has no matching type in the
								// context, and this aborts the import through the general catch.
								MarkerTypeRow existingType = context.MarkerTypes.First(type => type.ID == importedType.ID);

								// Only type IDs already used by a current marker are compared.
								// Types that no current marker uses go on to SaveMarkerTypes
								// without any comparison.
								if (context.Markers.Any(marker => marker.Type.ID == importedType.ID))
								{
									// Any difference in Exclude, Color or Description aborts the
									// whole import. Because every type is checked before anything
									// is saved, a conflict leaves the current markers unchanged.
									if (existingType.Exclude != importedType.Exclude || existingType.Color != importedType.Color || existingType.Description != importedType.Description)
										throw new IncompatibleMarkerTypeException(DataExplorer.Properties.Resources.Error_ConflictWithExistingMarkerType, existingType, importedType);
								}
							}

							if (context.Cursor.AudioMode)
								CloseCursorMedia();

							// Commits the marker being edited so it is saved before the imported
							// markers are merged in.
							SaveEditingMarker();

							// Types are saved before markers, so every imported marker's type
							// exists when the markers are imported.
							context.SaveMarkerTypes(markerTypes);
							context.ImportMarkers(markers);

							// Redraws the mids and the marker display so the imported markers
							// become visible.
							DisplayMids(context, context.MidsList);
							RefreshMarkers(context);
						}
					}
				}
				catch (IncompatibleMarkerTypeException ex)
				{
					// Clears the wait cursor before the modal dialog so the dialog does not show
					// it.
					Mouse.OverrideCursor = null;
					TaskDialog.Show(Application.Current.MainWindow, DataExplorer.Properties.Resources.Text_ImportMarkers, DataExplorer.Properties.Resources.Error_UnableToImportMarkers, ex.Message, string.Empty, string.Empty, ex, MessageBoxButton.OK, MessageBoxResult.OK, CustomDialogIcons.Stop, CustomDialogIcons.None);
				}
				catch (Exception ex)
				{
					Mouse.OverrideCursor = null;
					TaskDialog.ShowError(ex.Message, DataExplorer.Properties.Resources.Text_ImportMarkers, null);
				}
				finally
				{
					Mouse.OverrideCursor = null;
				}
			}
		}

		/// <summary>
		/// Exports the whole range as a new project
		/// </summary>
		void OnExportAsNewProjectClicked(object sender, RoutedEventArgs e)
		{
			MainViewDataContext context = this.DataContext as MainViewDataContext;

			if (context == null)
				return;

			ExportAsNewProject(context.StartDate, context.EndDate);
		}

		/// <summary>
		/// Exports the given period as a new project
		/// </summary>
		public void ExportAsNewProject(DateTime startDate, DateTime endDate)
		{
			MainViewDataContext context = this.DataContext as MainViewDataContext;

			if (context == null)
				return;

			// Playback is stopped and the edited marker is committed before the export window
			// reads the project.
			if (context.Cursor.AudioMode)
				CloseCursorMedia();

			if (MyMediaElement != null)
				MyMediaElement.Close();

			SaveEditingMarker();

			ExportRegionWindow window = new ExportRegionWindow() { Owner = Application.Current.MainWindow };
			ExportRegionDataContext exportContext = window.DataContext as ExportRegionDataContext;

			// If the window's DataContext is not an ExportRegionDataContext, nothing is shown.
			if (exportContext == null)
				return;

			// The dialog is limited to the loaded range and interval; the start and end dates then
			// preselect the requested period.
			exportContext.SetMinMax(context.FromRange, context.ToRange, context.Interval);
			exportContext.StartDate = startDate;
			exportContext.EndDate = endDate;
			exportContext.SourceProjectName = Path.GetFileNameWithoutExtension(projectFile.Name);
			exportContext.WorkingDirectory = projectFile.DirectoryName;
			exportContext.MainViewDataContext = context;
			exportContext.HasAudio = context.HasAudio;

			// The view stays disabled while the modal window is open and is enabled again when it
			// closes.
			this.IsEnabled = false;
			window.ShowDialog();
			this.IsEnabled = true;
		}

		void OnMarkerExportAsNewProjectClicked(object sender, RoutedEventArgs e)
		{
			MenuItem item = sender as MenuItem;

			if (item == null)
				return;

			MarkerRow marker = item.DataContext as MarkerRow;

			if (marker == null)
				return;

			ExportAsNewProject(marker.StartDate, marker.EndDate);
		}

		void OnAuditIntervalExportAsNewProjectClicked(object sender, RoutedEventArgs e)
		{
			MainViewDataContext context = this.DataContext as MainViewDataContext;

			if (context == null)
				return;

			// The menu item's Tag is cast to DateTime; any other Tag value throws
			// InvalidCastException.
			DateTime time = (DateTime)_mnuItemAuditInterval_ExportAsNewProject.Tag;
			TimeSpan interval = new TimeSpan((long)context.AuditInterval);
			// The TimeSpan(long) constructor takes ticks, so AuditInterval is read as ticks:
			// 600000000 is 60 s. The exported span is always exactly one audit interval and ends
			// at the value TimeHelper.Ceiling returns for the clicked time.
			DateTime start = TimeHelper.Ceiling(time, interval) - interval;

			ExportAsNewProject(start, start + interval);
		}

		void OnFileMarkerExportAsNewProjectClicked(object sender, RoutedEventArgs e)
		{
			if (!(this.DataContext is MainViewDataContext))
				return;

			// The Tag must hold a MarkerRow; any other value throws InvalidCastException.
			MarkerRow marker = (MarkerRow)_mnuItemFileMarker_ExportAsNewProject.Tag;

			ExportAsNewProject(marker.StartDate, marker.EndDate);
		}

		/// <summary>
		/// Exports the log of the whole range to CSV
		/// </summary>
		void OnExportLogToCsvClicked(object sender, RoutedEventArgs e)
		{
			MainViewDataContext context = this.DataContext as MainViewDataContext;

			if (context == null)
				return;

			ExportLogToCsv(context.StartDate, context.EndDate);
		}

		/// <summary>
		/// Exports the log of the given period to CSV
		/// </summary>
		public void ExportLogToCsv(DateTime startDate, DateTime endDate)
		{
			MainViewDataContext context = this.DataContext as MainViewDataContext;

			if (context == null)
				return;

			// Log export is refused when the interval is longer than one second; an interval of
			// exactly 1 s is allowed.
			if (context.Interval > TimeSpan.FromSeconds(1))
			{
				TaskDialog.ShowError(DataExplorer.Properties.Resources.Text_LogIntervalError, null, null);
				return;
			}

			if (context.Cursor.AudioMode)
				CloseCursorMedia();

			if (MyMediaElement != null)
				MyMediaElement.Close();

			SaveEditingMarker();

			ExportLogToCsvWindow window = new ExportLogToCsvWindow() { Owner = Application.Current.MainWindow };
			ExportToCsvDataContext exportContext = window.DataContext as ExportToCsvDataContext;

			if (exportContext == null)
				return;

			exportContext.Init(context, Path.GetFileNameWithoutExtension(projectFile.Name));
			exportContext.StartDate = startDate;
			exportContext.EndDate = endDate;

			this.IsEnabled = false;
			window.ShowDialog();
			this.IsEnabled = true;
		}

		void OnMarkerExportLogToCsvClicked(object sender, RoutedEventArgs e)
		{
			MenuItem item = sender as MenuItem;

			if (item == null)
				return;

			MarkerRow marker = item.DataContext as MarkerRow;

			if (marker == null)
				return;

			ExportLogToCsv(marker.StartDate, marker.EndDate);
		}

		void OnAuditIntervalExportLogToCsvClicked(object sender, RoutedEventArgs e)
		{
			MainViewDataContext context = this.DataContext as MainViewDataContext;

			if (context == null)
				return;

			DateTime time = (DateTime)_mnuItemAuditInterval_ExportLogToCsv.Tag;
			// AuditInterval is taken as ticks, as in the new project variant. For example, if
			// Ceiling returns 10:05:00 for a click at 10:04:30 with a 60 s interval, the exported
			// range is 10:04:00 to 10:05:00.
			TimeSpan interval = new TimeSpan((long)context.AuditInterval);
			DateTime start = TimeHelper.Ceiling(time, interval) - interval;

			ExportLogToCsv(start, start + interval);
		}

		void OnFileMarkerExportLogToCsvClicked(object sender, RoutedEventArgs e)
		{
			if (!(this.DataContext is MainViewDataContext))
				return;

			MarkerRow marker = (MarkerRow)_mnuItemFileMarker_ExportLogToCsv.Tag;

			ExportLogToCsv(marker.StartDate, marker.EndDate);
		}

		/// <summary>
		/// Returns the chart under the mouse, if any
		/// </summary>
		private LightningChart GetChartUnderMouse()
		{
			// Starts from the element directly under the mouse and walks up its visual parents.
			DependencyObject element = Mouse.DirectlyOver as DependencyObject;

			try
			{
				// The walk stops at a Run, since VisualTreeHelper.GetParent accepts only visual
				// elements and throws for text content elements.
				while (element != null && !(element is Run))
				{
					element = VisualTreeHelper.GetParent(element);

					// Each parent is compared with the content of the three chart hosts, checked
					// in this order: main, spectrogram, audio.
					if (MainChart.HasContent && MainChart.Content == element)
						return MainChart;

					if (SpectrogramChart.HasContent && SpectrogramChart.Content == element)
						return SpectrogramChart;

					if (AudioChart.HasContent && AudioChart.Content == element)
						return AudioChart;
				}
			}
			catch
			{
			}

			// Returned when no chart is found or when the walk throws, because the catch above
			// swallows every exception.
			return null;
		}

		/// <summary>
		/// Refreshes both mids collection views; the null-conditional operators skip a resource or
		/// view that does not exist.
		/// </summary>
		private void RefreshMidsViews()
		{
			(this.FindResource("CursorMids") as CollectionViewSource)?.View?.Refresh();
			(this.FindResource("ResultMids") as CollectionViewSource)?.View?.Refresh();
		}

		protected void NotifyGoBack()
		{
			// The handler is copied to a local first, so the null check and the call use the same
			// delegate.
			EventHandler local = this.GoBack;

			// The cleanup below runs only if something is subscribed to GoBack.
			if (local != null)
			{
				MainViewDataContext context = this.DataContext as MainViewDataContext;

				if (context != null)
				{
					// Window state is saved before Close, while the context is still open.
					SaveResultsWindowState(context);

					context.Close();
				}

				if (MyMediaElement != null)
					MyMediaElement.Close();

				if (_tabControl != null)
				{
					// Resets the view to the first tab and the charts view, so it opens that way
					// when shown again.
					_tabControl.SelectedIndex = 0;
					ChartsViewRadioButton.IsChecked = true;
				}

				local(this, new EventArgs());
			}
		}

		/// <summary>
		/// On cancel
		/// </summary>
		void OnCancel(object sender, RoutedEventArgs e)
		{
			MainViewDataContext context = this.DataContext as MainViewDataContext;

			if (context != null)
			{
				if (context.Cursor.AudioMode)
					CloseCursorMedia();

				SaveEditingMarker();

				// Cuts the field layouts back to their first five and first four field items. For
				// example, a layout with 8 items removes index 5 three times.
				while (ResultsViewGrid.FieldLayouts[1].FieldItems.Count > 5)
					ResultsViewGrid.FieldLayouts[1].FieldItems.RemoveAt(5);

				while (ResultsViewGrid.FieldLayouts[2].FieldItems.Count > 4)
					ResultsViewGrid.FieldLayouts[2].FieldItems.RemoveAt(4);
			}

			NotifyGoBack();
		}

		void OnLoaded(object sender, RoutedEventArgs e)
		{
			Window wind = Window.GetWindow(this);

			if (wind == null)
				return;

			// Unsubscribing first stops repeated Loaded events from attaching OnClosed more than
			// once.
			wind.Closed -= OnClosed;

			wind.Closed += OnClosed;

			if (MyMediaElement == null)
			{
				WindowInteropHelper helper = new WindowInteropHelper(wind);

				// The player needs the host window's handle, which is why it is created only after
				// GetWindow has found the window.
				playerPlay = new MediaPlayer(helper.Handle, Dispatcher);

				playerPlay.MediaEndedEvent += OnMediaEnded;
			}

		}

		private void OnClosed(object sender, EventArgs e)
		{
			// The charts are disposed first, then the context and media element are closed.
			Dispose();

			MainViewDataContext context = this.DataContext as MainViewDataContext;

			if (context != null)
				context.Close();

			if (MyMediaElement != null)
				MyMediaElement.Close();
		}

		/// <summary>
		/// Dispose
		/// </summary>
		public void Dispose()
		{
			this.MainChart.Dispose();
			this.OverViewChart.Dispose();
			this.AudioChart.Dispose();
			this.SpectrogramChart.Dispose();
			this.SpectrumChart.Dispose();

			// Suppresses finalization and forces a garbage collection after the five charts are
			// disposed.
			GC.SuppressFinalize(this);
			GC.Collect();
		}
		#region Event handlers

		/// <summary>
		/// OnLanguageChanged
		/// </summary>
		void OnLanguageChanged(object sender, EventArgs e)
		{
			MainViewDataContext context = this.DataContext as MainViewDataContext;

			if (context == null)
				return;

			// The results window state is saved only while this view is visible.
			if (this.Visibility == Visibility.Visible)
			{
				SaveResultsWindowState(context);
			}
		}

		/// <summary>
		/// ConvertForMarkersCalculationChange
		/// </summary>
		public void ConvertForMarkersCalculationChange()
		{
			var context = this.DataContext as MainViewDataContext;

			if (context == null)
				return;

			// Reloads the mids first so that LoadData uses the recalculated values.
			context.RetrieveAndDisplayMids();

			this.LoadData(false);
		}

		#endregion Event handlers

		internal static double FormatToMin10(double dt)
		{
			return formatMaxMinInChart(dt, -1);
		}

		internal static double FormatToMax10(double dt)
		{
			return formatMaxMinInChart(dt, 1);
		}

		/// <summary>
		/// Rounds to the nearest multiple of 10, then moves 10 away in the direction of sign. For
		/// example, 37 rounds to 40, which gives 30 as a minimum or 50 as a maximum. Math.Round
		/// rounds halves to even, so 35 becomes 40 and 45 also becomes 40.
		/// </summary>
		private static double formatMaxMinInChart(double dt, int sign)
		{
			return Math.Round(dt / 10) * 10 + 10 * sign;
		}
	}
}
