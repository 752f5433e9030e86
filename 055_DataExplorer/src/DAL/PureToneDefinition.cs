/*
 * Holds a float difference together with a first and a last band number, all fixed at construction
 * because the setters are private. The constructor stores the values as given and does not check
 * that the first band precedes the last.
 */
namespace DataExplorer.DAL
{
    public class PureToneDefinition
    {
        private float _difference;

        public float Difference
        {
            get { return this._difference; }
            private set { this._difference = value; }
        }

        private int _firstBand;

        public int FirstBand
        {
            get { return this._firstBand; }
            private set { this._firstBand = value; }
        }

        private int _lastBand;

        public int LastBand
        {
            get { return this._lastBand; }
            private set { this._lastBand = value; }
        }

        public PureToneDefinition(float difference, int firstBand, int lastBand)
        {
            this.Difference = difference;
            this.FirstBand = firstBand;
            this.LastBand = lastBand;
        }
    }
}
