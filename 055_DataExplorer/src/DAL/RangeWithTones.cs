/*
 * Extends Range with a list of integer tones, which is stored by reference rather than copied.
 */
using System;
using System.Collections.Generic;

namespace DataExplorer.DAL
{
    public class RangeWithTones : Range
    {
        private List<int> _tones;

        public List<int> Tones
        {
            get { return this._tones; }
            set { this._tones = value; }
        }

        internal RangeWithTones(DateTime from, DateTime to, List<int> tones)
            : base(from, to)
        {
            this.Tones = tones;
        }

        /// <summary>
        /// This overload leaves Tones null until it is assigned.
        /// </summary>
        internal RangeWithTones(DateTime from, DateTime to)
            : base(from, to)
        {

        }
    }
}
