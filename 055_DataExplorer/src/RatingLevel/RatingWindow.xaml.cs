/*
 * Runs a rating calculation on a background task that Esc or closing the window can cancel, then
 * rebuilds extra grid columns for marker features from the result. It can also copy the rating
 * table to the clipboard as tab-separated text, and open dialogs that edit rating periods and
 * penalties or reset them from saved settings. _cancellationTokenSource is non-null only while a
 * calculation is in progress. Window_Closing and the calculate handler coordinate through it and
 * _closeAfterCalculation so that a close waits for the task to end. _lastClickTime is shared by
 * two double-click handlers.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DataExplorer.DAL;
using DataExplorer.Properties;
using Infragistics.Windows.DataPresenter;

namespace DataExplorer.RatingLevel
{
	public partial class RatingWindow : Window
	{
		/// <summary>
		/// Measures each added column's label text to give that column a fixed width.
		/// </summary>
		private readonly WidthLabelConverter _widthLabelConverter;
		/// <summary>
		/// Created when a calculation starts and cleared when it ends, so Window_Closing reads a
		/// non-null value as a calculation still running.
		/// </summary>
		private CancellationTokenSource _cancellationTokenSource;
		/// <summary>
		/// Set by Window_Closing when it defers a close, and read once the awaited calculation
		/// returns.
		/// </summary>
		private bool _closeAfterCalculation;
		/// <summary>
		/// Shared by both double-click handlers, so a click on one and then on the other within 200
		/// ms also counts as a double click.
		/// </summary>
		private DateTime _lastClickTime;

		public RatingWindow()
		{
			_widthLabelConverter = new WidthLabelConverter();
			this.InitializeComponent();
		}

		private async void _commandCalculate_Execute(object sender, ExecutedRoutedEventArgs e)
		{
			this.btnCalculate.Focus();
			var dataContext = this.DataContext as RatingWindowDataContext;

			if (dataContext is null)
				return;

			var txt = this.txtStatus;
			txt.Text = Properties.Resources.Text_CalculatingEscToCancel;
			_cancellationTokenSource = new CancellationTokenSource();
			// CalculateRating runs off the UI thread with the token, so it can stop early; the
			// await resumes on the UI thread, so the lines below may touch controls.
			await Task.Run(() => dataContext.CalculateRating(_cancellationTokenSource.Token), _cancellationTokenSource.Token);
			// A close asked for while the calculation ran comes once this handler has ended.
			if (_closeAfterCalculation)
				Dispatcher.BeginInvoke(new Action(Close));

			// Cancellation is judged by the token's state, not by any result; a cancelled run
			// skips ApplyResult and leaves the grid columns as they were.
			if (_cancellationTokenSource.IsCancellationRequested)
			{
				txt.Text = Properties.Resources.Text_OperationCancelled;
				_cancellationTokenSource.Dispose();
				_cancellationTokenSource = null;
				return;
			}

			// Nulling the field marks the calculation as finished, so a later Window_Closing no
			// longer defers.
			_cancellationTokenSource.Dispose();
			_cancellationTokenSource = null;
			txt.Text = string.Empty;
			ApplyResult();
		}

		/// <summary>
		/// Resets the grid to its first seven fields and shows columns 4 and 5 only when penalties
		/// apply. It then appends up to three columns per marker feature index, each bound by index
		/// into that row's MarkersFeatureList.
		/// </summary>
		public void ApplyResult()
		{
			var dataContext = this.DataContext as RatingWindowDataContext;

			if (dataContext is null)
				return;

			// Fields past index 6 are columns added by an earlier call; removing them first lets
			// the method run again without adding duplicates.
			while ((this._grdMain.FieldLayouts[0].Fields.Count > 7))
				this._grdMain.FieldLayouts[0].Fields.RemoveAt(7);

			var mainVM = dataContext.MainViewDataContext;

			var fieldItem4 = this._grdMain.FieldLayouts[0].Fields[4];
			fieldItem4.Visibility = mainVM.RatingPenalties.Count != 0 ? Visibility.Visible : Visibility.Collapsed;

			var fieldItem5 = this._grdMain.FieldLayouts[0].Fields[5];
			fieldItem5.Visibility = mainVM.ImpulsePenalty != ImpulsePenalty.None ? Visibility.Visible : Visibility.Collapsed;

			var ratingList = mainVM.Rating;

			// Column visibility is already set above, so an empty rating still updates the penalty
			// columns.
			if (ratingList.Count == 0)
				return;

			var markersFeature = mainVM.MarkersFeature;

			if (markersFeature == MarkersFeature.None)
				return;

			// The feature count comes from the first row, and every row is indexed by i, so each
			// row needs at least that many entries.
			for (int i = 0; i < ratingList[0].MarkersFeatureList.Count; i++)
			{
				// A counter column appears only in CounterDuration mode and only if some row has a
				// non-zero counter for this marker type.
				if (markersFeature == MarkersFeature.CounterDuration && ratingList.Any(x => x.MarkersFeatureList[i].MarkerCounter != 0))
				{
					var fieldFeatureCounter = new Field();
					fieldFeatureCounter.Label = ratingList[0].MarkersFeatureList[i].MarkerType.Description + "\n" + Properties.Resources.Text_Counter;
					fieldFeatureCounter.Width = new FieldLength((double)_widthLabelConverter.Convert(fieldFeatureCounter.Label, null, null, System.Globalization.CultureInfo.CurrentCulture));
					// The index in the path ties each cell to the i-th feature of its own row.
					fieldFeatureCounter.AlternateBinding = new System.Windows.Data.Binding($"MarkersFeatureList[{i}].MarkerCounter");
					fieldFeatureCounter.Settings = new FieldSettings { CellClickAction = CellClickAction.SelectCell, EditAsType = typeof(int), LabelTextAlignment = TextAlignment.Right, LabelClickAction = LabelClickAction.Nothing, AllowResize = false };
					this._grdMain.FieldLayouts[0].Fields.Add(fieldFeatureCounter);
				}

				if (markersFeature == MarkersFeature.LAeqDuration && ratingList.Any(x => x.MarkersFeatureList[i].MarkerDuration != TimeSpan.Zero))
				{
					var fieldFeatureLAeq = new Field();
					fieldFeatureLAeq.Label = ratingList[0].MarkersFeatureList[i].MarkerType.Description + "\n" + Properties.Resources.Text_LAeq;
					fieldFeatureLAeq.Width = new FieldLength((double)_widthLabelConverter.Convert(fieldFeatureLAeq.Label, null, null, System.Globalization.CultureInfo.CurrentCulture));
					fieldFeatureLAeq.AlternateBinding = new System.Windows.Data.Binding($"MarkersFeatureList[{i}].LAeq");
					fieldFeatureLAeq.HorizontalContentAlignment = HorizontalAlignment.Right;
					fieldFeatureLAeq.Settings = new FieldSettings { CellClickAction = CellClickAction.SelectCell, EditAsType = typeof(double), EditorStyle = (Style)FindResource("DoubleValueWithOneDigit"), LabelTextAlignment = TextAlignment.Right, LabelClickAction = LabelClickAction.Nothing, AllowResize = false };
					this._grdMain.FieldLayouts[0].Fields.Add(fieldFeatureLAeq);
				}

				// The duration column is added in either mode whenever some row has a non-zero
				// duration; for example, in LAeqDuration mode with durations only for the second
				// of two marker types, the grid gets just that type's LAeq and Duration columns.
				if (ratingList.Any(x => x.MarkersFeatureList[i].MarkerDuration != TimeSpan.Zero))
				{
					var fieldFeatureDuration = new Field();
					fieldFeatureDuration.Label = ratingList[0].MarkersFeatureList[i].MarkerType.Description + "\n" + Properties.Resources.Text_Duration;
					fieldFeatureDuration.Width = new FieldLength((double)_widthLabelConverter.Convert(fieldFeatureDuration.Label, null, null, System.Globalization.CultureInfo.CurrentCulture));
					fieldFeatureDuration.AlternateBinding = new System.Windows.Data.Binding($"MarkersFeatureList[{i}].MarkerDuration");
					fieldFeatureDuration.HorizontalContentAlignment = HorizontalAlignment.Right;
					fieldFeatureDuration.Settings = new FieldSettings { CellClickAction = CellClickAction.SelectCell, EditAsType = typeof(TimeSpan), EditorStyle = (Style)FindResource("DurationXamTextEditorStyle"), LabelTextAlignment = TextAlignment.Right, LabelClickAction = LabelClickAction.Nothing, AllowResize = false };
					this._grdMain.FieldLayouts[0].Fields.Add(fieldFeatureDuration);
				}
			}
		}

		private void CancelIfPossibleKey(object sender, KeyEventArgs e)
		{
			// Esc is marked handled even when no calculation is running.
			if (e.Key == Key.Escape)
			{
				this.CancelIfPossible();
				e.Handled = true;
			}
		}

		private void CancelIfPossible()
		{
			var viewDataContextParent = this.DataContext as RatingWindowDataContext;

			if (viewDataContextParent is null)
				return;

			// Without a running calculation there is nothing to cancel, so the status text is left
			// alone.
			if (!viewDataContextParent.Calculating)
				return;

			this.txtStatus.Text = Properties.Resources.Text_CancellingDotDotDot;
			_cancellationTokenSource?.Cancel();
		}

		private void Window_Closing(object sender, CancelEventArgs e)
		{
			// Closing during a calculation requests cancellation and waits for the background task
			// to finish before the rating is written back.
			this.CancelIfPossible();
			// A non-null source means the task is still running. The close is refused here and
			// reissued by the calculate handler through Dispatcher.BeginInvoke. By then the source
			// is null, so that second close reaches UpdateRating.
			if (_cancellationTokenSource != null)
			{
				_closeAfterCalculation = true;
				e.Cancel = true;
				return;
			}

			var viewDataContextParent = this.DataContext as RatingWindowDataContext;

			if (viewDataContextParent is null)
				return;

			// The rating is written back only when the main data is writable.
			if (viewDataContextParent.MainViewDataContext.IsWritable)
				viewDataContextParent.MainViewDataContext.UpdateRating();
		}

		private void _commandCopy_Executed(object sender, RoutedEventArgs e)
		{
			var viewDataContextParent = this.DataContext as RatingWindowDataContext;

			if (viewDataContextParent is null)
				return;

			var mainVM = viewDataContextParent.MainViewDataContext;
			var ratingList = mainVM.Rating;

			if (ratingList.Count == 0)
				return;

			var sb = new StringBuilder();
			// Argument 4 is the tab separator, so the header ends with a tab before the "Lr"
			// column is appended.
			sb.AppendFormat("{0}{4}{1}{4}{2}{4}{3}{4}", Properties.Resources.Text_Name, Properties.Resources.Text_StartDateAndTime, Properties.Resources.Text_Duration, Properties.Resources.Text_LAeq, "\t");

			if (mainVM.RatingPenalties.Count != 0)
				sb.AppendFormat("{0}{1}", Properties.Resources.Text_MarkersPenalty, "\t");

			if (mainVM.ImpulsePenalty != ImpulsePenalty.None)
				sb.AppendFormat("{0}{1}", Properties.Resources.Text_ImpulsePenalty, "\t");

			sb.Append("Lr");

			// These flags are computed once while building the header and reused for every row, so
			// the data columns line up with the header columns.
			var markersFeatureCounter = new bool[ratingList[0].MarkersFeatureList.Count];
			var markersFeatureDuration = new bool[ratingList[0].MarkersFeatureList.Count];
			var markersFeatureLAeq = new bool[ratingList[0].MarkersFeatureList.Count];

			if (mainVM.MarkersFeature != MarkersFeature.None)
				for (int i = 0; i < ratingList[0].MarkersFeatureList.Count; i++)
				{
					var x = ratingList[0].MarkersFeatureList;
					var description = x[i].MarkerType.Description;

					markersFeatureCounter[i] = mainVM.MarkersFeature == MarkersFeature.CounterDuration && ratingList.Any(v => v.MarkersFeatureList[i].MarkerCounter != 0);

					if (markersFeatureCounter[i])
						sb.AppendFormat("{0}{1} {2}", "\t", description, Properties.Resources.Text_Counter);

					markersFeatureLAeq[i] = mainVM.MarkersFeature == MarkersFeature.LAeqDuration && ratingList.Any(v => v.MarkersFeatureList[i].MarkerDuration != TimeSpan.Zero);

					if (markersFeatureLAeq[i])
						sb.AppendFormat("{0}{1} {2}", "\t", description, Properties.Resources.Text_LAeq);

					markersFeatureDuration[i] = ratingList.Any(v => v.MarkersFeatureList[i].MarkerDuration != TimeSpan.Zero);

					if (markersFeatureDuration[i])
						sb.AppendFormat("{0}{1} {2}", "\t", description, Properties.Resources.Text_Duration);
				}

			sb.AppendLine();

			foreach (var item in ratingList)
			{
				// FFF drops trailing zeros in the fraction of a second, and {2:g} writes the
				// duration in the short general TimeSpan format.
				sb.AppendFormat("{0}{4}{1}{4}{2:g}{4}{3}{4}", item.Name, item.FromDateTime.ToString("yyyy-MM-dd HH:mm:ss.FFF"), item.Duration, Const.ToNtiString(item.Value), "\t");

				if (mainVM.RatingPenalties.Count != 0)
					sb.AppendFormat("{0}{1}", Const.ToNtiString(item.Penalty), "\t");

				if (mainVM.ImpulsePenalty != ImpulsePenalty.None)
					sb.AppendFormat("{0}{1}", Const.ToNtiString(item.ImpulsePenalty), "\t");

				// The Result value fills the column headed "Lr".
				sb.AppendFormat("{0}", Const.ToNtiString(item.Result));

				if (mainVM.MarkersFeature != MarkersFeature.None)
					for (int i = 0; i < ratingList[0].MarkersFeatureList.Count; i++)
					{
						if (markersFeatureCounter[i])
							sb.AppendFormat("{0}{1}", "\t", item.MarkersFeatureList[i].MarkerCounter);

						if (markersFeatureLAeq[i])
							sb.AppendFormat("{0}{1}", "\t", Const.ToNtiString(item.MarkersFeatureList[i].LAeq));

						if (markersFeatureDuration[i])
							sb.AppendFormat("{0}{1:g}", "\t", item.MarkersFeatureList[i].MarkerDuration);
					}

				sb.AppendLine();
			}

			var dataObject = new DataObject();
			dataObject.SetData(DataFormats.Text, sb.ToString());

			try
			{
				Clipboard.Clear();
				// Passing true asks for the data to stay on the clipboard after the application
				// exits; clipboard calls can throw, for example when another process holds the
				// clipboard, so errors are shown instead of propagating.
				Clipboard.SetDataObject(dataObject, true);
			}
			catch (Exception ex)
			{
				TaskDialog.ShowError(ex.Message, null, this);
			}
		}

		private void _commandHelp_Executed(object sender, ExecutedRoutedEventArgs e) => MainWindow.ShowHelp(7200);

		private void btnEditRatingPeriods_Click(object sender, RoutedEventArgs e)
		{
			var window = new RatingPeriodsWindow() { Owner = this };
			var dataContext = this.DataContext as RatingWindowDataContext;

			if (dataContext is null)
				return;

			// The dialog edits clones in a new collection, so cancelling it leaves the current
			// periods untouched; only OK replaces them.
			var rpCollection = new System.Collections.ObjectModel.ObservableCollection<RatingPeriod>(dataContext.MainViewDataContext.RatingPeriods.Select(x => x.Clone()));
			window.DataContext = rpCollection;

			if (window.ShowDialog() == true)
				dataContext.MainViewDataContext.RatingPeriods = rpCollection.ToList();
		}

		private void valueLAeqDuration_Click(object sender, MouseButtonEventArgs e)
		{
			var timeNow = System.DateTime.Now;

			// Two clicks less than 200 ms apart open the periods editor; e is passed as null
			// because that handler does not read it.
			if ((timeNow - _lastClickTime).TotalMilliseconds < 200)
				this.btnEditRatingPeriods_Click(sender, null);

			_lastClickTime = timeNow;
		}

		private void miRatingPeriodsDefault_Click(object sender, RoutedEventArgs e)
		{
			var dataContext = this.DataContext as RatingWindowDataContext;

			if (dataContext is null)
				return;

			// ToList builds a new list, so adding or removing periods later does not change the
			// list held in settings.
			dataContext.MainViewDataContext.RatingPeriods = Properties.Settings.Default.RatingPeriods.Select(x => x.Clone()).ToList();
		}

		private void miRatingPlugins_Click(object sender, RoutedEventArgs e)
		{
			var dataContext = this.DataContext as RatingWindowDataContext;

			if (dataContext is null)
				return;

			// The stored impulse penalty is passed through GetAvailable with the current MidsList
			// before it is assigned.
			dataContext.MainViewDataContext.ImpulsePenalty = Properties.Settings.Default.ImpulsePenalty.GetAvailable(dataContext.MainViewDataContext.MidsList);
			dataContext.MainViewDataContext.MarkersFeature = Properties.Settings.Default.MarkersFeature;
		}

		private void btnEditPenalties_Click(object sender, RoutedEventArgs e)
		{
			var window = new RatingPenaltiesWindow() { Owner = this };
			var dataContext = this.DataContext as RatingWindowDataContext;

			if (dataContext is null)
				return;

			window.Initialize(dataContext.MainViewDataContext.MarkerTypes, dataContext.MainViewDataContext.RatingPenalties);

			// Only a confirmed dialog replaces the penalties; cancelling keeps the current ones.
			if (window.ShowDialog() == true)
				dataContext.MainViewDataContext.RatingPenalties = window.RatingPenalties;
		}

		private void btnRatingPenaltie_Click(object sender, MouseButtonEventArgs e)
		{
			var timeNow = System.DateTime.Now;

			// Same 200 ms double-click test as the periods handler, using the shared
			// _lastClickTime.
			if ((timeNow - _lastClickTime).TotalMilliseconds < 200)
				this.btnEditPenalties_Click(sender, null);

			_lastClickTime = timeNow;
		}

		private void MiRatingPenaltiesDefault_Click(object sender, RoutedEventArgs e)
		{
			var dataContext = this.DataContext as RatingWindowDataContext;

			if (dataContext is null)
				return;

			// Resets penalties to a new list of clones of the saved defaults, so the settings list
			// itself is not shared with the main data.
			dataContext.MainViewDataContext.RatingPenalties = Properties.Settings.Default.RatingPenalties.Select(x => x.Clone()).ToList();
		}
	}
}
