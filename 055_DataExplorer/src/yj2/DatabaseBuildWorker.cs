/*
 * Builds an export database from one measurement range. Build first writes the device, settings,
 * marker and index tables to the repository, then streams the raw rows for the range, shifting
 * every timestamp by the given milliseconds. Each row goes through ProcessLogDataRow, which feeds
 * the per-marker-type, file-marker and whole-range sums, writes the raw row, folds it into every
 * coarser resolution and audit period, and reports progress. CompleteProcess then flushes whatever
 * periods and markers are still open and writes the summary rows. WriteWav reuses the start and
 * end stored by Build to copy or cut audio files into a target folder and record them.
 */
using DataExplorer;
using DataExplorer.DAL;
using Emb;
using Hm1;
using Fk6;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using hFf;
using hQ4;
using cqB;
using System.Threading;
using TordeZo.Media;

namespace yj2 {
	/// <summary>
	/// Helper class to build the database for export purposes
	/// </summary>
	internal class DatabaseBuildWorker {

        private readonly Repository repository;

		private List<Resolution> resolutions;
		private MidsList mids;

		private TimeSpan interval;
		private TimeSpan auditInterval;

		/// <summary>
		/// Requested range before the shift; markers, audio and the reader are clipped to it, while
		/// the dates written out are shifted.
		/// </summary>
		private DateTime start, end;

		/// <summary>
		/// The same clipped markers, sorted once by start and once by end; ProcessLogDataRow
		/// removes entries from the head as rows reach their boundaries.
		/// </summary>
		private IList<MarkerRow> allMarkers;
        private IList<MarkerRow> allEndingMarkers;
		private IList<MarkerTypeRow> allMarkerTypes;

		private MarkerValuesAccumulator markerValuesAccumulator;
		/// <summary>
		/// File markers, clipped and shifted, kept in input order; only the head of this list is
		/// examined for each row.
		/// </summary>
		private List<MarkerRow> allFileMarkers;

		/// <summary>
		/// totalRows is an estimate from the range and interval, used only to turn currentRow into
		/// a percentage.
		/// </summary>
		private long totalRows, currentRow;
		private int progress;

        private readonly IProgress<int> progressReporter;
        private readonly CancellationToken cancellationToken;

        /// <summary>
        /// Start of the period currently being summed, per resolution; DateTime.MinValue means no
        /// row has reached that resolution yet.
        /// </summary>
        private readonly Dictionary<Resolution, DateTime> latestDate;
        /// <summary>
        /// Weighted sums for the open period; a resolution gets an entry only when its first row
        /// arrives, so CompleteProcess flushes only those.
        /// </summary>
        private readonly Dictionary<Resolution, AccumulatedMids> latestValues;
		/// <summary>
		/// Same pair of open date and sums, for audit periods instead of resolutions.
		/// </summary>
		private DateTime lastStatsDate;
		private AccumulatedMids statsMids;
		/// <summary>
		/// First and last written date and row count per resolution table, handed to
		/// UpdateToDataTable at the end.
		/// </summary>
		private readonly Dictionary<Resolution, DateTime> firstDate;
		private readonly Dictionary<Resolution, DateTime> lastDate;
		private readonly Dictionary<Resolution, int> count;

        internal DatabaseBuildWorker(Repository VariableRepository, IProgress<int> progressReporter, CancellationToken cancellationToken)
        {
            repository = VariableRepository;
            latestDate = new Dictionary<Resolution, DateTime>();
            latestValues = new Dictionary<Resolution, AccumulatedMids>();
            firstDate = new Dictionary<Resolution, DateTime>();
            lastDate = new Dictionary<Resolution, DateTime>();
            count = new Dictionary<Resolution, int>();
            this.progressReporter = progressReporter;
            this.cancellationToken = cancellationToken;
        }

