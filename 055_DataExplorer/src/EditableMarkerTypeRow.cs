/*
 * Wraps a MarkerTypeRow in a mutable, change-notifying copy for editing, built from a row or from
 * separate values and turned back with ToMarkerTypeRow. Changing Description or Exclude also
 * raises a change for ExtendedDescription, which MarkerTypeRow.ExtendDescription computes from
 * those two values. Color notifies only for itself.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using DataExplorer.DAL;

namespace DataExplorer
{
    /// <summary>
    /// Contains the data about an editable marker type
    /// </summary>
    public class EditableMarkerTypeRow : ObservableModel
    {
        public EditableMarkerTypeRow()
        {
        }

        public EditableMarkerTypeRow(int id,
            string description,
            bool exclude,
            int color)
        {
            this.ID = id;
            this.Description = description;
            this.Exclude = exclude;
            this.Color = color;
        }

        public EditableMarkerTypeRow(MarkerTypeRow markerTypeRow)
        {
            this.ID = markerTypeRow.ID;
            this.Description = markerTypeRow.Description;
            this.Exclude = markerTypeRow.Exclude;
            this.Color = markerTypeRow.Color;
        }

        /// <summary>
        /// A plain auto-property, so changing ID raises no notification.
        /// </summary>
        public int ID { get; set; }

        string _description;
        public string Description
        {
            get => _description;

            set
            {
                _description = value;
                OnPropertyChanged(nameof(Description));
                // ExtendedDescription is derived from Description and Exclude, so its listeners
                // must hear of the change too, or the bound text stays stale.
                OnPropertyChanged(nameof(ExtendedDescription));
            }
        }

        bool _exclude;
        public bool Exclude
        {
            get => _exclude;

            set
            {
                _exclude = value;
                OnPropertyChanged(nameof(Exclude));
                OnPropertyChanged(nameof(ExtendedDescription));
            }
        }

        int _color;
        public int Color
        {
            get => _color;
            set
            {
                _color = value;
                OnPropertyChanged(nameof(Color));
            }
        }

        public string ExtendedDescription => MarkerTypeRow.ExtendDescription(Description, Exclude);

        public MarkerTypeRow ToMarkerTypeRow()
        {
            // Builds a new row from the current field values; later edits do not affect the
            // returned row.
            return new MarkerTypeRow(ID, _description, _exclude, _color);
        }

        /// <summary>MainView's name for <see cref="ToMarkerTypeRow"/>.</summary>
        public MarkerTypeRow ToMarkerType() => ToMarkerTypeRow();

        /// <summary>
        /// Builds a new editable copy through the copying constructor.
        /// </summary>
        public static EditableMarkerTypeRow FromMarkerType(MarkerTypeRow markerType) => new EditableMarkerTypeRow(markerType);
    }
}
