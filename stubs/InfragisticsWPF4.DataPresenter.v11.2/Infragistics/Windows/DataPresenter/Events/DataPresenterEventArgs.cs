// Stand-in for the Infragistics WPF v11.2 DataPresenter's event arguments (Infragistics.Windows.DataPresenter.Events),
// which no served package provides.
using System;
using System.Collections.Generic;
using System.Windows;

namespace Infragistics.Windows.DataPresenter.Events
{
    /// <summary>
    /// Event arguments that carry the record, cell, field, layout or summary a grid event concerns,
    /// each value taken through its constructor; most are fixed after construction, and only a few
    /// can be set by a handler: the assigned layout, Cancel, AcceptChanges and the record-updating
    /// Action. Each constructor calls the parameterless RoutedEventArgs constructor, so RoutedEvent
    /// stays null until a caller sets it. DataValueChangedEventArgs does not store a cell; it looks
    /// one up in its record's Cells by its field on each read.
    /// </summary>
    public class AssigningFieldLayoutToItemEventArgs : RoutedEventArgs
    {
        public AssigningFieldLayoutToItemEventArgs(object item, FieldLayout layout)
        {
            Item = item;
            FieldLayout = layout;
        }

        public object Item { get; private set; }

        /// <summary>The layout the item gets; a handler may set another.</summary>
        public FieldLayout FieldLayout { get; set; }

        /// <summary>The expandable-field record the item is a child of, or null at the top level.</summary>
        public ExpandableFieldRecord ParentExpandableFieldRecord { get; internal set; }
    }

    public class CellActivatedEventArgs : RoutedEventArgs
    {
        public CellActivatedEventArgs(Cell cell)
        {
            Cell = cell;
        }

        public Cell Cell { get; private set; }
    }

    public class DataValueChangedEventArgs : RoutedEventArgs
    {
        public DataValueChangedEventArgs(DataRecord record, Field field, object value)
        {
            Record = record;
            Field = field;
            Value = value;
        }

        public DataRecord Record { get; private set; }

        public Field Field { get; private set; }

        public object Value { get; private set; }

        public Cell Cell
        {
            get { return Record == null ? null : Record.Cells[Field]; }
        }
    }

    public class EditModeStartingEventArgs : RoutedEventArgs
    {
        public EditModeStartingEventArgs(Cell cell)
        {
            Cell = cell;
        }

        public Cell Cell { get; private set; }

        /// <summary>The editor of the cell, when one is shown.</summary>
        public Infragistics.Windows.Editors.ValueEditor Editor { get; internal set; }

        public bool Cancel { get; set; }
    }

    public class EditModeEndingEventArgs : RoutedEventArgs
    {
        public EditModeEndingEventArgs(Cell cell, bool acceptChanges)
        {
            Cell = cell;
            AcceptChanges = acceptChanges;
        }

        public Cell Cell { get; private set; }

        /// <summary>The editor of the cell, when one is shown.</summary>
        public Infragistics.Windows.Editors.ValueEditor Editor { get; internal set; }

        public bool Cancel { get; set; }

        public bool AcceptChanges { get; set; }
    }

    public class EditModeEndedEventArgs : RoutedEventArgs
    {
        public EditModeEndedEventArgs(Cell cell, bool changesAccepted)
        {
            Cell = cell;
            ChangesAccepted = changesAccepted;
        }

        public Cell Cell { get; private set; }

        /// <summary>The editor of the cell, when one is shown.</summary>
        public Infragistics.Windows.Editors.ValueEditor Editor { get; internal set; }

        public bool ChangesAccepted { get; private set; }
    }

    public class FieldLayoutInitializingEventArgs : RoutedEventArgs
    {
        public FieldLayoutInitializingEventArgs(FieldLayout layout)
        {
            FieldLayout = layout;
        }

        public FieldLayout FieldLayout { get; private set; }
    }

    public class FieldLayoutInitializedEventArgs : RoutedEventArgs
    {
        public FieldLayoutInitializedEventArgs(FieldLayout layout)
        {
            FieldLayout = layout;
        }

        public FieldLayout FieldLayout { get; private set; }
    }

    public class InitializeRecordEventArgs : RoutedEventArgs
    {
        public InitializeRecordEventArgs(Record record)
        {
            Record = record;
        }

        public Record Record { get; private set; }

        public bool ReInitialize { get; internal set; }
    }

    public class QuerySummaryResultEventArgs : RoutedEventArgs
    {
        public QuerySummaryResultEventArgs(SummaryResult result)
        {
            SummaryResult = result;
        }

        public SummaryResult SummaryResult { get; private set; }
    }

    public class RecordActivatedEventArgs : RoutedEventArgs
    {
        public RecordActivatedEventArgs(Record record)
        {
            Record = record;
        }

        public Record Record { get; private set; }
    }

    public class RecordAddedEventArgs : RoutedEventArgs
    {
        public RecordAddedEventArgs(DataRecord record)
        {
            Record = record;
        }

        public DataRecord Record { get; private set; }
    }

    public class RecordCollapsedEventArgs : RoutedEventArgs
    {
        public RecordCollapsedEventArgs(Record record)
        {
            Record = record;
        }

        public Record Record { get; private set; }
    }

    public class RecordExpandedEventArgs : RoutedEventArgs
    {
        public RecordExpandedEventArgs(Record record)
        {
            Record = record;
        }

        public Record Record { get; private set; }
    }

    public class RecordUpdatingEventArgs : RoutedEventArgs
    {
        public RecordUpdatingEventArgs(DataRecord record)
        {
            Record = record;
        }

        public DataRecord Record { get; private set; }

        public RecordUpdatingAction Action { get; set; }
    }

    public enum RecordUpdatingAction
    {
        AcceptChanges,
        CancelUpdateRetainChanges,
        CancelUpdateDiscardChanges
    }

    public class RecordUpdatedEventArgs : RoutedEventArgs
    {
        public RecordUpdatedEventArgs(DataRecord record)
        {
            Record = record;
        }

        public DataRecord Record { get; private set; }
    }

    public class RecordsInViewChangedEventArgs : RoutedEventArgs
    {
    }

    public class SelectedItemsChangedEventArgs : RoutedEventArgs
    {
        public SelectedItemsChangedEventArgs(Type type)
        {
            Type = type;
        }

        /// <summary>The kind of item whose selection changed (Record, Cell or Field).</summary>
        public Type Type { get; private set; }
    }
}
