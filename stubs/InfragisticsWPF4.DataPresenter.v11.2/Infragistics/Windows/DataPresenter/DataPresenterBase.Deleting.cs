// Stand-in for the Infragistics WPF v11.2 DataPresenter (Infragistics.Windows.DataPresenter), which no served
// package provides. The grid's cell-changed and records-deleting events that 032's recipient grid handles; nothing
// here edits or deletes records by itself, so a host raises them through the On* methods.
using System;
using System.Collections.Generic;
using System.Windows;
using Infragistics.Windows.DataPresenter.Events;

namespace Infragistics.Windows.DataPresenter
{
    public partial class DataPresenterBase
    {
        public event EventHandler<CellChangedEventArgs> CellChanged;

        public event EventHandler<RecordsDeletingEventArgs> RecordsDeleting;

        protected internal void OnCellChanged(CellChangedEventArgs args)
        {
            CellChanged?.Invoke(this, args);
        }

        /// <summary>Raises RecordsDeleting; true when the handlers let the records go.</summary>
        protected internal bool OnRecordsDeleting(RecordsDeletingEventArgs args)
        {
            RecordsDeleting?.Invoke(this, args);
            return !args.Cancel;
        }
    }
}

namespace Infragistics.Windows.DataPresenter.Events
{
    public partial class CellChangedEventArgs : RoutedEventArgs
    {
        public CellChangedEventArgs(Cell cell) { Cell = cell; }

        public Cell Cell { get; private set; }
    }

    public class RecordsDeletingEventArgs : RoutedEventArgs
    {
        public RecordsDeletingEventArgs(IList<DataRecord> records) { Records = records; DisplayPromptMessage = true; }

        public IList<DataRecord> Records { get; private set; }

        public bool Cancel { get; set; }

        public bool DisplayPromptMessage { get; set; }
    }
}

namespace Infragistics.Windows.DataPresenter
{
    public static partial class DataPresenterCommands
    {
        public static readonly System.Windows.Input.RoutedCommand DeleteSelectedDataRecords = new System.Windows.Input.RoutedCommand("DeleteSelectedDataRecords", typeof(DataPresenterCommands));

        public static readonly System.Windows.Input.RoutedCommand EndEditModeAndCommitRecord = new System.Windows.Input.RoutedCommand("EndEditModeAndCommitRecord", typeof(DataPresenterCommands));
    }
}

namespace Infragistics.Windows.DataPresenter.Events
{
    public partial class CellChangedEventArgs
    {
        /// <summary>The editor of the changed cell.</summary>
        public Infragistics.Windows.Editors.ValueEditor Editor { get; set; }
    }
}

namespace Infragistics.Windows.DataPresenter
{
    public partial class DataRecord
    {
        public bool IsActive { get; set; }

        public bool IsSelected { get; set; }
    }
}
