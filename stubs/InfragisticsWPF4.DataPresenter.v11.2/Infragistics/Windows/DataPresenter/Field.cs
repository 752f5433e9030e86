// Stand-in for the Infragistics WPF v11.2 DataPresenter (Infragistics.Windows.DataPresenter), which no served
// package provides. Field: a column of a data grid, with its place in the layout and its visibility.
using System;
using System.Collections;
using System.Linq;
using System.Windows;

namespace Infragistics.Windows.DataPresenter
{
    public partial class Field : DependencyObject
    {
        public Field()
        {
            Visibility = Visibility.Visible;
            DataType = typeof(object);
        }

        public string Name { get; set; }

        public object Label { get; set; }

        public Type DataType { get; set; }

        public Visibility Visibility { get; set; }

        public FieldPosition ActualPosition { get; set; }

        public bool IsPrimary { get; set; }

        /// <summary>The layout whose Fields hold this field.</summary>
        public FieldLayout Owner { get; internal set; }

        /// <summary>Position in the owner's Fields, or -1.</summary>
        public int Index
        {
            get { return Owner == null ? -1 : Owner.Fields.IndexOf(this); }
        }

        /// <summary>A field whose values are collections holds child records.</summary>
        public bool IsExpandableResolved
        {
            get { return DataType != null && DataType != typeof(string) && typeof(IEnumerable).IsAssignableFrom(DataType); }
        }

        /// <summary>The owner's records are grouped by this field.</summary>
        public bool IsGroupBy
        {
            get { return Owner != null && Owner.SortedFields.Any(d => d.Field == this && d.IsGroupBy); }
        }
    }

    public struct FieldPosition
    {
        public FieldPosition(int column, int row, int columnSpan, int rowSpan)
            : this()
        {
            Column = column;
            Row = row;
            ColumnSpan = columnSpan;
            RowSpan = rowSpan;
        }

        public int Column { get; private set; }

        public int Row { get; private set; }

        public int ColumnSpan { get; private set; }

        public int RowSpan { get; private set; }
    }
}
