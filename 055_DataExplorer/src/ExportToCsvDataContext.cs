/*
 * Works out which export resolutions suit the main view's range, and keeps a start/end window
 * snapped to the chosen resolution and inside that range for a CSV export. Init must run first,
 * because the TimeResolution setter reads the stored main view context to derive its bounds.
 * Setting StartDate, EndDate or Duration moves the other dates so the window stays at least two
 * resolution steps long and within the bounds. ExportData then passes the window, resolution and
 * marker flag to the main view context, which writes through a progress-reporting writer.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System;
using System.Linq;
using System.Threading;
using DataExplorer.Utilities;
using DataExplorer.Extensions;

namespace DataExplorer
{
	public class ExportToCsvDataContext : ObservableModel
	{
		MainViewDataContext _mainViewDataContext;
		public MainViewDataContext MainViewDataContext
		{
			get { return _mainViewDataContext; }
			set { _mainViewDataContext = value; }
		}

		string _sourceProjectName;
		public string SourceProjectName
		{
			get { return _sourceProjectName; }
			set { _sourceProjectName = value; }
		}

		public void Init(MainViewDataContext mvdc, string projectName)
		{
			this.MainViewDataContext = mvdc;
			this.SourceProjectName = projectName;
			OnPropertyChanged("SourceProjectName");

			var list = new List<TextProvider<TimeResolutionForExport>>();
			// Each enum value is read as a tick count, so a value of 10,000,000 ticks is one
			// second and is offered only if the trimmed range exceeds two seconds.
			foreach (TimeResolutionForExport timeResolution in Enum.GetValues(typeof(TimeResolutionForExport)))
			{
				var resolutionTime = new TimeSpan((long)timeResolution);
				var tolerance = TimeSpan.FromMilliseconds(resolutionTime.TotalMilliseconds * 2);
				var fromRange = MainViewDataContext.FromRange.Trunc(resolutionTime);
				var toRange = MainViewDataContext.ToRange.Trunc(resolutionTime);
				// When truncation changed the end, one more step is removed, the same bound rule
				// the TimeResolution setter applies to the end date.
				if (toRange != MainViewDataContext.ToRange)
				{
					toRange -= resolutionTime;
				}
				if (toRange - fromRange > tolerance)
				{
					TextProvider<TimeResolutionForExport> provider = new TextProvider<TimeResolutionForExport>(timeResolution, EnumTextProvider.GetDescription(timeResolution));
					list.Add(provider);
				}
			}
			// Drops the first listed resolution when the source interval is one second or more
			// and another resolution remains; this relies on that entry being the finest resolution.
			if (MainViewDataContext.Interval >= TimeSpan.FromSeconds(1) && list.Count > 1)
			{
				list.RemoveAt(0);
			}

			AvailableTimeResolution = list;
			OnPropertyChanged("AvailableTimeResolution");
			// None is chosen if no resolution passed the span test; the export then reports the
			// range as too short.
			if (AvailableTimeResolution.Count > 0)
				TimeResolution = AvailableTimeResolution.First().Value;
		}

		DateTime _minStartDate;
		DateTime _maxEndDate;
		TimeSpan _resInBetweenStartEnd;
		TimeSpan _minimumDuration;
		DateTime _startDate;
		public DateTime StartDate
		{
			get { return _startDate; }
			set
			{
				// The value is snapped to the step and raised to the lower bound; if the window is
				// then under two steps the end is pushed out, and if that passes the upper bound
				// both ends are pinned against it.
				value = value.Trunc(_resInBetweenStartEnd);
				_startDate = value < _minStartDate ? _minStartDate : value;

				if (_endDate - _startDate < _minimumDuration)
				{
					_endDate = _startDate + _minimumDuration;
					if (_endDate > _maxEndDate)
					{
						_endDate = _maxEndDate;
						_startDate = _endDate - _minimumDuration;
					}
				}

				OnPropertyChanged("StartDate");
				OnPropertyChanged("EndDate");
				OnPropertyChanged("Duration");
			}
		}

		DateTime _endDate;
		public DateTime EndDate
		{
			get { return _endDate; }
			set
			{
				// A changed end is moved back one more step, then capped at the upper bound; a
				// too-short window pulls the start back, and if that passes the lower bound the
				// start is pinned and the end placed two steps after it.
				_endDate = value.Trunc(_resInBetweenStartEnd);
				if (_endDate != value)
				{
					_endDate -= _resInBetweenStartEnd;
				}
				_endDate = _endDate > _maxEndDate ? _maxEndDate : _endDate;

				if (_endDate - _startDate < _minimumDuration)
				{
					_startDate = _endDate - _minimumDuration;
					if (_startDate < _minStartDate)
					{
						_startDate = _minStartDate;
						_endDate = _startDate + _minimumDuration;
					}
				}

				OnPropertyChanged("StartDate");
				OnPropertyChanged("EndDate");
				OnPropertyChanged("Duration");
			}
		}

		public TimeSpan Duration
		{
			get
			{
				return EndDate.Subtract(StartDate);
			}
			set
			{
				// Goes through the EndDate setter, so the result is still snapped and clamped;
				// values under two steps are raised first.
				DateTime start = StartDate;
				EndDate = start.Add(value < _minimumDuration ? _minimumDuration : value);
			}
		}

		IList<TextProvider<TimeResolutionForExport>> _availableTimeResolution;
		public IList<TextProvider<TimeResolutionForExport>> AvailableTimeResolution
		{
			get { return _availableTimeResolution; }
			private set { _availableTimeResolution = value; }
		}

		TimeResolutionForExport _timeResolution;
		public TimeResolutionForExport TimeResolution
		{
			get { return _timeResolution; }
			set
			{
				_timeResolution = value;

				// These bounds match Init's resolution test, so any resolution Init offered leaves
				// room for the two-step minimum window.
				_resInBetweenStartEnd = new TimeSpan((long)TimeResolution);
				_minimumDuration = TimeSpan.FromMilliseconds(_resInBetweenStartEnd.TotalMilliseconds * 2);
				_minStartDate = MainViewDataContext.FromRange.Trunc(_resInBetweenStartEnd);
				_maxEndDate = MainViewDataContext.ToRange.Trunc(_resInBetweenStartEnd);
				if (_maxEndDate != MainViewDataContext.ToRange)
				{
					_maxEndDate -= _resInBetweenStartEnd;
				}

				// reapply the value to do the StartDate adjusting stuff.
				StartDate = _startDate;
				// Start is clamped before end, so the end setter settles the final window.
				EndDate = _endDate;

				OnPropertyChanged("TimeResolution");
			}
		}

		bool _exportMarkers = true;
		public bool ExportMarkers
		{
			get { return _exportMarkers; }
			set
			{
				_exportMarkers = value;
				OnPropertyChanged("ExportMarkers");
			}
		}

		bool _exporting = false;
		public bool Exporting
		{
			get { return _exporting; }
			set
			{
				_exporting = value;
				OnPropertyChanged("Exporting");
			}
		}

		public void ExportData(string fileName, IProgress<int> progressHost, System.Threading.CancellationToken ct)
		{
			Exporting = true;
			try
			{
				// FileMode.Create overwrites an existing file; the writer is disposed before the
				// cancellation check, so the file is closed by the time it is deleted.
				using (var fs = new FileStream(fileName, FileMode.Create))
				using (var streamWriter = new StreamWriter(fs, Encoding.UTF8))
				{
					ProgressStreamWriter wrapper = new ProgressStreamWriter(streamWriter, progressHost, ct);
					MainViewDataContext.GetData(wrapper, StartDate, EndDate, TimeResolution, ExportMarkers);
				}
				// A cancelled export leaves a partial file, which is removed; exceptions from
				// writing still propagate, while the finally block resets Exporting.
				if (ct.IsCancellationRequested)
				{
					if (File.Exists(fileName))
					{
						File.Delete(fileName);
					}
				}
			}
			finally
			{
				Exporting = false;
			}
		}
	}
}
