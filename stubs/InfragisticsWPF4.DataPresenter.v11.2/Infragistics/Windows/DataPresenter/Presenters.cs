// Stand-in for the Infragistics WPF v11.2 DataPresenter's presenters (Infragistics.Windows.DataPresenter), which
// no served package provides: the elements a grid would put on screen for a cell, a label and a record. The grid
// draws nothing, so FromCell finds none.
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.Editors;

namespace Infragistics.Windows.DataPresenter
{
    public class CellValuePresenter : ValuePresenter
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(object), typeof(CellValuePresenter), new PropertyMetadata(null));

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public Field Field { get; internal set; }

        public DataRecord Record { get; internal set; }

        public Cell Cell
        {
            get { return Record == null || Field == null ? null : Record.Cells[Field]; }
        }

        public bool IsActive { get; set; }

        public bool IsSelected { get; set; }

        /// <summary>The presenter on screen for the cell; none, since nothing is drawn.</summary>
        public static CellValuePresenter FromCell(Cell cell)
        {
            return null;
        }

        public static CellValuePresenter FromRecordAndField(DataRecord record, Field field)
        {
            return null;
        }
    }

    public class LabelPresenter : ContentControl
    {
        public Field Field { get; internal set; }
    }

    public class DataRecordPresenter : ContentControl
    {
        public Record Record { get; internal set; }

        public DataRecord DataRecord
        {
            get { return Record as DataRecord; }
        }

        public static DataRecordPresenter FromRecord(Record record)
        {
            return null;
        }
    }
}
