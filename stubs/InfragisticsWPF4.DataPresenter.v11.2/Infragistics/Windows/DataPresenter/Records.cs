// Stand-in for the Infragistics WPF v11.2 DataPresenter (Infragistics.Windows.DataPresenter), which no served
// package provides. Records: a data record per item with a cell per field, a group-by record per value of a
// grouped field, and under a data record an expandable-field record per collection-valued field.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Infragistics.Windows.DataPresenter
{
    public abstract partial class Record
    {
        public FieldLayout FieldLayout { get; internal set; }

        /// <summary>Position in the collection that holds this record.</summary>
        public int Index { get; internal set; }

        public Record ParentRecord { get; internal set; }

        /// <summary>The nearest data record above this one, or null.</summary>
        public DataRecord ParentDataRecord { get; internal set; }

        public bool IsExpanded { get; set; }

        public abstract bool HasChildren { get; }
    }

    public partial class DataRecord : Record
    {
        private readonly CellCollection _cells = new CellCollection();
        private readonly ExpandableFieldRecordCollection _childRecords = new ExpandableFieldRecordCollection();

        public object DataItem { get; internal set; }

        public CellCollection Cells
        {
            get { return _cells; }
        }

        public ExpandableFieldRecordCollection ChildRecords
        {
            get { return _childRecords; }
        }

        public override bool HasChildren
        {
            get
            {
                foreach (ExpandableFieldRecord child in _childRecords)
                {
                    if (child.HasChildren) return true;
                }
                return false;
            }
        }
    }

    public class GroupByRecord : Record
    {
        public object Value { get; internal set; }

        public string Description { get; set; }

        public RecordCollectionBase ChildRecords { get; internal set; }

        public override bool HasChildren
        {
            get { return ChildRecords != null && ChildRecords.Count > 0; }
        }
    }

    public class ExpandableFieldRecord : Record
    {
        public Field Field { get; internal set; }

        public RecordCollectionBase ChildRecords { get; internal set; }

        public override bool HasChildren
        {
            get { return ChildRecords != null && ChildRecords.Count > 0; }
        }
    }

    public partial class Cell
    {
        internal Cell(DataRecord record, Field field, object value)
        {
            Record = record;
            Field = field;
            Value = value;
        }

        public DataRecord Record { get; private set; }

        public Field Field { get; private set; }

        public object Value { get; set; }
    }

    public partial class CellCollection : Collection<Cell>
    {
    }

    /// <summary>The expandable-field records under a data record.</summary>
    public partial class ExpandableFieldRecordCollection : RecordCollectionBase
    {
        public new ExpandableFieldRecord this[int index]
        {
            get { return (ExpandableFieldRecord)base[index]; }
        }
    }

    public abstract partial class RecordCollectionBase : IEnumerable
    {
        private readonly List<Record> _records = new List<Record>();

        public int Count
        {
            get { return _records.Count; }
        }

        public Record this[int index]
        {
            get { return _records[index]; }
        }

        internal void Add(Record record)
        {
            record.Index = _records.Count;
            _records.Add(record);
        }

        public IEnumerator GetEnumerator()
        {
            return _records.GetEnumerator();
        }
    }

    /// <summary>Records of one level that are not grouped.</summary>
    public class RecordCollection : RecordCollectionBase
    {
    }

    /// <summary>The group-by records of one level.</summary>
    public class GroupByRecordCollection : RecordCollectionBase
    {
    }
}
