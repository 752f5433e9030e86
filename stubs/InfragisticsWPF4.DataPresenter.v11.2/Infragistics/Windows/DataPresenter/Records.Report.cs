// Stand-in for the Infragistics WPF v11.2 DataPresenter: what 055's report (Reporting/Report.cs) calls on the
// results grid: the expandable-field records under a data record as a typed
// sequence, and whether any record of a collection meets a condition.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Windows.DataPresenter
{
    public partial class ExpandableFieldRecordCollection : IEnumerable<ExpandableFieldRecord>
    {
        IEnumerator<ExpandableFieldRecord> IEnumerable<ExpandableFieldRecord>.GetEnumerator()
        {
            foreach (ExpandableFieldRecord record in (System.Collections.IEnumerable)this)
                yield return record;
        }
    }

    public abstract partial class RecordCollectionBase
    {
        public bool Any(Func<Record, bool> predicate)
        {
            foreach (Record record in this)
            {
                if (predicate(record)) return true;
            }
            return false;
        }
    }
}
