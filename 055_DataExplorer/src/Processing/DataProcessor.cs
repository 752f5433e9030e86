using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace DataExplorer.DAL
{
	/// <summary>
	/// Works on a project's raw log rows (one value per parent mid, stamped at the end of each
	/// logging interval): values of the child mids over a span, leaving out the time of excluded
	/// markers, automatic markers, statistics, Lden, rating levels and audit intervals.
	/// </summary>
	public class DataProcessor
	{
		private readonly DbManager _db;
		private readonly IList<MidRow> _children;
		private readonly ResolutionTable _resolutions;
		private readonly DateTime _from;
		private readonly DateTime _to;
		private readonly int[] _childParent;
		private readonly HashSet<int> _suspended = new HashSet<int>();
		private List<LogDataRow> _rows;

		internal DataProcessor(DbManager db, IList<MidRow> children, ResolutionTable resolutions, DateTime from, DateTime to)
		{
			_db = db;
			_children = children;
			_resolutions = resolutions;
			// The first row, stamped at from, covers the interval before it.
			_from = from - db.Header.Interval;
			_to = to;
			// A child (e.g. LAeq) is aggregated from its logged parent (LAeq_dt).
			_childParent = children.Select(c => ParentIndex(c.Name + "_dt")).ToArray();
		}

		private TimeSpan Interval => _db.Header.Interval;

		/// <summary>The data column of a logged mid; -1 where there is no such mid.</summary>
		private int ParentIndex(string name) => _db.MidsList.AllDictionary.ContainsKey(name) ? _db.MidsList.GetParentIndex(name) : -1;

		private double IntervalSeconds => TimeHelper.TotalSeconds(Interval);

		#region Rows and cache

		private List<LogDataRow> Rows => _rows ?? (_rows = _db.GetData(_from, _to, Resolution.Raw).ToList());

		public void ResetCache() => _rows = null;

		public void UpdateMarkersSnapshot() => _rows = Rows;

		public void ClearMarkersSnapshot() => _rows = null;

		public void SuspendMarkerType(int id) => _suspended.Add(id);

		public void ResumeMarkerType(int id) => _suspended.Remove(id);

		private IEnumerable<LogDataRow> RowsIn(DateTime from, DateTime to) => Rows.Where(r => r.Date > from && r.Date <= to);

		private ProcessedData NewData() => new ProcessedData(_children, _childParent, _db.MidsList);

		#endregion

		#region Values over spans

		/// <summary>The spans of [from, to] that no excluded marker covers.</summary>
		private List<Range> Included(IEnumerable<MarkerRow> markers, DateTime from, DateTime to, MarkerTypeRow keep = null)
		{
			var ranges = new List<Range>();
			DateTime cursor = from;
			foreach (MarkerRow m in markers.Where(m => IsExcluded(m, keep)).OrderBy(m => m.StartDate))
			{
				if (m.EndDate <= cursor) continue;
				if (m.StartDate >= to) break;
				if (m.StartDate > cursor) ranges.Add(new Range(cursor, m.StartDate));
				cursor = m.EndDate;
			}
			if (cursor < to) ranges.Add(new Range(cursor, to));
			return ranges;
		}

		private bool IsExcluded(MarkerRow m, MarkerTypeRow keep)
		{
			return m.Type != null && m.Type.Exclude && !_suspended.Contains(m.TypeId) && (keep == null || keep.ID != m.TypeId);
		}

		/// <summary>Adds each row's share of the span to the data.</summary>
		private void AddSpan(ProcessedData data, DateTime from, DateTime to)
		{
			foreach (LogDataRow row in RowsIn(from, to + Interval))
			{
				DateTime start = row.Date - Interval;
				DateTime a = start > from ? start : from;
				DateTime b = row.Date < to ? row.Date : to;
				if (b > a)
					data.Add(row.Values, TimeHelper.TotalSeconds(b - a));
			}
		}

		/// <summary>The child values over [from, to].</summary>
		public List<float?> GetValues(DateTime from, DateTime to)
		{
			ProcessedData data = NewData();
			AddSpan(data, from, to);
			return data.GetValues();
		}

		/// <summary>The result values of the whole span, nothing left out.</summary>
		public float[] GetRawValues(DateTime from, DateTime to)
		{
			ProcessedData data = NewData();
			AddSpan(data, from, to);
			return data.GetResultValues().Select(v => v ?? float.NaN).ToArray();
		}

		public IList<Range> GetIncludedRanges(IList<MarkerRow> markers) => Included(markers, _from, _to);

		/// <summary>The data of [start, end] without the time of excluded markers (but of the given type).</summary>
		public ProcessedData Calculate(IList<MarkerRow> markers, DateTime start, DateTime end, MarkerTypeRow markerType, bool keepType)
		{
			ProcessedData data = NewData();
			foreach (Range range in Included(markers, start, end, keepType || (markerType != null && markerType.Exclude) ? markerType : null))
				AddSpan(data, range.From, range.To);
			return data;
		}

		/// <summary>The data of the first chart point, from the logging interval that ends at it.</summary>
		public ProcessedData CreateSplitData(IList<MarkerRow> markers, DateTime first)
		{
			ProcessedData data = NewData();
			foreach (Range range in Included(markers, first - Interval, first))
				AddSpan(data, range.From, range.To);
			return data;
		}

		private sealed class AllMarkers : List<MarkerRow>
		{
			public AllMarkers(IEnumerable<MarkerRow> markers) : base(markers) { }
		}

		/// <summary>Markers whose whole time is left out, so that only unmarked time stays.</summary>
		public IList<MarkerRow> GetUnmarkedMarkers(IList<MarkerRow> markers) => new AllMarkers(markers);

		public ProcessedData CalculateProject(IList<MarkerRow> markers)
		{
			ProcessedData data = NewData();
			IEnumerable<Range> ranges = markers is AllMarkers ? Gaps(markers, _from, _to) : Included(markers, _from, _to);
			foreach (Range range in ranges)
				AddSpan(data, range.From, range.To);
			return data;
		}

		private static IEnumerable<Range> Gaps(IEnumerable<MarkerRow> markers, DateTime from, DateTime to)
		{
			DateTime cursor = from;
			foreach (MarkerRow m in markers.OrderBy(m => m.StartDate))
			{
				if (m.StartDate > cursor) yield return new Range(cursor, m.StartDate < to ? m.StartDate : to);
				if (m.EndDate > cursor) cursor = m.EndDate;
				if (cursor >= to) yield break;
			}
			if (cursor < to) yield return new Range(cursor, to);
		}

		/// <summary>The data of all markers of a type.</summary>
		public ProcessedData CalculateMarkerType(IList<MarkerRow> markers, MarkerTypeRow markerType)
		{
			ProcessedData data = NewData();
			foreach (MarkerRow marker in markers.Where(m => m.TypeId == markerType.ID))
				foreach (Range range in Included(markers, marker.StartDate, marker.EndDate, markerType))
					AddSpan(data, range.From, range.To);
			return data;
		}

		/// <summary>One audit marker (values and included time) per audit interval of the project.</summary>
		public Dictionary<DateTime, MarkerRow> CalculateAuditIntervals(IList<MarkerRow> markers, Audit audit)
		{
			if (audit == Audit.None)
				return null;
			var interval = new TimeSpan((long)audit);
			var result = new Dictionary<DateTime, MarkerRow>();
			for (DateTime start = TimeHelper.Ceiling(_from, interval) - interval; start < _to; start += interval)
			{
				ProcessedData data = Calculate(markers, start > _from ? start : _from, start + interval < _to ? start + interval : _to, null, false);
				result[start] = new MarkerRow(start, interval, data.GetDuration(), data.GetResultValues());
			}
			return result;
		}

		#endregion

		#region Automatic markers

		/// <summary>The level of a mid in a row: its parent's value, or for a math mid its formula.</summary>
		private Func<LogDataRow, float?> Level(MidRow mid)
		{
			int index = ParentIndex(mid.Name.EndsWith("_dt") ? mid.Name : mid.Name + "_dt");
			if (index < 0) index = ParentIndex(mid.Name);
			if (index >= 0)
				return row => row.Values[index];
			string[] names = mid.Name.TrimStart('#').Split('-');
			int[] items = names.Select(ParentIndex).ToArray();
			if (items.Length == 2 && items.All(i => i >= 0))
				return row => row.Values[items[0]] - row.Values[items[1]];
			return row => null;
		}

		private static List<RangeWithTones> Finish(List<RangeWithTones> ranges, double minDuration, double mergeGap)
		{
			var merged = new List<RangeWithTones>();
			foreach (RangeWithTones r in ranges)
			{
				RangeWithTones last = merged.LastOrDefault();
				if (last != null && mergeGap > 0 && TimeHelper.TotalSeconds(r.From - last.To) <= mergeGap)
					merged[merged.Count - 1] = new RangeWithTones(last.From, r.To, last.Tones.Union(r.Tones).ToList());
				else
					merged.Add(r);
			}
			return merged.Where(r => TimeHelper.TotalSeconds(r.To - r.From) >= minDuration).ToList();
		}

		/// <summary>
		/// Marks where a condition holds: it starts after holding for startDuration seconds and stops
		/// after stopping to hold for stopDuration seconds; the marker spans the time it held.
		/// </summary>
		private List<RangeWithTones> Scan(Func<LogDataRow, List<int>> start, Func<LogDataRow, bool> keep, double startDuration, double stopDuration,
			IProgress<ProgressWithCounter> progress, CancellationToken token, Func<DateTime, bool> allowed = null)
		{
			var ranges = new List<RangeWithTones>();
			DateTime? candidate = null, open = null, lastTrue = null, firstFalse = null;
			var tones = new List<int>();
			int n = 0;
			foreach (LogDataRow row in Rows)
			{
				if (token.IsCancellationRequested) break;
				bool ok = allowed == null || allowed(row.Date);
				if (open == null)
				{
					List<int> hit = ok ? start(row) : null;
					if (hit != null)
					{
						candidate = candidate ?? row.Date - Interval;
						tones = tones.Union(hit).ToList();
						if (TimeHelper.TotalSeconds(row.Date - candidate.Value) >= startDuration)
						{
							open = candidate;
							lastTrue = row.Date;
						}
					}
					else
					{
						candidate = null;
						tones = new List<int>();
					}
				}
				else if (ok && keep(row))
				{
					List<int> hit = start(row);
					if (hit != null) tones = tones.Union(hit).ToList();
					lastTrue = row.Date;
					firstFalse = null;
				}
				else
				{
					firstFalse = firstFalse ?? row.Date - Interval;
					if (TimeHelper.TotalSeconds(row.Date - firstFalse.Value) >= stopDuration)
					{
						ranges.Add(new RangeWithTones(open.Value, lastTrue.Value, tones));
						open = candidate = firstFalse = null;
						tones = new List<int>();
					}
				}
				if (++n % 1000 == 0)
					progress?.Report(new ProgressWithCounter((int)(n * 1000L / Math.Max(1, Rows.Count)), ranges.Count));
			}
			if (open != null)
				ranges.Add(new RangeWithTones(open.Value, lastTrue.Value, tones));
			progress?.Report(new ProgressWithCounter(1000, ranges.Count));
			return ranges;
		}

		/// <summary>Markers where the mid's level reaches the start threshold, until it falls below the stop threshold.</summary>
		public List<RangeWithTones> GenerateLevelMarkers(MidRow mid, float startThreshold, double startDuration, float stopThreshold, double stopDuration,
			double minDuration, double mergeGap, int recordedRtaWeighting, int rtaWeighting, IProgress<ProgressWithCounter> progress, CancellationToken token,
			MidsList midsList, IList<MarkerRow> excludedMarkers, Audit audit, Dictionary<DateTime, MarkerRow> auditIntervals)
		{
			Func<LogDataRow, float?> level = Level(mid);
			Func<DateTime, bool> allowed = excludedMarkers == null ? null : (Func<DateTime, bool>)(t => !excludedMarkers.Any(m => t > m.StartDate && t <= m.EndDate));
			List<RangeWithTones> ranges = Scan(row => level(row) >= startThreshold ? new List<int>() : null, row => level(row) >= stopThreshold,
				startDuration, stopDuration, progress, token, allowed);
			return Finish(ranges, minDuration, mergeGap);
		}

		/// <summary>
		/// Markers where a band of a definition stands out from both neighbouring bands (with
		/// LeqMinusMean, from their mean) by at least its difference (the marker keeps the band
		/// indexes); it ends when the band falls below the difference less the hysteresis.
		/// </summary>
		public List<RangeWithTones> GeneratePureToneMarkers(PureToneMethod method, PureToneSubMethod subMethod, List<PureToneDefinition> definitions, double minDuration,
			float hysteresis, IProgress<ProgressWithCounter> progress, CancellationToken token, Dictionary<int, float> offsets)
		{
			Func<LogDataRow, float, List<int>> tonal = (row, less) =>
			{
				var found = new List<int>();
				foreach (PureToneDefinition d in definitions)
					for (int i = Math.Max(d.FirstBand, 1); i <= d.LastBand && i + 1 < row.Values.Count; i++)
					{
						float? l = row.Values[i] + offsets[i], lo = row.Values[i - 1] + offsets[i - 1], hi = row.Values[i + 1] + offsets[i + 1];
						if (method == PureToneMethod.LeqMinusMean ? l - (lo + hi) / 2 >= d.Difference - less : l - lo >= d.Difference - less && l - hi >= d.Difference - less)
							found.Add(i);
					}
				return found.Count > 0 ? found : null;
			};
			return Finish(Scan(row => tonal(row, 0), row => tonal(row, hysteresis) != null, 0, 0, progress, token), minDuration, 0);
		}

		/// <summary>Impulsive events after DM 16/03/1998: LAImax exceeds LASmax by more than 6 dB.</summary>
		public List<RangeWithTones> GenerateDmImpulseMarkers(IProgress<ProgressWithCounter> progress, CancellationToken token)
		{
			int impulse = ParentIndex("LAImax_dt"), slow = ParentIndex("LASmax_dt");
			if (impulse < 0 || slow < 0)
				return new List<RangeWithTones>();
			Func<LogDataRow, bool> hit = row => row.Values[impulse] - row.Values[slow] > 6;
			return Scan(row => hit(row) ? new List<int>() : null, hit, 0, 0, progress, token);
		}

		/// <summary>One marker per occurrence of each rating period within the project.</summary>
		public List<RangeWithTones> GenerateTimeMarkers(List<RatingPeriod> ratingPeriods, CancellationToken token)
		{
			var ranges = new List<RangeWithTones>();
			foreach (Range r in PeriodOccurrences(ratingPeriods))
			{
				if (token.IsCancellationRequested) break;
				ranges.Add(new RangeWithTones(r.From, r.To));
			}
			return ranges.OrderBy(r => r.From).ToList();
		}

		private IEnumerable<Range> PeriodOccurrences(IEnumerable<RatingPeriod> periods)
		{
			foreach (RatingPeriod p in periods)
				for (DateTime day = _from.Date.AddDays(-1); day <= _to; day = day.AddDays(1))
				{
					if (!DayInPeriod(day.DayOfWeek, p.FromDay, p.ToDay)) continue;
					DateTime a = day + p.FromTime, b = a + p.Duration;
					if (b <= _from || a >= _to) continue;
					yield return new Range(a > _from ? a : _from, b < _to ? b : _to);
				}
		}

		private static bool DayInPeriod(DayOfWeek day, DayOfWeek from, DayOfWeek to)
		{
			return from <= to ? day >= from && day <= to : day >= from || day <= to;
		}

		/// <summary>Noise-locator markers: the source direction lies in the window and the level reaches the threshold.</summary>
		public List<RangeWithTones> GenerateNlMarkers(int levelIndex, int fromX, int toX, int fromY, int toY, double threshold, IProgress<ProgressWithCounter> progress, CancellationToken token)
		{
			int az = _db.MidsList.Parents.FindIndex(m => m.Name.StartsWith("NL_Az")), el = _db.MidsList.Parents.FindIndex(m => m.Name.StartsWith("NL_El"));
			if (az < 0 || el < 0 || levelIndex < 0)
				return new List<RangeWithTones>();
			Func<LogDataRow, bool> hit = row => row.Values[az] >= fromX && row.Values[az] <= toX && row.Values[el] >= fromY && row.Values[el] <= toY && row.Values[levelIndex] >= threshold;
			return Scan(row => hit(row) ? new List<int>() : null, hit, 0, 0, progress, token);
		}

		#endregion

		#region Statistics

		/// <summary>Counts of the mid's logged levels (0.1 dB classes) in the spans.</summary>
		private StatisticalDistribution Distribution(MidRow mid, MarkerTypeRow type, DateTime? start, IEnumerable<Range> spans)
		{
			var distribution = new StatisticalDistribution(mid, Interval, type, start);
			Func<LogDataRow, float?> level = Level(mid);
			var counts = new Dictionary<float, int>();
			foreach (Range span in spans)
				foreach (LogDataRow row in RowsIn(span.From, span.To))
				{
					float? l = level(row);
					if (!l.HasValue || float.IsNaN(l.Value)) continue;
					float key = (float)Math.Round(l.Value, 1);
					counts[key] = counts.TryGetValue(key, out int c) ? c + 1 : 1;
				}
			distribution.Add(counts.Select(kv => Tuple.Create(kv.Key, kv.Value)));
			return distribution;
		}

		/// <summary>
		/// Per marker type total: the whole recording (0), the project result without excluded time
		/// (1000), the unmarked time (1003), and each marker type's markers (with singleMarker, each
		/// marker on its own).
		/// </summary>
		public List<StatisticalDistribution> CalculateMarkerTypeStats(MidRow mid, bool singleMarker, IList<MarkerRow> markers, IList<MarkerTypeTotalRow> totals,
			Dictionary<int, MarkerTypeRow> typesById, double progressStart, double progressRange, int recordedRtaWeighting, int rtaWeighting, IProgress<int> progress, CancellationToken token)
		{
			var result = new List<StatisticalDistribution>();
			foreach (MarkerTypeTotalRow total in totals.Where(t => typesById.ContainsKey(t.ID)))
			{
				if (token.IsCancellationRequested) break;
				MarkerTypeRow type = typesById[total.ID];
				switch (total.ID)
				{
					case Const.RECORDED_TOTAL:
						result.Add(Distribution(mid, type, null, new[] { new Range(_from, _to) }));
						break;
					case Const.RESULT_TOTAL:
						result.Add(Distribution(mid, type, null, Included(markers, _from, _to)));
						break;
					case Const.UNMARKED:
						result.Add(Distribution(mid, type, null, Gaps(markers, _from, _to)));
						break;
					default:
						List<MarkerRow> ofType = markers.Where(m => m.TypeId == type.ID).ToList();
						if (singleMarker)
							result.AddRange(ofType.Select(m => Distribution(mid, type, m.StartDate, new[] { new Range(m.StartDate, m.EndDate) })));
						else
							result.Add(Distribution(mid, type, null, ofType.Select(m => new Range(m.StartDate, m.EndDate))));
						break;
				}
			}
			progress?.Report((int)(progressStart + progressRange));
			return result;
		}

		public List<StatisticalDistribution> CalculateAuditStats(MidRow mid, IList<MarkerRow> markers, Audit audit, double progressStart, double progressRange,
			int recordedRtaWeighting, int rtaWeighting, IProgress<int> progress, CancellationToken token)
		{
			var result = new List<StatisticalDistribution>();
			if (audit == Audit.None)
				return result;
			var interval = new TimeSpan((long)audit);
			MarkerTypeRow type = MarkerTypeRow.CreateNoOneAsking(audit);
			for (DateTime start = TimeHelper.Ceiling(_from, interval) - interval; start < _to && !token.IsCancellationRequested; start += interval)
				result.Add(Distribution(mid, type, start, Included(markers, start, start + interval)));
			progress?.Report((int)(progressStart + progressRange));
			return result;
		}

		public List<StatisticalDistribution> CalculateFileMarkerStats(MidRow mid, IList<MarkerRow> markers, IList<MarkerRow> fileMarkers, double progressStart, double progressRange,
			int recordedRtaWeighting, int rtaWeighting, IProgress<int> progress, CancellationToken token)
		{
			var result = (fileMarkers ?? new List<MarkerRow>()).Select(f => Distribution(mid, MarkerTypeRow.CreateFreeText(f.Notes), f.StartDate, Included(markers, f.StartDate, f.EndDate))).ToList();
			progress?.Report((int)(progressStart + progressRange));
			return result;
		}

		#endregion

		#region Lden and rating level

		private MidRow LAeq => _children.FirstOrDefault(m => m.Name == "LAeq");

		private double LevelOf(ProcessedData data)
		{
			int index = _children.IndexOf(LAeq);
			float? value = index < 0 ? null : data.GetValues()[index];
			return value ?? double.NaN;
		}

		/// <summary>Day, evening and night levels per day, and Lden, from the LAeq of the included time.</summary>
		public DenResult CalculateDen(IList<MarkerRow> markers, PeriodSettings settings, bool splitNight, CancellationToken token)
		{
			var result = new DenResult(LAeq, settings, splitNight);
			var starts = new[] { Tuple.Create(Period.Day, settings.DayStart), Tuple.Create(Period.Evening, settings.EveningStart), Tuple.Create(Period.Night, settings.NightStart) }
				.Where(t => settings[t.Item1].Enabled).OrderBy(t => t.Item2).ToList();
			if (starts.Count == 0)
				return result;
			for (DateTime day = _from.Date.AddDays(-1); day < _to && !token.IsCancellationRequested; day = day.AddDays(1))
				for (int i = 0; i < starts.Count; i++)
				{
					DateTime a = day + starts[i].Item2;
					DateTime b = i + 1 < starts.Count ? day + starts[i + 1].Item2 : day.AddDays(1) + starts[0].Item2;
					if (b <= _from || a >= _to) continue;
					ProcessedData data = Calculate(markers, a > _from ? a : _from, b < _to ? b : _to, null, false);
					if (data.GetDuration() <= TimeSpan.Zero) continue;
					// A night that runs past midnight counts for the day it started, unless it is split.
					DateTime dayOf = splitNight && starts[i].Item1 == Period.Night && a.Date != (b - TimeSpan.FromTicks(1)).Date && (a > _from ? a : _from).Date != day ? day.AddDays(1) : day;
					result.AddToDenList(new DenItem(starts[i].Item1, dayOf, data.GetDuration(), settings.Weight(starts[i].Item1), LevelOf(data), settings[starts[i].Item1].Penalty));
				}
			return result;
		}

		/// <summary>
		/// Per occurrence of each rating period, or per subperiod slot of it where the period has
		/// subperiods: LAeq of the included time, the penalties of the marker types present (the
		/// largest one) and the impulse penalty, Lr = LAeq + penalties; per marker type the features
		/// of its markers in the included time.
		/// </summary>
		public List<RatingResult> CalculateRating(List<RatingPenalty> penalties, ImpulsePenalty impulsePenalty, MarkersFeature markersFeature, List<RatingPeriod> periods,
			IList<MarkerRow> markers, IList<MarkerTypeRow> markerTypes, CancellationToken token)
		{
			var results = new List<RatingResult>();
			int laeq = _children.IndexOf(LAeq) < 0 ? -1 : _childParent[_children.IndexOf(LAeq)];
			var ops = new TordeZo.BroadbandSetOperations(Rows.Select(row => row.Date).ToList(), Rows.Select(row => laeq < 0 ? null : row.Values[laeq]).ToList(), Interval);
			foreach (RatingPeriod period in periods)
				foreach (Range occurrence in PeriodOccurrences(new[] { period }))
				foreach (Range r in Subperiods(occurrence, period.Subperiod))
				{
					if (token.IsCancellationRequested) return results;
					ProcessedData data = Calculate(markers, r.From, r.To, null, false);
					double value = LevelOf(data);
					double penalty = penalties.Where(p => markers.Any(m => m.TypeId == p.MarkerType && m.EndDate > r.From && m.StartDate < r.To)).Select(p => p.Penalty).DefaultIfEmpty(0).Max();
					double impulse = ImpulsePenaltyOf(impulsePenalty, data);
					var features = markerTypes.Select(type => new MarkersFeatureCalculation(markersFeature, type, markers, new TordeZo.LAeqMerger(), ops)).ToList();
					foreach (Range range in Included(markers, r.From, r.To))
						features.ForEach(feature => feature.Add(range.From, range.To));
					features.ForEach(feature => feature.LAeq = feature.GetMerger().LAeq);
					results.Add(new RatingResult(period.Name, r.From, r.To - r.From, period.Subperiod, value, penalty, impulse, value + penalty + impulse, features));
				}
			return results;
		}

		/// <summary>
		/// The subperiod slots (on the grid from tick zero) of an occurrence, each cut to it, a slot
		/// without data too; the whole occurrence where there are no subperiods.
		/// </summary>
		private IEnumerable<Range> Subperiods(Range occurrence, Audit subperiod)
		{
			if (subperiod == Audit.None)
			{
				yield return occurrence;
				yield break;
			}
			var interval = new TimeSpan((long)subperiod);
			// One logging interval on keeps an occurrence that starts on a slot boundary from
			// opening an empty slot before it.
			for (DateTime slot = TimeHelper.Ceiling(occurrence.From + Interval, interval) - interval; slot < occurrence.To; slot += interval)
				yield return new Range(slot > occurrence.From ? slot : occurrence.From, slot + interval < occurrence.To ? slot + interval : occurrence.To);
		}

		/// <summary>
		/// The impulse penalty of a period: the difference of the two levels the penalty names
		/// (e.g. LAFT5eq-LAeq), or the largest logged impulse penalty (ImpPen_max) for BS 4142; 0
		/// without one or where the levels are missing.
		/// </summary>
		private double ImpulsePenaltyOf(ImpulsePenalty impulsePenalty, ProcessedData data)
		{
			if (impulsePenalty == ImpulsePenalty.None)
				return 0;
			List<float?> values = data.GetValues();
			Func<string, float?> value = name =>
			{
				int index = _children.ToList().FindIndex(m => m.Name == name);
				return index < 0 ? null : values[index];
			};
			string[] names = impulsePenalty.GetDescription().Split('-');
			float? penalty = names.Length == 2 ? value(names[0]) - value(names[1]) : value("ImpPen_max");
			return penalty.HasValue ? Math.Max(0, Math.Round(penalty.Value, 1)) : 0;
		}

		#endregion
	}
}
