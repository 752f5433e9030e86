// Stand-in for the Infragistics WPF v11.2 DataPresenter (Infragistics.Windows.DataPresenter), which no served
// package provides: what callers read of a record beyond its data (kind, depth, visibility, the children shown),
// expanding records, and a data record's cells refreshed from its item.
using System.ComponentModel;
using System.Windows;

namespace Infragistics.Windows.DataPresenter
{
    public enum RecordType
    {
        DataRecord,
        ExpandableFieldRecord,
        GroupByField,
        GroupByFieldLayout,
        SummaryRecord,
        FilterRecord
    }

    public abstract partial class Record : INotifyPropertyChanged
    {
        private Visibility _visibility = Visibility.Visible;

        public event PropertyChangedEventHandler PropertyChanged;

        public RecordType RecordType
        {
            get
            {
                if (this is DataRecord) return RecordType.DataRecord;
                if (this is GroupByRecord) return RecordType.GroupByField;
                return RecordType.ExpandableFieldRecord;
            }
        }

        /// <summary>How many records stand above this one.</summary>
        public int NestingDepth
        {
            get { return ParentRecord == null ? 0 : ParentRecord.NestingDepth + 1; }
        }

        public Visibility Visibility
        {
            get { return _visibility; }
            set { _visibility = value; OnPropertyChanged("Visibility"); }
        }

        public Visibility ExpansionIndicatorVisibility { get; set; }

        /// <summary>The child records that are not hidden.</summary>
        public ViewableRecordCollection ViewableChildRecords
        {
            get
            {
                ViewableRecordCollection viewable = new ViewableRecordCollection();
                RecordCollectionBase children = ChildrenOf(this);
                if (children != null)
                {
                    foreach (Record child in children)
                    {
                        if (child.Visibility == Visibility.Visible) viewable.AddKeepingIndex(child);
                    }
                }
                return viewable;
            }
        }

        internal static RecordCollectionBase ChildrenOf(Record record)
        {
            DataRecord data = record as DataRecord;
            if (data != null) return data.ChildRecords;
            GroupByRecord group = record as GroupByRecord;
            if (group != null) return group.ChildRecords;
            ExpandableFieldRecord expandable = record as ExpandableFieldRecord;
            return expandable == null ? null : expandable.ChildRecords;
        }

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    public partial class DataRecord
    {
        /// <summary>Reads the field's value from the data item into its cell again.</summary>
        public void RefreshCellValue(Field field)
        {
            Cell cell = Cells[field];
            PropertyDescriptor property = field == null || field.Name == null || DataItem == null ? null : TypeDescriptor.GetProperties(DataItem)[field.Name];
            if (cell != null && property != null) cell.Value = property.GetValue(DataItem);
        }

        /// <summary>Would move the record to its place in the sorted view; records here keep their order.</summary>
        public void RefreshSortPosition()
        {
        }
    }

    public partial class Cell
    {
        public bool IsSelected { get; set; }

        public bool IsActive { get; set; }

        /// <summary>A cell of a special (summary, filter, add) record.</summary>
        public bool IsSpecial
        {
            get { return false; }
        }

        public Visibility Visibility
        {
            get { return Field == null ? Visibility.Visible : Field.Visibility; }
        }
    }

    /// <summary>The records of one level that are shown.</summary>
    public class ViewableRecordCollection : RecordCollectionBase
    {
    }

    public abstract partial class RecordCollectionBase
    {
        internal void AddKeepingIndex(Record record)
        {
            _records.Add(record);
        }

        /// <summary>Expands every record of this collection, and with recursive those below.</summary>
        public void ExpandAll(bool recursive)
        {
            foreach (Record record in this)
            {
                record.IsExpanded = true;
                RecordCollectionBase children = Record.ChildrenOf(record);
                if (recursive && children != null) children.ExpandAll(true);
            }
        }
    }
}
