// Stand-in for the Infragistics WPF v11.2 DataPresenter (Infragistics.Windows.DataPresenter), which no served
// package provides. Field: a column of a data grid, with its place in the layout and its visibility.
using System;
using System.Collections;
using System.Linq;
using System.Windows;

namespace Infragistics.Windows.DataPresenter
{
    /// <summary>What a field and a field group share: name, label, visibility and width (the last three
    /// bindable), and the group the item stands in.</summary>
    public abstract partial class FieldItem : DependencyObject
    {
        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(
            "Label", typeof(object), typeof(FieldItem), new PropertyMetadata(null));

        public static readonly DependencyProperty VisibilityProperty = DependencyProperty.Register(
            "Visibility", typeof(Visibility), typeof(FieldItem), new PropertyMetadata(Visibility.Visible));

        public static readonly DependencyProperty WidthProperty = DependencyProperty.Register(
            "Width", typeof(FieldLength?), typeof(FieldItem), new PropertyMetadata(null));

        public string Name { get; set; }

        public object Label
        {
            get { return GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        public Visibility Visibility
        {
            get { return (Visibility)GetValue(VisibilityProperty); }
            set { SetValue(VisibilityProperty, value); }
        }

        public FieldLength? Width
        {
            get { return (FieldLength?)GetValue(WidthProperty); }
            set { SetValue(WidthProperty, value); }
        }

        /// <summary>The group whose Children hold this item, or null.</summary>
        public FieldGroup ParentFieldGroup { get; internal set; }

        /// <summary>Visible only when the item and every group above it are.</summary>
        public Visibility VisibilityResolved
        {
            get { return Visibility != Visibility.Visible || ParentFieldGroup == null ? Visibility : ParentFieldGroup.VisibilityResolved; }
        }
    }

    /// <summary>Fields shown under one header.</summary>
    public class FieldGroup : FieldItem
    {
        private readonly FieldItemCollection _children;

        public FieldGroup()
        {
            _children = new FieldItemCollection(this);
        }

        public FieldItemCollection Children
        {
            get { return _children; }
        }
    }

    public class FieldItemCollection : System.Collections.ObjectModel.ObservableCollection<FieldItem>
    {
        private readonly FieldGroup _owner;

        internal FieldItemCollection(FieldGroup owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, FieldItem item)
        {
            item.ParentFieldGroup = _owner;
            base.InsertItem(index, item);
        }
    }

    public enum FieldLengthUnitType
    {
        Auto,
        InitialAuto,
        Pixel,
        Star
    }

    public struct FieldLength
    {
        public FieldLength(double pixels)
            : this(pixels, FieldLengthUnitType.Pixel)
        {
        }

        public FieldLength(double value, FieldLengthUnitType unitType)
            : this()
        {
            Value = value;
            UnitType = unitType;
        }

        public double Value { get; private set; }

        public FieldLengthUnitType UnitType { get; private set; }
    }

    public partial class Field : FieldItem
    {
        public Field()
        {
            DataType = typeof(object);
        }

        public Type DataType { get; set; }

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
