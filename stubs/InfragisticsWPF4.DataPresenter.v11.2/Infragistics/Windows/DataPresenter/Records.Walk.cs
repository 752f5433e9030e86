// Stand-in for the Infragistics WPF v11.2 DataPresenter (Infragistics.Windows.DataPresenter), which no served
// package provides: walking a grid's records, and a record's cell by field.
using System.Collections.Generic;

namespace Infragistics.Windows.DataPresenter
{
    public abstract partial class RecordCollectionBase
    {
        /// <summary>Every record of this collection and below it, parents first.</summary>
        internal IEnumerable<Record> All()
        {
            foreach (Record record in this)
            {
                yield return record;
                foreach (Record child in Children(record))
                {
                    yield return child;
                }
            }
        }

        private static IEnumerable<Record> Children(Record record)
        {
            DataRecord data = record as DataRecord;
            if (data != null)
            {
                foreach (ExpandableFieldRecord child in data.ChildRecords)
                {
                    yield return child;
                    if (child.ChildRecords != null) foreach (Record r in child.ChildRecords.All()) yield return r;
                }
            }
            GroupByRecord group = record as GroupByRecord;
            if (group != null && group.ChildRecords != null)
            {
                foreach (Record r in group.ChildRecords.All()) yield return r;
            }
        }
    }

    public partial class CellCollection
    {
        public Cell this[Field field]
        {
            get
            {
                foreach (Cell cell in this)
                {
                    if (ReferenceEquals(cell.Field, field)) return cell;
                }
                return null;
            }
        }

        public Cell this[string fieldName]
        {
            get
            {
                foreach (Cell cell in this)
                {
                    if (cell.Field.Name == fieldName) return cell;
                }
                return null;
            }
        }
    }
}