		/// <summary>
		/// Must run before WriteWav, which depends on the start and end stored here. Throws
		/// ArgumentException when the range yields fewer than two rows. After a cancellation it
		/// skips the final flush but still reports 100 and returns the info.
		/// </summary>
		internal XldbInfo Build(MainViewDataContext data, IDeviceInfo info, DateTime start, DateTime end, double shift) {
			mids = data.MidsList;
			interval = data.Interval;
			resolutions = new Resolutions(interval).ToList();
			auditInterval = new TimeSpan(data.AuditInterval);
			this.start = start;
			this.end = end;
			// The 10 ms offset matches the start passed to the reader below.
			TimeSpan timeSpan = this.end - this.start.AddMilliseconds(10);

			// Example: a 60 s range with a 1 s interval gives 59.99 s / 1 s = 59, plus 1, so 60
			// rows.
			totalRows = (long)(timeSpan.TotalMilliseconds / interval.TotalMilliseconds) + 1; // Current or estimated
			if (totalRows < 2) {
				throw new ArgumentException(DataExplorer.Properties.Resources.Error_MinimumMeasurementDuration);
			}

			currentRow = 0;
			progress = 0;
			// Init runs before any insert; the rest of Build fills tables in the order shown.
			repository.Init();

			// Header properties
			XmlDocument headerDoc = Serializer.BuildHeaderProperties(data.HeaderProperties);
			XmlNode node = headerDoc.SelectSingleNode("/Properties/Start");
			// Only nodes already present are rewritten, so the header shows the shifted range.
			if (node != null) { node.InnerText = this.start.AddMilliseconds(shift).ToString("yyyy-MM-dd, HH:mm:ss"); }
			node = headerDoc.SelectSingleNode("/Properties/End");
			if (node != null) { node.InnerText = this.end.AddMilliseconds(shift).ToString("yyyy-MM-dd, HH:mm:ss"); }

			// Device info
			repository.InsertToDeviceTables(
				data.DeviceType,
				data.DeviceSN,
				data.DeviceFirmware,
				interval,
				data.HasSpectral,
				data.SpectralLayout,
				data.ShowAudio,
				data.K1,
				data.K2,
				data.K3,
				headerDoc.InnerXml,
				info.GetInfoText(),
				data.YAuto,
				data.YManualMin,
				data.YManualMax,
				data.RtaAuto,
				data.RtaManualMin,
				data.RtaManualMax,
				data.ConversionRequired,
				data.ShowNotes,
				data.NotesWidth,
				data.ShowTones,
				data.ShowHearingThreshold,
				data.RtaPrefixList.IndexOf(data.RtaPrefix),
				data.RtaWeighting,
				data.RtaResolution,
				data.FftPostWeighting,
				data.ToneAnalysisStandard,
				data.ToneSeekCriterion,
				data.ShowLegend,
				data.ShowLegendSpectrum,
				data.Agc,
				data.GainLog,
				data.ResultDateTimeFormat,
                data.ChartsRatio
            );

            // Write the serialized Properties now that they have possibly been modified.
            repository.InsertPropertiesSerialization(data.Properties);

			repository.InsertToStatsTable(new StatsRow(data.StatsMid.Order, data.Ln, data.StatsAuto, data.StatsXManualMin, data.StatsXManualMax, data.StatsYManualMax, data.StatsSingleMarker, data.ShowStatsInChart, data.ShowStatsInResult, data.ShowRtaStatsInResult, data.RtaStatsFromFrequency, data.RtaStatsToFrequency));

			repository.InsertPeriodsAndHeaderPenalties(data.PeriodSettings);
            repository.InsertCrossingJournalSettings(data.SplitNight);
			repository.InsertToRatingPenaltiesTable(data.RatingPenalties);
			repository.InsertCustomPenalties(data.ImpulsePenalty, data.MarkersFeature);
			repository.InsertRatingPeriodsTable(data.RatingPeriods);

			repository.InsertToMarkerTypesTable();
			repository.InsertToMarkerTypesTable(data.MarkerTypes);
			
            // Index, calculated and marker-value tables are keyed by child mid names, while the
            // data tables below use parent names.
            var parentExportNames = mids.Children.Select(mid => mid.Name).ToList();
			repository.InsertToIndexTables(parentExportNames);
			repository.InsertToCalculatedTable(parentExportNames);
			repository.InsertToMarkersIndexTables(parentExportNames);
			repository.InsertToMarkersCalculatedTables(parentExportNames);
			repository.InsertToStatsIndexTable(data.AuditInterval);
			repository.CreateStatsDataTable();
			repository.InsertToStatsCalculatedTable(new CalculatedStatsRow());

			repository.InsertToAutomaticMarkersTable(data.AutomaticMarkersOptions);
			repository.InsertToMarkerValuesTypesTable(parentExportNames);
			repository.InsertToMarkerValuesCalculatedTables();
			
            foreach (MidsValuesOnDbRow row in data.MidsValuesOnDb) {
                repository.InsertToMarkerValuesDataTableByMid(row);
            }

			var parent = mids.Parents.Select(mid => mid.Name).ToList();
			// Each resolution gets its data table; latestDate at MinValue and count at zero mark
			// it as having no open period.
			foreach (Resolution resolution in resolutions) {
                repository.InsertToDataTable(resolution.ToTableName(), parent);
				latestDate[resolution] = DateTime.MinValue;
				count[resolution] = 0;
			}

			lastStatsDate = DateTime.MinValue;

			repository.InsertToConstantLinesTable(data.ConstantLines);

			repository.CreateTableMarkersType();
			repository.CreateTableMarkers();

            var markerList = new List<MarkerRow>();
			foreach (MarkerRow mrk in data.Markers) {
				// Markers wholly outside the range are dropped; overlapping ones are clipped and
				// then shifted so they compare with the shifted row dates. Example: with start
				// 10:00 and shift 0, a marker 09:59–10:05 becomes 10:00–10:05.
				if (mrk.StartDate >= this.end || mrk.EndDate <= this.start) {
					continue;
				}
				var xStart = mrk.StartDate < this.start ? this.start : mrk.StartDate;
				var xEnd = mrk.EndDate > this.end ? this.end : mrk.EndDate;
				var markerRow = new MarkerRow(mrk.ID, xStart.AddMilliseconds(shift), xEnd.AddMilliseconds(shift), TimeSpan.Zero, mrk.TypeId, mrk.Notes, mrk.Values) { Type = mrk.Type };
				markerList.Add(markerRow);
			}
			// Two orderings of the same rows let ProcessLogDataRow find starts and ends by
			// checking only the head of each list.
			allMarkers = markerList.OrderBy(x => x.StartDate).ToList();
			allEndingMarkers = markerList.OrderBy(x => x.EndDate).ToList();
			allMarkerTypes = data.MarkerTypes;

            markerValuesAccumulator = new MarkerValuesAccumulator(mids.Children);
			allFileMarkers = new List<MarkerRow>();
			foreach (MarkerRow mrk in data.FileMarkers) {
				if (mrk.StartDate >= this.end || mrk.EndDate <= this.start) {
					continue;
				}
				DateTime xStart = mrk.StartDate < this.start ? this.start : mrk.StartDate;
				DateTime xEnd = mrk.EndDate > this.end ? this.end : mrk.EndDate;
				var markerRow = new MarkerRow(xStart.AddMilliseconds(shift), xEnd.AddMilliseconds(shift), TimeSpan.Zero, mrk.Notes, mrk.Values);
				allFileMarkers.Add(markerRow);
			}

			// Column 0 is skipped; ordinals 1 to numRMids hold one value per parent mid in
			// mids.Parents order. DBNull becomes null, and any other cell must box a float for the
			// cast to succeed.
			IDataReader reader = info.GetRowsForExportWork(this.start.AddMilliseconds(10), this.end, Resolution.Raw);
            int numRMids = mids.Parents.Count;
            // Cancellation is checked before each row; the reader is still closed, and
            // CompleteProcess then returns at once.
            while (reader.Read() && !cancellationToken.IsCancellationRequested) {
                var values = new List<float?>();
                for (int i = 0; i < numRMids; i++) {
                    values.Add(reader[i + 1] is DBNull ? null : (float?)reader[i + 1]);
                }
                var date = (DateTime)reader["DateTime"];
                ProcessLogDataRow(new LogDataRow(date.AddMilliseconds(shift), values));
            }

            reader.Close();
			CompleteProcess();

			progressReporter.Report(100);

			return new XldbInfo(data.DeviceSN, data.HeaderProperties);
		}

