/*
 * Extends a rating penalty with the marker type row that matches its MarkerType, so that row's
 * Description can be shown for it. The row is looked up once in the constructor and again whenever
 * a MarkerType change is reported. Type raises its own change notification each time it is set.
 */
using DataExplorer.DAL;
using System.Collections.Generic;
using System.Linq;

namespace DataExplorer.RatingLevel
{
    public class RatingPenaltyWithDescription : RatingPenalty
    {
        #region Fields
        /// <summary>
        /// Shared by reference with every clone.
        /// </summary>
        private readonly IEnumerable<MarkerTypeRow> _markerTypes;

        #endregion
        #region Constructor
        public RatingPenaltyWithDescription(IEnumerable<MarkerTypeRow> markerTypes, RatingPenalty penalty)
        {
            _markerTypes = markerTypes;
            this.MarkerType = penalty.MarkerType;
            this.Penalty = penalty.Penalty;
            MarkerTypeChanged();
            // Subscribed after the initial assignments, so the explicit MarkerTypeChanged call
            // above does the first lookup.
            this.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnPropertyChanged);
        }

        private void OnPropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "MarkerType")
            {
                MarkerTypeChanged();
            }
        }
        private void MarkerTypeChanged()
        {
            // First throws when no row has a matching ID.
            this.Type = _markerTypes.First(x => x.ID == this.MarkerType);
            OnPropertyChanged("Type");
        }
        #endregion

        #region Model Properties
        private MarkerTypeRow _type = default!;
        public MarkerTypeRow Type
        {
            get
            {
                return _type;
            }
            private set
            {
                _type = value;
            }
        }

        #endregion

        #region Helper Methods
        public override string ToString()
        {
            if (Type != null)
            {
                return Type.Description;
            }
            return string.Empty;
        }

        public RatingPenaltyWithDescription Clone()
        {
            return new RatingPenaltyWithDescription(_markerTypes, this);
        }
        #endregion
    }
}
