using System;
using System.Collections.Generic;

namespace DataExplorer.DAL
{
    /// <summary>
    /// One summary row per marker type; Values holds one nullable sum per value column, and Markers
    /// holds the grouped markers when the group has any.
    /// </summary>
    public class MarkerTypeTotalRow
    {
        private int id;

        private string description;
        private DateTime? startDate;
        private TimeSpan? duration;
        private List<float?> values;
        private IList<MarkerRow> markers;
        private bool isExpanded;



        /// <summary>
        /// ID of the marker type
        /// </summary>
        public int ID
        {
            get { return id; }
            private set { id = value; }
        }
        /// <summary>
        /// Text shown in the "DESCRIPTION" column
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        /// <summary>
        /// Text shown in the "STARTTIME" column ("date time" of the first marker)
        /// </summary>
        public DateTime? StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }
        /// <summary>The start of the file marker this row totals (see <see cref="MarkerRow.DataSourceFileID"/>).</summary>
        public DateTime? DataSourceFileID => StartDate;

        /// <summary>
        /// Text shown in the "DURATION" column
        /// </summary>
        public TimeSpan? Duration
        {
            get { return duration; }
            private set { duration = value; }
        }
        /// <summary>
        /// Sum of maker parameters of this type (shown in the "value" colums)
        /// </summary>
        public List<float?> Values
        {
            get { return values; }
            private set { values = value; }
        }
        /// <summary>
        /// List of grouped markes
        /// </summary>
        public IList<MarkerRow> Markers
        {
            get { return markers; }
            set { markers = value; }
        }
        /// <summary>
        /// Is the group expanded in the UI?
        /// </summary>
        public bool IsExpanded
        {
            get { return isExpanded; }
            set { isExpanded = value; }
        }



        /// <summary>
        /// Create a row for a marker type that contains no markers
        /// </summary>
        internal MarkerTypeTotalRow(int id, TimeSpan? duration, bool isExpanded, IEnumerable<float?> values)
        {
            ID = id;
            Duration = duration;
            // The incoming sequence is copied into a new list, so later changes to the caller's
            // collection do not alter this row's totals.
            Values = new List<float?>(values);
            IsExpanded = isExpanded;
        }
        /// <summary>
        /// Create a row for a marker type that contains markers
        /// </summary>
        internal MarkerTypeTotalRow(int id, string description, DateTime? startDate, TimeSpan? duration, bool isExpanded, IEnumerable<float?> values)
        {
            ID = id;
            Description = description;
            StartDate = startDate;
            Duration = duration;
            Values = new List<float?>(values);
            IsExpanded = isExpanded;
        }
    }
}
