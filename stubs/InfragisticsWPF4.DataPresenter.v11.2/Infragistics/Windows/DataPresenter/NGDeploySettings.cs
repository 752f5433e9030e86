// Stand-in for the Infragistics WPF v11.2 DataPresenter (Infragistics.Windows.DataPresenter): the settings,
// parts and record members that the NGDeploy client's grids (012) set or call. The grid draws nothing: the
// group-by area is a plain control, the add-record a record of empty cells.
using System.Linq;
using System.Windows.Controls;

namespace Infragistics.Windows.DataPresenter
{
    public enum AddNewRecordLocation
    {
        Default,
        OnTop,
        OnTopFixed,
        OnBottom,
        OnBottomFixed
    }

    public partial class FieldSettings
    {
        public bool? AllowGroupBy { get; set; }
    }

    public partial class FieldLayoutSettings
    {
        public int FieldMovingMaxRows { get; set; }

        public AddNewRecordLocation AddNewRecordLocation { get; set; }
    }

    public partial class FieldLayoutCollection
    {
        /// <summary>The layout with this key; null when there is none.</summary>
        public FieldLayout this[string key]
        {
            get { return this.FirstOrDefault(l => Equals(l.Key, key)); }
        }
    }

    /// <summary>The area above a grid where fields are dropped to group by them.</summary>
    public class GroupByArea : Control
    {
    }

    /// <summary>The grid's record bookkeeping: the record that a new row is typed into.</summary>
    public class RecordManager
    {
        private readonly DataPresenterBase _owner;
        private DataRecord _addRecord;

        internal RecordManager(DataPresenterBase owner)
        {
            _owner = owner;
        }

        public DataRecord CurrentAddRecord
        {
            get
            {
                if (_addRecord == null)
                {
                    FieldLayout layout = _owner.FieldLayouts.FirstOrDefault();
                    _addRecord = new DataRecord { FieldLayout = layout };
                    if (layout != null)
                    {
                        foreach (Field layoutField in layout.Fields)
                        {
                            _addRecord.Cells.Add(new Cell(_addRecord, layoutField, null));
                        }
                    }
                }
                return _addRecord;
            }
        }
    }

    public partial class DataPresenterBase
    {
        private readonly GroupByArea _groupByArea = new GroupByArea();
        private RecordManager _recordManager;

        public GroupByArea GroupByArea
        {
            get { return _groupByArea; }
        }

        public RecordManager RecordManager
        {
            get { return _recordManager ?? (_recordManager = new RecordManager(this)); }
        }
    }

    public partial class DataRecord
    {
        /// <summary>Drops the edits of the record's cells: each takes the data item's value again.</summary>
        public void CancelUpdate()
        {
            foreach (Cell cell in Cells)
            {
                RefreshCellValue(cell.Field);
            }
        }
    }
}
