// Stand-in for the Infragistics WPF v11.2 DataPresenter (Infragistics.Windows.DataPresenter), which no served
// package provides: record collections and the selection enumerate as typed sequences, as 065's LINQ calls use them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Windows.Selection;

namespace Infragistics.Windows.DataPresenter
{
    public abstract partial class RecordCollectionBase : IEnumerable<Record>
    {
        IEnumerator<Record> IEnumerable<Record>.GetEnumerator()
        {
            return _records.GetEnumerator();
        }
    }

    /// <summary>The selection as one sequence: records, then cells, then fields.</summary>
    public partial class SelectedItemHolder : IEnumerable<ISelectableItem>
    {
        public IEnumerator<ISelectableItem> GetEnumerator()
        {
            return Records.Cast<ISelectableItem>().Concat(Cells).Concat(Fields).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public partial class SelectedCellCollection
    {
        public void AddRange(IEnumerable<Cell> cells)
        {
            foreach (Cell cell in cells) Add(cell);
        }
    }

    public abstract partial class Record : ISelectableItem
    {
    }

    public partial class Cell : ISelectableItem
    {
    }

    public partial class Field : ISelectableItem
    {
    }
}
