/*
 * Describes a marker type by id, description, exclude flag and color, all four being data-contract
 * members, and sorts types by ID. Two factories build the fixed types 1001 and 1002 that
 * MarkerRow's generated and free-text constructors refer to. ExtendedDescription is the label used
 * in exports, with a minus prefix for excluded types when that setting is on.
 */
using System;
using System.Runtime.Serialization;

namespace DataExplorer.DAL
{
    [DataContract]
    public class MarkerTypeRow : IComparable<MarkerTypeRow>, IExtensibleDataObject
    {
        private int id;
        private string description;
        private bool exclude;
        private int color;

        [DataMember(Order = 0)]
        public int ID
        {
            get { return id; }
            private set { id = value; }
        }

        [DataMember(Order = 1)]
        public string Description
        {
            get { return description; }
            private set { description = value; }
        }

        /// <summary>
        /// Computed on each read, so a change to the setting shows at once.
        /// </summary>
        public string ExtendedDescription
        {
            get { return ExtendDescription(Description, Exclude); }
        }

        [DataMember(Order = 2)]
        public bool Exclude
        {
            get { return exclude; }
            private set { exclude = value; }
        }

        [DataMember(Order = 3)]
        public int Color
        {
            get { return color; }
            private set { color = value; }
        }

        /// <summary>MainView's names for <see cref="ID"/>.</summary>
        public int Id => ID;

        public int iMarkerType => ID;

        /// <summary>
        /// Which results the spectrum shows for markers of this type: statistic mids or not, and the NL
        /// direction axes (360 degrees, plus or minus 90 degrees). A type shows the plain levels unless set.
        /// </summary>
        public bool RtaStat { get; set; }

        public bool RtaAxis360Degrees { get; set; }

        public bool RtaAxisPlusMinus90Degrees { get; set; }

        #region IExtensibleDataObject Members

        ExtensionDataObject extensionData;

        ExtensionDataObject IExtensibleDataObject.ExtensionData
        {
            get { return extensionData; }
            set { extensionData = value; }
        }

        #endregion

        internal MarkerTypeRow(int id, string description, bool exclude, int color)
        {
            ID = id;
            Description = description;
            Exclude = exclude;
            Color = color;
        }

        public override string ToString()
        {
            return Description;
        }

        /// <summary>
        /// Compares by ID only; a null other throws NullReferenceException.
        /// </summary>
        public int CompareTo(MarkerTypeRow other)
        {
            return ID.CompareTo(other.ID);
        }

        /// <summary>
        /// Not excluded, color 100; the description comes from MarkerTypeLocalizedStrings for the
        /// given audit.
        /// </summary>
        internal static MarkerTypeRow CreateNoOneAsking(Audit audit)
        {
            return new MarkerTypeRow(1001, MarkerTypeLocalizedStrings.NoOneAsking(audit), false, 100);
        }

        internal static MarkerTypeRow CreateFreeText(string defaultNote)
        {
            return new MarkerTypeRow(1002, defaultNote, false, 100);
        }

        /// <summary>
        /// Example with the setting on: "--Break" becomes "-Break" when excluded and "Break" when
        /// not; with it off "--Break" is returned unchanged. A null description throws only when
        /// the setting is on.
        /// </summary>
        internal static string ExtendDescription(string description, bool exclude)
        {
            if (!Properties.Settings.Default.MinusPrefixForExcluded)
                return description;
            var desc = description.TrimStart('-');
            return exclude ? "-" + desc : desc;
        }
    }
}