		// Called per row read from the log file
		private void ProcessLogDataRow(LogDataRow row) {

			var date = row.Date;
			var values = row.Values;
			var leavingMarkersThisRow = new List<MarkerRow>();
			// A marker is taken here when its start equals the previous sample time, so this row
			// is its first sample. Only the head is checked and the match is exact, so a marker is
			// consumed only once its start lines up with a row.
			while (allMarkers.Count > 0 && allMarkers[0].StartDate == date.Add(-interval)) {
				leavingMarkersThisRow.Add(allMarkers[0]);
				allMarkers.RemoveAt(0);
			}

			var enteringMarkersThisRow = new List<MarkerRow>();
			// Markers whose end equals the previous sample time: the preceding row was their last,
			// so this row closes them without being added to their sums.
			while (allEndingMarkers.Count > 0 && allEndingMarkers[0].EndDate == date.Add(-interval)) {
				enteringMarkersThisRow.Add(allEndingMarkers[0]);
				allEndingMarkers.RemoveAt(0);
			}

			// The row is excluded when any Exclude type has a marker starting here, or has one
			// still open that does not close here.
			bool rowHasExclude = allMarkerTypes.Any(t => t.Exclude && (
				leavingMarkersThisRow.Any(m => m.Type == t) ||
				(markerValuesAccumulator.StartDate.ContainsKey(t) && enteringMarkersThisRow.All(m => m.Type != t))
			));

			bool rowIsResult = false;
			// For each type, a start resets TypeMids, while TypeRuledMids is created once and
			// keeps summing across all markers of that type. An open type takes the row unless an
			// exclude blocks it, but exclude types themselves still take it.
			foreach (MarkerTypeRow type in allMarkerTypes) {
				if (leavingMarkersThisRow.Any(m => m.Type == type)) {
					markerValuesAccumulator.StartDate[type] = row.Date;
					markerValuesAccumulator.TypeMids[type] = new AccumulatedMids(mids.Children);
					if (!markerValuesAccumulator.TypeRuledMids.ContainsKey(type)) {
						markerValuesAccumulator.TypeRuledMids[type] = new AccumulatedMids(mids.Children);
					}
				}
				if (markerValuesAccumulator.StartDate.ContainsKey(type) && enteringMarkersThisRow.All(m => m.Type != type)) {
					rowIsResult = true;
					if (!rowHasExclude || type.Exclude) {
						markerValuesAccumulator.TypeMids[type].Accumulate(values);
						markerValuesAccumulator.TypeRuledMids[type].Accumulate(values);
					}
				}
				// Example with a 1 s interval and a marker 10:00:00–10:00:05: row 10:00:01 opens
				// it and rows 10:00:01–10:00:05 are summed. Row 10:00:06 then writes start
				// 10:00:01 − 1 s = 10:00:00 and end 10:00:06 − 1 s = 10:00:05.
				if (enteringMarkersThisRow.Any(m => m.Type == type)) {
					DateTime start = markerValuesAccumulator.StartDate[type].Add(-interval);
					DateTime end = row.Date.Add(-interval);
					TimeSpan duration = markerValuesAccumulator.TypeMids[type].CalculateDuration(interval);
					var means = markerValuesAccumulator.TypeMids[type].GetAccumulatedMeans();

					repository.InsertToMarkerValuesDataTable(
						start,
						end,
						duration,
						type.ID,
						enteringMarkersThisRow.First(m => m.Type == type).Notes,
						means
					);
					// Removing the entries marks the type closed; TypeRuledMids stays for the
					// summary in CompleteProcess.
					markerValuesAccumulator.StartDate.Remove(type);
					markerValuesAccumulator.TypeMids.Remove(type);
				}
			}

			// The head file marker's sums restart when its start equals the previous sample time
			// and collect rows with start < date <= end. They are written at the row dated at its
			// end, and removing the marker makes the next one the head.
			if (allFileMarkers.Count > 0) {
				MarkerRow mk = allFileMarkers[0];
				if (mk.StartDate == date.Add(-interval)) {
					markerValuesAccumulator.FileMids = new AccumulatedMids(mids.Children);
				}
				if (mk.StartDate < date && date <= mk.EndDate) {
					markerValuesAccumulator.FileMids.Accumulate(values);
				}
				if (mk.EndDate == date) {
					TimeSpan markerDuration = markerValuesAccumulator.FileMids.CalculateDuration(interval);
					var means = markerValuesAccumulator.FileMids.GetAccumulatedMeans();

					repository.InsertToFileMarkerValuesDataTable(
						mk.Notes,
						mk.StartDate,
						mk.EndDate,
						markerDuration,
						means
					);
					allFileMarkers.Remove(mk);
				}
			}

			// Untyped takes every row, Result only rows without an exclude, and Outside only rows
			// where no marker type is open.
			markerValuesAccumulator.Untyped.Accumulate(values);
			if (!rowHasExclude) {
				markerValuesAccumulator.Result.Accumulate(values);
			}
			if (!rowIsResult) {
				markerValuesAccumulator.Outside.Accumulate(values);
			}

			foreach (Resolution resolution in resolutions) {
				DateTime periodDate;
				double periodAmount;

				// Raw rows are written unchanged, while first date, last date and count are
				// tracked for the final table update.
				if (resolution == Resolution.Raw) {
					if (count[resolution] == 0) {
						firstDate[resolution] = date;
					}
					repository.InsertToDataTable(resolution.ToTableName(), date, values);
					count[resolution]++;
					lastDate[resolution] = date;
					for (var i = 0; i < values.Count; i++) {
						MidRow parent = mids.Parents[i];
						float? value = values[i];
						// Values index i matches mids.Parents[i]. A parent with no minimum yet
						// takes the row value as it is, null included; afterwards only a smaller
						// non-null value replaces it. The maximum follows the same rule.
						if (!parent.MinValue.HasValue) {
							parent.MinValue = value;
						} else
							if (value.HasValue && value.Value < parent.MinValue.GetValueOrDefault())
								if (parent.MinValue.HasValue) {
									parent.MinValue = value;
								}

						if (!parent.MaxValue.HasValue) {
							parent.MaxValue = value;
						} else
							if (value.HasValue && value.Value > parent.MaxValue.GetValueOrDefault())
								if (parent.MaxValue.HasValue) {
									parent.MaxValue = value;
								}
					}
				} else {
					// periodAmount is this row's weight in the period it falls in, capped at one
					// interval. When the row opens a new period, the interval minus periodAmount
					// goes to the closing period before that period is written. Example: with a
					// 1000 ms interval and 400 ms computed, 600 ms closes the old period and 400
					// ms starts the new one.
					periodDate = date.GetPeriodDateTime(resolution);
					periodAmount = Math.Min((date - periodDate + resolution.ReferenceOffset()).ToMilliseconds(), interval.ToMilliseconds());

					// The first row for this resolution opens its first period and sets its first
					// date.
					if (latestDate[resolution] == DateTime.MinValue) {
						firstDate[resolution] = periodDate;
						latestDate[resolution] = periodDate;
						latestValues[resolution] = new AccumulatedMids(mids.Parents);
						latestValues[resolution].Accumulate(values, periodAmount);
					} else {
						if (latestDate[resolution] == periodDate) {
							latestValues[resolution].Accumulate(values, periodAmount);
						} else {
							latestValues[resolution].Accumulate(values, interval.ToMilliseconds() - periodAmount);
							// The closing period is written under its own date, then the same
							// AccumulatedMids is reset and reused for the new period.
							repository.InsertToDataTable(resolution.ToTableName(), latestDate[resolution], latestValues[resolution].GetPeriodMeans());
							count[resolution]++;
							latestDate[resolution] = periodDate;
							latestValues[resolution].Reset();
							latestValues[resolution].Accumulate(values, periodAmount);
						}
					}
				}
			}

			// Audit periods use the same split weighting, with auditInterval in place of the
			// reference offset, but excluded rows add nothing. A zero audit interval turns this
			// off.
			if (auditInterval != TimeSpan.Zero) {
				DateTime statsDate = date.GetStatsDateTime(auditInterval);
				double statsAmount = Math.Min((date - statsDate + auditInterval).ToMilliseconds(), interval.ToMilliseconds());
				if (lastStatsDate == DateTime.MinValue) {
					lastStatsDate = statsDate;
					statsMids = new AccumulatedMids(mids.Parents);
					if (!rowHasExclude) {
						statsMids.Accumulate(values, statsAmount);
					}
				} else {
					if (lastStatsDate == statsDate) {
						if (!rowHasExclude) {
							statsMids.Accumulate(values, statsAmount);
						}
					} else {
						if (!rowHasExclude) {
							statsMids.Accumulate(values, interval.ToMilliseconds() - statsAmount);
						}
						// The closed audit period is stored dated one audit interval before its
						// key date.
						repository.InsertToStatsDataTable(lastStatsDate.Add(-auditInterval), auditInterval, statsMids.GetSingleMarker(), statsMids.GetAccumulatedMeans());
						lastStatsDate = statsDate;
						statsMids.Reset();
						if (!rowHasExclude) {
							statsMids.Accumulate(values, statsAmount);
						}
					}
				}
			}
			currentRow++;

			// Reports only when the percentage passes the last reported value by more than one.
			// Example: with progress 3, a report comes at 4.1% and sets progress to 4.
			if (currentRow * 100.0 / totalRows > progress + 1) {
				progress = (int)(currentRow * 100L / totalRows);
				progressReporter.Report(progress);
			}

		}

