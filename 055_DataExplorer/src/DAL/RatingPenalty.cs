/*
 * Pairs an integer marker type with a double penalty, and each setter raises a change
 * notification. Clone copies both values into a new, independent instance.
 */
namespace DataExplorer.DAL
{
    public class RatingPenalty : ObservableModel
    {
        private int _markerType;
        public int MarkerType
        {
            get { return this._markerType; }
            set
            {
                _markerType = value;
                this.OnPropertyChanged("MarkerType");
            }
        }

        private double _penalty;
        public double Penalty
        {
            get { return this._penalty; }
            set
            {
                _penalty = value;
                this.OnPropertyChanged("Penalty");
            }
        }

        /// <summary>
        /// The object initializer runs the setters, so the copy raises notifications for its own
        /// two properties.
        /// </summary>
        public RatingPenalty Clone()
        {
            return new RatingPenalty
            {
                MarkerType = this.MarkerType,
                Penalty = this.Penalty
            };
        }
    }
}
