// Stand-in for the Infragistics WPF v11.2 DataPresenter: the expandable-field records enumerate both as records
// (065) and as expandable-field records (055's report), so LINQ's Where cannot choose; this one takes the
// expandable-field records, as the report filters them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Windows.DataPresenter
{
    public partial class ExpandableFieldRecordCollection
    {
        public IEnumerable<ExpandableFieldRecord> Where(Func<ExpandableFieldRecord, bool> predicate)
        {
            return Enumerable.Where((IEnumerable<ExpandableFieldRecord>)this, predicate);
        }
    }
}
