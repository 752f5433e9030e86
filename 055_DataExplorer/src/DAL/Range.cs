/*
 * Holds a From and a To moment. Only this assembly can create instances, but both ends are
 * publicly settable and nothing enforces their order.
 */
using System;

namespace DataExplorer.DAL
{
    public class Range
    {
        private DateTime _from;

        public DateTime From
        {
            get { return this._from; }
            set { this._from = value; }
        }

        private DateTime _to;

        public DateTime To
        {
            get { return this._to; }
            set { this._to = value; }
        }

        internal Range(DateTime from, DateTime to)
        {
            this.From = from;
            this.To = to;
        }
    }
}
