/*
 * Holds the marker type rows and the editable list of rating penalties that the penalties window
 * binds to. Init sets both together and raises a change for each, because the private setters
 * raise none.
 */
using DataExplorer.DAL;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DataExplorer.RatingLevel
{
    public class RatingPenaltiesDataContext : ObservableModel
    {
        #region Model Properties

        private IList<MarkerTypeRow> _markerTypes;
        public IList<MarkerTypeRow> MarkerTypes
        { 
            get
            {
                return _markerTypes;
            }
            private set
            {
                _markerTypes = value;
            }
        }

        private ObservableCollection<RatingPenaltyWithDescription> _ratingPenalties;
        public ObservableCollection<RatingPenaltyWithDescription> RatingPenalties
        {
            get
            {
                return _ratingPenalties;
            }
            private set
            {
                _ratingPenalties = value;
            }
        }

        /// <summary>
        /// The window passes in wrapped items built from clones, so edits to this collection don't
        /// reach the caller's list until the caller reads them back.
        /// </summary>
        public void Init(IList<MarkerTypeRow> markerTypes, ObservableCollection<RatingPenaltyWithDescription> ratingPenalties)
        {
            MarkerTypes = markerTypes;
            OnPropertyChanged("MarkerTypes");
            RatingPenalties = ratingPenalties;
            OnPropertyChanged("RatingPenalties");
        }
        #endregion
    }
}