		/// <summary>
		/// Skipped entirely after cancellation. It closes the open periods, then writes the table
		/// statistics, the last audit period, mid min/max, open markers and the summary rows, in
		/// that order.
		/// </summary>
		private void CompleteProcess() {

			if (cancellationToken.IsCancellationRequested) {
				return;
			}

			// Only resolutions that received a row have latestValues; their last date becomes the
			// open period's date.
			foreach (Resolution resolution in latestValues.Keys) {
				lastDate[resolution] = latestDate[resolution];
				repository.InsertToDataTable(resolution.ToTableName(), latestDate[resolution], latestValues[resolution].GetPeriodMeans());
				count[resolution]++;
			}
			repository.UpdateToDataTable(firstDate, lastDate, count);

			if (auditInterval != TimeSpan.Zero) {
				repository.InsertToStatsDataTable(lastStatsDate.Add(-auditInterval), auditInterval, statsMids.GetSingleMarker(), statsMids.GetAccumulatedMeans());
			}

			foreach (MidRow row in mids.All.OrderBy(x => x.Order)) {
				repository.UpdateMidsStats(row);
			}

			// Marker types still open when rows run out are written ending at the last raw row
			// date, with no notes.
			foreach (MarkerTypeRow type in markerValuesAccumulator.StartDate.Keys) {
				DateTime start = markerValuesAccumulator.StartDate[type].Add(-interval);
				DateTime end = lastDate[Resolution.Raw];
				TimeSpan markerDuration = markerValuesAccumulator.TypeMids[type].CalculateDuration(interval);
				var means = markerValuesAccumulator.TypeMids[type].GetAccumulatedMeans();

				repository.InsertToMarkerValuesDataTable(
					start,
					end,
					markerDuration,
					type.ID,
					null,
					means
				);
			}

			{
				// Totals over every row, written under ID 0 rather than a marker type ID.
				TimeSpan timeSpan = markerValuesAccumulator.Untyped.CalculateDuration(interval);
				var means = markerValuesAccumulator.Untyped.GetAccumulatedMeans();
				repository.UpdateOutsideMarkerValuesDataTable(
					0,
					timeSpan,
					false,
					means
				);
			}

			// Per-type totals across all markers of that type, present for each type that had at
			// least one marker start.
			foreach (MarkerTypeRow type in markerValuesAccumulator.TypeRuledMids.Keys) {
				TimeSpan timeSpan = markerValuesAccumulator.TypeRuledMids[type].CalculateDuration(interval);
				var means = markerValuesAccumulator.TypeRuledMids[type].GetAccumulatedMeans();
				repository.UpdateOutsideMarkerValuesDataTable(
					type.ID,
					timeSpan,
					false,
					means
				);
			}

			{
				// Totals over rows not blocked by an exclude marker.
				TimeSpan timeSpan = markerValuesAccumulator.Result.CalculateDuration(interval);
				var means = markerValuesAccumulator.Result.GetAccumulatedMeans();
				repository.UpdateOutsideMarkerValuesDataTable(
					1000,
					timeSpan,
					false,
					means
				);
			}

			{
				// Totals over rows where no marker type was open.
				TimeSpan timeSpan = markerValuesAccumulator.Outside.CalculateDuration(interval);
				var means = markerValuesAccumulator.Outside.GetAccumulatedMeans();
				repository.UpdateOutsideMarkerValuesDataTable(
					1003,
					timeSpan,
					false,
					means
				);
			}
		}


