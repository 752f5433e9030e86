// Stand-in for the Infragistics WPF v11.2 DataPresenter (Infragistics.Windows.DataPresenter), which no served
// package provides. The grid's settings, its active and selected items and its events; the grid draws nothing,
// so the events are raised by the members that change what they report.
using System;
using System.Collections.Generic;
using System.Linq;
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

        /// <summary>The data items of the selected data records, in selection order.</summary>
        public object[] SelectedDataItems
        {
            get { return _selectedItems.Records.OfType<DataRecord>().Select(r => r.DataItem).ToArray(); }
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

        partial void OnFieldLayoutInitializing(FieldLayout layout)
        {
            FieldLayoutInitializing?.Invoke(this, new FieldLayoutInitializingEventArgs(layout));
        }

        partial void OnFieldLayoutInitialized(FieldLayout layout)
        {
            FieldLayoutInitialized?.Invoke(this, new FieldLayoutInitializedEventArgs(layout));
        }

        /// <summary>A handler may give the items another layout (one of FieldLayouts).</summary>
        partial void OnAssigningFieldLayout(object item, ExpandableFieldRecord parent, ref FieldLayout layout)
        {
            AssigningFieldLayoutToItemEventArgs e = new AssigningFieldLayoutToItemEventArgs(item, layout) { ParentExpandableFieldRecord = parent };
            AssigningFieldLayoutToItem?.Invoke(this, e);
            if (e.FieldLayout != null) layout = e.FieldLayout;
        }

        partial void OnRecordInitialized(Record record)
        {
            InitializeRecord?.Invoke(this, new InitializeRecordEventArgs(record));
        }

        /// <summary>The name of the theme the grid would draw with.</summary>
        public string Theme { get; set; }

        /// <summary>Runs a grid command on the records held: ClearAllSelected, RecordFirstOverall (activates
        /// the first record), StartEditMode and EndEditModeAndAcceptChanges (raise the edit events for the active
        /// cell), CellBelow and CellLastInRecord (move the active cell). Returns whether it ran.</summary>
        public bool ExecuteCommand(System.Windows.Input.RoutedCommand command)
        {
            if (command == DataPresenterCommands.ClearAllSelected)
            {
                _selectedItems.Records.Clear();
                _selectedItems.Cells.Clear();
                _selectedItems.Fields.Clear();
                SelectedItemsChanged?.Invoke(this, new SelectedItemsChangedEventArgs(typeof(Record)));
                return true;
            }
            if (command == DataPresenterCommands.RecordFirstOverall)
            {
                ActiveRecord = Records.Count > 0 ? Records[0] : null;
                return ActiveRecord != null;
            }
            Cell cell = _activeCell;
            if (cell == null) return false;
            if (command == DataPresenterCommands.StartEditMode)
            {
                EditModeStartingEventArgs starting = new EditModeStartingEventArgs(cell);
                EditModeStarting?.Invoke(this, starting);
                return !starting.Cancel;
            }
            if (command == DataPresenterCommands.EndEditModeAndAcceptChanges)
            {
                EditModeEndingEventArgs ending = new EditModeEndingEventArgs(cell, true);
                EditModeEnding?.Invoke(this, ending);
                if (ending.Cancel) return false;
                // Only the edit events are raised here. No edited value is written back to the
                // cell or its data item, whereas the library's grid commits the editor's value
                // when changes are accepted.
                EditModeEnded?.Invoke(this, new EditModeEndedEventArgs(cell, ending.AcceptChanges));
                return true;
            }
            if (command == DataPresenterCommands.CellLastInRecord)
            {
                ActiveCell = cell.Record.Cells.Count > 0 ? cell.Record.Cells[cell.Record.Cells.Count - 1] : cell;
                return true;
            }
            if (command == DataPresenterCommands.CellBelow)
            {
                RecordCollectionBase siblings = cell.Record.ParentRecord == null ? Records : Record.ChildrenOf(cell.Record.ParentRecord);
                int next = cell.Record.Index + 1;
                DataRecord below = siblings != null && next < siblings.Count ? siblings[next] as DataRecord : null;
                if (below == null) return false;
                ActiveCell = below.Cells[cell.Field];
                return true;
            }
            // Any other command does nothing and returns false in this stub. The library's grid
            // carries out the whole set of DataPresenterCommands, such as
            // DeleteSelectedDataRecords.
            return false;
        }

        /// <summary>Would scroll the record into view; nothing is drawn.</summary>
        public void BringRecordIntoView(Record record)
        {
        }

        /// <summary>The data record that shows the given item, or null.</summary>
        public DataRecord GetRecordFromDataItem(object dataItem, bool recursive)
        {
            // The recursive argument is ignored, and the search always goes through Records.All().
            // In the library's grid, passing false limits the search to top-level records.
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
    public partial class SelectedItemHolder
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
        public void AddRange(System.Collections.Generic.IEnumerable<Record> records)
        {
            foreach (Record record in records) Add(record);
        }
    }

    public partial class SelectedCellCollection : System.Collections.ObjectModel.Collection<Cell>
    {
    }

    public class SelectedFieldCollection : System.Collections.ObjectModel.Collection<Field>
    {
    }
}
