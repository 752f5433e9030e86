/*
 * Pairs one timestamp with the nullable values for that moment. The constructor keeps the caller's
 * list itself, so later changes to that list show through Values.
 */
namespace DataExplorer.DAL
{
    using System;
    using System.Collections.Generic;

    public class LogDataRow
    {
        public DateTime Date { get; private set; }

        public List<float?> Values { get; private set; }

        internal LogDataRow(DateTime date, List<float?> values)
        {
            this.Date = date;
            this.Values = values;
        }
    }
}
