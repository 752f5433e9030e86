/*
 * Holds the statistics for one marker type: its marker row, an optional start date, an Ln value
 * and a list of values that may contain null entries. Two read-only text properties are derived
 * from these fields for display.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;


namespace DataExplorer.Statistics
{
    public class RtaStatsMarkerType
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DAL.MarkerTypeRow markerType;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime? startDate;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private float ln;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<float?> values;

        public DAL.MarkerTypeRow MarkerType
        {
            get => markerType;
            set => markerType = value;
        }

        /// <summary>
        /// Reads through MarkerType, so it throws while MarkerType is unset.
        /// </summary>
        public string TypeDescription => MarkerType.Description;

        public DateTime? StartDate
        {
            get => startDate;
            set => startDate = value;
        }

        public float Ln
        {
            get => ln;
            set => ln = value;
        }

        /// <summary>
        /// Formats Ln with the format string returned by TDXX.UDXD.zDXx, recomputed on every read.
        /// </summary>
        public string LnDescription => string.Format(TDXX.UDXD.zDXx(-1033559477 ^ -1033540355), Ln);

        public List<float?> Values
        {
            get => values;
            set => values = value;
        }
    }
}
