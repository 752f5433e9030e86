/*
 * Holds one marker: its time span, type, notes and a list of values. Only ID, StartDate, EndDate,
 * TypeId and Notes are data-contract members; the durations, Type and Values are not serialized.
 * One constructor takes a stored marker with its id, and the other two build markers with ID -1
 * and a fixed TypeId: 1001 from a start and interval length, 1002 for free text with notes.
 * ParentID, NewMarkerType and DataSourceFileID are read-only aliases for existing properties.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataExplorer.DAL
{
    [DataContract]
    public class MarkerRow : IExtensibleDataObject
    {
        private int id;
        private DateTime startDate;
        private DateTime endDate;
        /// <summary>
        /// Always EndDate minus StartDate, derived in each constructor; Duration is passed in
        /// separately and is not checked against it.
        /// </summary>
        private TimeSpan intervalDuration;
        private TimeSpan duration;
        private int typeId;
        /// <summary>
        /// No constructor sets this, so it stays null until assigned; the CSV export reads its
        /// ExtendedDescription for the header.
        /// </summary>
        private MarkerTypeRow type;
        private string notes;
        private List<float?> values;

        [DataMember(Order = 0)]
        public int ID
        {
            get { return id; }
            private set { id = value; }
        }

        [DataMember(Order = 1)]
        public DateTime StartDate
        {
            get { return startDate; }
            private set { startDate = value; }
        }

        [DataMember(Order = 2)]
        public DateTime EndDate
        {
            get { return endDate; }
            private set { endDate = value; }
        }

        public TimeSpan IntervalDuration
        {
            get { return intervalDuration; }
            private set { intervalDuration = value; }
        }

        public TimeSpan Duration
        {
            get { return duration; }
            private set { duration = value; }
        }

        [DataMember(Order = 3)]
        public int TypeId
        {
            get { return typeId; }
            private set { typeId = value; }
        }

        /// <summary>MainView's names for <see cref="TypeId"/>.</summary>
        public int ParentID => TypeId;

        /// <summary>
        /// Another name for TypeId, like ParentID.
        /// </summary>
        public int NewMarkerType => TypeId;

        /// <summary>A file marker is known by its start, as the data context keys them.</summary>
        public DateTime DataSourceFileID => StartDate;

        public MarkerTypeRow Type
        {
            get { return type; }
            set { type = value; }
        }

        [DataMember(Order = 4)]
        public string Notes
        {
            get { return notes; }
            set { notes = value; }
        }

        public List<float?> Values
        {
            get { return values; }
            private set { values = value; }
        }

        #region IExtensibleDataObject Members

        /// <summary>
        /// Holds members unknown to this contract that DataContractSerializer read, so they are
        /// written back out on serialization.
        /// </summary>
        ExtensionDataObject extensionData;

        ExtensionDataObject IExtensibleDataObject.ExtensionData
        {
            get { return extensionData; }
            set { extensionData = value; }
        }

        #endregion

        /// <summary>
        /// Values are copied into a new list, so later changes to the source sequence do not reach
        /// this row, and a null sequence throws.
        /// </summary>
        internal MarkerRow(int id, DateTime startDate, DateTime endDate, TimeSpan duration, int typeId, string notes,
                           IEnumerable<float?> values)
        {
            ID = id;
            StartDate = startDate;
            EndDate = endDate;
            IntervalDuration = EndDate.Subtract(StartDate);
            Duration = duration;
            TypeId = typeId;
            Notes = notes;
            this.values = new List<float?>(values);
        }

        /// <summary>
        /// Example: start 10:00 with an interval of 15 minutes gives EndDate 10:15; ID is -1 and
        /// Notes stays null.
        /// </summary>
        internal MarkerRow(DateTime startDate, TimeSpan intervalDuration, TimeSpan duration, IEnumerable<float?> values)
        {
            ID = -1;
            StartDate = startDate;
            EndDate = startDate + intervalDuration;
            IntervalDuration = intervalDuration;
            Duration = duration;
            TypeId = 1001; //Namely id of MarkerTypeRow.NoOneAskin
            this.values = new List<float?>(values);
        }

        /// <summary>
        /// IntervalDuration is computed from the two dates, so an end before the start makes it
        /// negative.
        /// </summary>
        internal MarkerRow(DateTime startDate, DateTime endDate, TimeSpan duration, string notes,
                                             IEnumerable<float?> values)
        {
            this.ID = -1;
            this.StartDate = startDate;
            this.EndDate = endDate;
            IntervalDuration = endDate.Subtract(startDate);
            this.Duration = duration;
            TypeId = 1002; //Namely id of MarkerTypeRow.FreeText
            this.Notes = notes;
            this.values = new List<float?>(values);
        }
    }
}