		/// <summary>
		/// Only audio rows overlapping the range are written, named 1.wav, 2.wav and so on in the
		/// order met, so the numbering has no gaps. Progress is measured in milliseconds of the
		/// range: unitsPerProgressStep is the span of one percent, plus 1 to keep it above zero.
		/// Example: a 600 s range gives 601000 ms, or 6011 ms per step.
		/// </summary>
		internal void WriteWav(IList<AudioRow> audio, string wavAudioFromFolder, string wavAudioToFolder, double shift) {

			double totalLength = (this.end.AddSeconds(1) - this.start).TotalMilliseconds;
			double unitsPerProgressStep = totalLength / 100.0 + 1;
			double estimatedDoneWork = 0;

			progress = 0;

			var index = 1;
			foreach (AudioRow row in audio) {

				if (cancellationToken.IsCancellationRequested) {
					return;
				}
				if (row.StartDate >= this.end || row.EndDate <= this.start) {
					continue;
				}

				string file = Path.Combine(wavAudioFromFolder, row.ID + ".wav");
                string path = Path.Combine(wavAudioToFolder, (index++) + ".wav");

                DateTime xStart = row.StartDate < this.start ? this.start : row.StartDate;
				DateTime xEnd = row.EndDate > this.end ? this.end : row.EndDate;

				// A file wholly inside the range with no shift is copied byte for byte; anything
				// else is cut and shifted by WaveExporter.
				if (row.StartDate >= this.start && row.EndDate <= this.end && shift == 0) {

					using BinaryReader source = new BinaryReader(File.Open(file, FileMode.Open, FileAccess.Read));
					using BinaryWriter target = new BinaryWriter(File.Open(path, FileMode.Create));
					Stream sourceStream = source.BaseStream;
					double segmentTotalLength = (xEnd - xStart).TotalMilliseconds;
					// copyStep is the number of bytes that covers one progress step; the +1 keeps
					// each read at least one byte, so the loop always advances. Example: 1,000,000
					// bytes over 100,000 ms at 6011 ms per step gives 60111 bytes.
					double copyStep = (sourceStream.Length * unitsPerProgressStep / segmentTotalLength) + 1;

					while (sourceStream.Position < sourceStream.Length) {
						// The byte position is mapped linearly onto the segment's duration to
						// estimate the time already written.
						double save = sourceStream.Position * segmentTotalLength / sourceStream.Length;
						estimatedDoneWork = (xStart - this.start).TotalMilliseconds + save;
						ReportWritingProgress(estimatedDoneWork, totalLength);
						if (cancellationToken.IsCancellationRequested) {
							return;
						}
						var count = (int)Math.Min(copyStep, sourceStream.Length - sourceStream.Position);
						target.Write(source.ReadBytes(count));
					}
				} else {

					var exporter = new WaveExporter();
					// The local handler sets AbortExport on cancellation and turns the exporter's
					// percentage into milliseconds of the range; at 100 it jumps to the segment
					// end.
					exporter.ProgressChanged += OnWavExporterProgressChanged;
					exporter.Export(file, xStart, xEnd, shift, path, unitsPerProgressStep);

					void OnWavExporterProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs args) {
						if (cancellationToken.IsCancellationRequested) {
							exporter.AbortExport = true;
						}
						estimatedDoneWork = args.ProgressPercentage < 100
							? (xStart - this.start).TotalMilliseconds + unitsPerProgressStep * args.ProgressPercentage
							: (xEnd - this.start).TotalMilliseconds;
						ReportWritingProgress(estimatedDoneWork, totalLength);
					}
				}

				// The audio row is stored with its clipped range shifted, like the markers and
				// data rows.
				repository.InsertToAudioTable(
					xStart.AddMilliseconds(shift),
					xEnd.AddMilliseconds(shift),
					row.Channels,
					row.SampleRate,
					row.BitsPerSample,
					row.BlockAlign,
					row.AverageBytesPerSecond,
					row.WaveFormat,
					row.FullScalePeakLevel,
					row.Originator,
					row.Version,
					row.CodingHistory,
					row.DataPosition
				);
			}

