// Stand-in for the Infragistics WPF v11.2 DataPresenter (Infragistics.Windows.DataPresenter), which no served
// package provides. The grid's settings, its active and selected items and its events; the grid draws nothing,
// so the events are raised by the members that change what they report.
using System;
using System.Collections.Generic;
using System.Windows;
using Infragistics.Windows.DataPresenter.Events;

namespace Infragistics.Windows.DataPresenter
{
    public partial class DataPresenterBase
    {
        private FieldSettings _fieldSettings = new FieldSettings();
        private FieldLayoutSettings _fieldLayoutSettings = new FieldLayoutSettings();
        private readonly SelectedItemHolder _selectedItems = new SelectedItemHolder();
        private Record _activeRecord;
        private Cell _activeCell;

        public FieldSettings FieldSettings
        {
            get { return _fieldSettings; }
            set { _fieldSettings = value; }
        }

        public FieldLayoutSettings FieldLayoutSettings
        {
            get { return _fieldLayoutSettings; }
            set { _fieldLayoutSettings = value; }
        }

        public SelectedItemHolder SelectedItems
        {
            get { return _selectedItems; }
        }

        public Record ActiveRecord
        {
            get { return _activeRecord; }
            set
            {
                if (ReferenceEquals(_activeRecord, value)) return;
                _activeRecord = value;
                RecordActivated?.Invoke(this, new RecordActivatedEventArgs(value));
            }
        }

        public Cell ActiveCell
        {
            get { return _activeCell; }
            set
            {
                if (ReferenceEquals(_activeCell, value)) return;
                _activeCell = value;
                if (value != null) ActiveRecord = value.Record;
                CellActivated?.Invoke(this, new CellActivatedEventArgs(value));
            }
        }

        /// <summary>The data item of the active record.</summary>
        public object ActiveDataItem
        {
            get { DataRecord record = _activeRecord as DataRecord; return record == null ? null : record.DataItem; }
            set { ActiveRecord = FindRecord(value); }
        }

        public event EventHandler<AssigningFieldLayoutToItemEventArgs> AssigningFieldLayoutToItem;

        public event EventHandler<CellActivatedEventArgs> CellActivated;

        public event EventHandler<DataValueChangedEventArgs> DataValueChanged;

        public event EventHandler<EditModeStartingEventArgs> EditModeStarting;

        public event EventHandler<EditModeEndingEventArgs> EditModeEnding;

        public event EventHandler<EditModeEndedEventArgs> EditModeEnded;

        public event EventHandler<FieldLayoutInitializingEventArgs> FieldLayoutInitializing;

        public event EventHandler<FieldLayoutInitializedEventArgs> FieldLayoutInitialized;

        public event EventHandler<InitializeRecordEventArgs> InitializeRecord;

        public event EventHandler<QuerySummaryResultEventArgs> QuerySummaryResult;

        public event EventHandler<RecordActivatedEventArgs> RecordActivated;

        public event EventHandler<RecordAddedEventArgs> RecordAdded;

        public event EventHandler<RecordCollapsedEventArgs> RecordCollapsed;

        public event EventHandler<RecordExpandedEventArgs> RecordExpanded;

        public event EventHandler<RecordUpdatingEventArgs> RecordUpdating;

        public event EventHandler<RecordUpdatedEventArgs> RecordUpdated;

        public event EventHandler<RecordsInViewChangedEventArgs> RecordsInViewChanged;

        public event EventHandler<SelectedItemsChangedEventArgs> SelectedItemsChanged;

        /// <summary>The data record that shows the given item, or null.</summary>
        public DataRecord GetRecordFromDataItem(object dataItem, bool recursive)
        {
            return FindRecord(dataItem);
        }

        private DataRecord FindRecord(object dataItem)
        {
            if (dataItem == null) return null;
            foreach (Record record in Records.All())
            {
                DataRecord data = record as DataRecord;
                if (data != null && Equals(data.DataItem, dataItem)) return data;
            }
            return null;
        }
    }

    /// <summary>The selected records, cells and fields of a grid.</summary>
    public class SelectedItemHolder
    {
        private readonly SelectedRecordCollection _records = new SelectedRecordCollection();
        private readonly SelectedCellCollection _cells = new SelectedCellCollection();
        private readonly SelectedFieldCollection _fields = new SelectedFieldCollection();

        public SelectedRecordCollection Records
        {
            get { return _records; }
        }

        public SelectedCellCollection Cells
        {
            get { return _cells; }
        }

        public SelectedFieldCollection Fields
        {
            get { return _fields; }
        }
    }

    public class SelectedRecordCollection : System.Collections.ObjectModel.Collection<Record>
    {
    }

    public class SelectedCellCollection : System.Collections.ObjectModel.Collection<Cell>
    {
    }

    public class SelectedFieldCollection : System.Collections.ObjectModel.Collection<Field>
    {
    }
}
