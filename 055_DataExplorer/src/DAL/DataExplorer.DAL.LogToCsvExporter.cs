/*
 * Exports logged channel values to a CSV stream, using the current culture's list separator.
 * Export picks the stored resolution to read from and writes a header of date and time, the kept
 * channel names and optional marker type columns. It then feeds each database row to ProcessRow.
 * When the export interval equals the log interval every row is written at once; otherwise rows
 * collect in a ProcessedData until a row falls into the next interval, and writeGroup flushes
 * them, once more after the loop. Marker columns give the share of each written interval covered
 * by each marker type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Globalization;
using DataExplorer.Properties;


namespace DataExplorer.DAL
{
    // TordeZo holds a namespace named Resources; inside this namespace the name means the texts.
    using Resources = DataExplorer.Properties.Resources;

    internal class LogToCsvExporter
    {
        private readonly StreamWriter streamWriter;
        private readonly string separator;
        private TimeSpan exportInterval;
        private List<MidRow> parents;
        private TimeSpan logInterval;
        private DateTime minDate;
        private DateTime maxDate;
        private bool includeMarkers;
        private IList<MarkerRow> markers;
        /// <summary>
        /// Maps a marker TypeId to its marker column index and type row; indexes follow ascending
        /// TypeId among the markers in range.
        /// </summary>
        private readonly Dictionary<int, Tuple<int, MarkerTypeRow>> markerTypes;
        /// <summary>
        /// Per marker column, the last marker of that type that has started, or null once its time
        /// is used up.
        /// </summary>
        private MarkerRow[] activeMarkers;
        /// <summary>
        /// Per marker column, ticks of marker time counted toward the next written row.
        /// </summary>
        private long[] markerDurations;
        /// <summary>
        /// Expected number of rows, used only as the progress denominator.
        /// </summary>
        private long countReads;
        private long countReadRows;
        private int roughPercentage;
        private readonly IProgress<int> progressEvent;
        private readonly CancellationToken cancellationToken;
        private DateTime currentExportTime;
        private ProcessedData markerFeatures;

        internal LogToCsvExporter(StreamWriter streamWriter, IProgress<int> progressEvent, CancellationToken cancellationToken)
        {
            markerTypes = new Dictionary<int, Tuple<int, MarkerTypeRow>>();
            this.streamWriter = streamWriter;
            separator = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            this.progressEvent = progressEvent;
            this.cancellationToken = cancellationToken;
        }

        internal void Export(DbManager logTable, MidsList mids, DateTime minDate, DateTime maxDate,
            TimeResolutionForExport resolution, IList<MarkerRow> markers, bool includeMarkers)
        {
            // Drops only channels that are both IsNL and hidden.
            parents = mids.Parents.Where(m => !m.IsNL || !m.Hidden).ToList();
            this.minDate = minDate;
            this.maxDate = maxDate;
            // The resolution value is taken as a tick count.
            exportInterval = new TimeSpan((long) resolution);

            Resolution logResolution = findBestResolution(logTable.GetResolutions(), (long) resolution);
            logInterval = logTable.GetResolutions().Interval(logResolution);

            this.includeMarkers = includeMarkers;
            if (this.includeMarkers)
            {
                // Filtered with the unshifted minDate; handleMarkers consumes this list from the
                // front.
                this.markers = markers.Where(HasAnyDataInTimeRange).ToList();
                int counter = 0;
                foreach (MarkerRow marker in this.markers.GroupBy(m => m.TypeId).Select(g => g.First()).OrderBy(m => m.TypeId))
                    this.markerTypes[marker.TypeId] = new Tuple<int, MarkerTypeRow>(counter++, marker.Type);
                activeMarkers = new MarkerRow[this.markerTypes.Count];
                markerDurations = new long[this.markerTypes.Count];
                
            }
            //I add 10 milliseconds to the start-time, to avoid truncation issues (25 ms -> 20 ms -> 20 ms since 16 ms ~ 20 ms)
            this.minDate = this.minDate.AddMilliseconds(10);
            // Example: a 60 s range read at 1 s gives 59,990 ms after the shift, 59.99 reads,
            // truncated to 59, plus 1 = 60 expected rows.
            countReads = (long) ((this.maxDate - this.minDate).TotalMilliseconds/logInterval.TotalMilliseconds) + 1;

            if (countReads < 2)
                throw new ArgumentException(Resources.Error_MinimumMeasurementDuration);
            countReadRows = 0;
            roughPercentage = 0;

            //build header:
            streamWriter.Write(Resources.Text_DateAndTime);
            
            foreach (MidRow mid in this.parents)
            {
                streamWriter.Write(separator);
                streamWriter.Write(mid.OffsetName);
            }

            if (this.includeMarkers)
            {
                // This extra separator leaves an empty column before the marker columns, matching
                // the null that handleMarkers adds before its fractions.
                streamWriter.Write(separator);
                foreach (KeyValuePair<int, Tuple<int, MarkerTypeRow>> markerItem in this.markerTypes)
                {
                    streamWriter.Write(this.separator);
                    streamWriter.Write("'" + markerItem.Value.Item2.ExtendedDescription);
                }
            }
            streamWriter.WriteLine();
            //Content:
            if (exportInterval != this.logInterval)
            {
                // Rows are grouped by the export interval containing them. The first group ends
                // at minDate rounded up to that interval.
                currentExportTime = TimeHelper.Ceiling(this.minDate, exportInterval);
                markerFeatures = new ProcessedData(this.parents);
            }

            IDataReader reader = logTable.GetDataReader(this.minDate, this.maxDate, logResolution);
            int midsCount = this.parents.Count;
            // The reader holds every parent channel, hidden ones included, so each exported
            // channel's column is found by its name once.
            int[] columns = this.parents.Select(mid => reader.GetOrdinal(mid.Name)).ToArray();
            while (reader.Read() && !this.cancellationToken.IsCancellationRequested)
            {
                DateTime dateTime = (DateTime) reader["DateTime"];
                List<float?> values = new List<float?>();
                for (int imid = 0; imid < midsCount; imid++)
                    values.Add(reader[columns[imid]] is DBNull ? (float?) null : (float?) reader[columns[imid]]);

                ProcessRow(dateTime, values, midsCount);
                countReadRows++;
                // Example: with 1000 expected rows and 0 reported, row 11 gives 1.1 > 1 and
                // reports 1; the next report comes at row 21 with 2.
                if (countReadRows*100.0/countReads > roughPercentage + 1)
                {
                    roughPercentage = (int) (countReadRows*100/countReads);
                    this.progressEvent.Report(roughPercentage);
                }
            }
            reader.Close();
            // The last open group is flushed only if at least one row was read.
            if (exportInterval != this.logInterval && countReadRows > 0)
                writeGroup(midsCount);
            // 100 is reported even when cancellation stopped the loop early.
            this.progressEvent.Report(100);
        }

        /// <summary>
        /// Keeps the last available resolution whose interval divides the request evenly, returns
        /// at once on an exact match, and stops at the first longer interval, so it relies on the
        /// list running from short to long; Raw is the fallback. Example: intervals 100 ms, 1 s and
        /// 10 s with a 5 s request keep 100 ms, then 1 s, and stop at 10 s, returning 1 s.
        /// </summary>
        private static Resolution findBestResolution(ResolutionTable range, long resolution)
        {
            Resolution bestResolution = Resolution.Raw;
            foreach (Resolution current in range.GetAvailable())
            {
                long ticks = range.Interval(current).Ticks;
                if (ticks == resolution)
                    return current;
                if (ticks > resolution)
                    return bestResolution;
                if (resolution%ticks == 0)
                    bestResolution = current;
            }
            return bestResolution;
        }

        private void ProcessRow(DateTime dateTime, List<float?> values, int valuesColumnCount)
        {
            if (this.cancellationToken.IsCancellationRequested)
                return;
            if (exportInterval == logInterval)
            {
                if (this.includeMarkers)
                    handleMarkers(dateTime, values);
                writeRow(dateTime, values, valuesColumnCount);
                return;
            }

            // Rows are stamped at the end of their interval, and so is each group.
            DateTime exportTime = TimeHelper.Ceiling(dateTime, exportInterval);
            // When a row falls into a new interval, the finished group is written first; the last
            // group is written after the loop.
            if (currentExportTime != exportTime)
            {
                writeGroup(valuesColumnCount);
                currentExportTime = exportTime;
            }

            // The row joins the group of currentExportTime with weight 1.
            markerFeatures.Add(values, 1d);
        }

        /// <summary>
        /// Writes the group gathered for currentExportTime, with marker columns stamped at the same
        /// time, then resets the accumulator for the next group; valuesColumnCount tells writeRow
        /// which columns are channels.
        /// </summary>
        private void writeGroup(int valuesColumnCount)
        {
            List<float?> data = markerFeatures.GetValues();
            if (this.includeMarkers)
                handleMarkers(currentExportTime, data);
            writeRow(currentExportTime, data, valuesColumnCount);
            markerFeatures.Reset();
        }

        /// <summary>
        /// Each marker starting before dateTime, the end of the row's interval, is taken off the
        /// list, its overlap with that interval added to its type's ticks, and it becomes the
        /// type's active marker. Each cell is those ticks over the export interval, or empty with
        /// no active marker. The part inside the next interval is then carried over, and an ended
        /// marker is cleared. Example, 1 s interval: marker 00.5 to 01.7 gives 0.5 at row 01,
        /// carries 0.7, gives 0.7 at row 02, then clears.
        /// </summary>
        private void handleMarkers(DateTime dateTime, List<float?> values)
        {
            while (this.markers.Any() && this.markers[0].StartDate < dateTime)
            {
                int index = this.markerTypes[this.markers[0].TypeId].Item1;
                markerDurations[index] +=
                    (clampToLog(this.markers[0].EndDate, dateTime) - clampToCurrent(this.markers[0].StartDate, (dateTime - exportInterval))).Ticks;
                activeMarkers[index] = this.markers[0];
                this.markers.RemoveAt(0);
            }

            values.Add(null);
            for (int imarkerType = 0; imarkerType < activeMarkers.Length; imarkerType++)
            {
                values.Add(activeMarkers[imarkerType] == null ? (float?) null : markerDurations[imarkerType] / (float)exportInterval.Ticks);
                if (activeMarkers[imarkerType] != null)
                {
                    markerDurations[imarkerType] =
                        (clampToLog(activeMarkers[imarkerType].EndDate, dateTime + exportInterval) -
                         clampToCurrent(activeMarkers[imarkerType].StartDate, dateTime)).Ticks;
                    if (markerDurations[imarkerType] <= 0)
                    {
                        markerDurations[imarkerType] = 0;
                        activeMarkers[imarkerType] = null;
                    }

                }
            }
        }

        private DateTime clampToLog(DateTime val, DateTime maximum)
        {
            return val < maximum ? val : maximum;
        }

        private DateTime clampToCurrent(DateTime val, DateTime minimum)
        {
            return val > minimum ? val : minimum;
        }

        /// <summary>
        /// Values before roundTo, the channels, get one decimal and later ones, the marker
        /// fractions, six; a null leaves the cell empty. Fractional seconds drop trailing zeros, so
        /// .500 is written as .5.
        /// </summary>
        private void writeRow(DateTime dateTime, IList<float?> values, int roundTo)
        {
            streamWriter.Write(dateTime.ToString("yyyy-MM-dd HH:mm:ss.FFF"));
            int valueCount = values.Count;
            for (int iValue = 0; iValue < valueCount; iValue++)
            {
                streamWriter.Write(separator);
                if (values[iValue].HasValue)
                    streamWriter.Write(Math.Round(values[iValue].Value, iValue < roundTo ? 1 : 6));
            }
            streamWriter.WriteLine();
        }

        /// <summary>
        /// Strict overlap test: a marker ending exactly at minDate or starting exactly at maxDate
        /// is left out.
        /// </summary>
        private bool HasAnyDataInTimeRange(MarkerRow m)
        {
            return m.StartDate < this.maxDate && m.EndDate > this.minDate;
        }
    }
}