			progressReporter.Report(100);
		}

		/// <summary>
		/// Uses the same threshold rule as row progress and shares the progress field, which
		/// WriteWav resets to 0.
		/// </summary>
		private void ReportWritingProgress(double estimatedDoneWork, double estimatedTotalWork) {
			if (estimatedDoneWork * 100.0 / estimatedTotalWork > progress + 1) {
				progress = (int)(estimatedDoneWork * 100 / estimatedTotalWork);
				progressReporter.Report(progress);
			}
		}

		/// <summary>
		/// Holds the marker-based sums while rows stream: per-type sums for open markers, with the
		/// date of their first row, per-type totals across markers, and running Untyped, Result,
		/// Outside and current file marker sums. FileMids is not readonly because each file marker
		/// replaces it, and it stays null until the first file marker begins.
		/// </summary>
		class MarkerValuesAccumulator {

			internal readonly Dictionary<MarkerTypeRow, DateTime> StartDate;
			internal readonly Dictionary<MarkerTypeRow, AccumulatedMids> TypeMids;
			internal readonly Dictionary<MarkerTypeRow, AccumulatedMids> TypeRuledMids;
			internal readonly AccumulatedMids Untyped;
			internal readonly AccumulatedMids Result;
			internal AccumulatedMids FileMids;
			internal readonly AccumulatedMids Outside;

			internal MarkerValuesAccumulator(List<MidRow> children) {
				StartDate = new Dictionary<MarkerTypeRow, DateTime>();
				TypeMids = new Dictionary<MarkerTypeRow, AccumulatedMids>();
				TypeRuledMids = new Dictionary<MarkerTypeRow, AccumulatedMids>();
				Untyped = new AccumulatedMids(children);
				Result = new AccumulatedMids(children);
				Outside = new AccumulatedMids(children);
			}
		}
	}
}
