// Stand-in for the Infragistics WPF v11.2 DataPresenter (Infragistics.Windows.DataPresenter), which no served
// package provides. DataPresenterBase: a control (it draws nothing) that builds its records from DataSource:
// the item type's layout is taken from FieldLayouts by Key, or made from the type's properties and added;
// the layout's SortedFields order the items, and those marked IsGroupBy group them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Infragistics.Windows.DataPresenter
{
    public partial class DataPresenterBase : Control
    {
        public static readonly DependencyProperty DataSourceProperty = DependencyProperty.Register(
            "DataSource", typeof(IEnumerable), typeof(DataPresenterBase), new PropertyMetadata(null, (d, e) => ((DataPresenterBase)d)._records = null));

        private readonly FieldLayoutCollection _fieldLayouts;
        private RecordCollectionBase _records;
        private IEnumerable _recordsSource;

        public DataPresenterBase()
        {
            _fieldLayouts = new FieldLayoutCollection(this);
        }

        public IEnumerable DataSource
        {
            get { return (IEnumerable)GetValue(DataSourceProperty); }
            set { SetValue(DataSourceProperty, value); }
        }

        public FieldLayoutCollection FieldLayouts
        {
            get { return _fieldLayouts; }
        }

        public FieldLayout DefaultFieldLayout
        {
            get { return _fieldLayouts.Count > 0 ? _fieldLayouts[0] : null; }
        }

        /// <summary>Built on first use after DataSource is set (again).</summary>
        public RecordCollectionBase Records
        {
            get
            {
                // Records are rebuilt only when DataSource is replaced by another object. Items
                // added to or removed from the same collection are not picked up, whereas the
                // library's grid follows the source's collection-change notifications.
                if (_records == null || !ReferenceEquals(_recordsSource, DataSource))
                {
                    _recordsSource = DataSource;
                    _records = DataSource == null ? new RecordCollection() : Build(DataSource.Cast<object>().ToList(), null, null);
                }
                return _records;
            }
        }

        private FieldLayout LayoutFor(Type itemType)
        {
            FieldLayout layout = _fieldLayouts.FirstOrDefault(l => Equals(l.Key, itemType))
                ?? _fieldLayouts.FirstOrDefault(l => l.Key == null && l.Fields.Count > 0 && l.Fields.All(f => TypeDescriptor.GetProperties(itemType)[f.Name] != null));
            if (layout == null)
            {
                layout = FieldLayout.For(itemType);
                OnFieldLayoutInitializing(layout);
                _fieldLayouts.Add(layout);
                OnFieldLayoutInitialized(layout);
            }
            // Fields declared without a type or a place take the item's property type and the next column.
            foreach (Field field in layout.Fields)
            {
                PropertyDescriptor property = field.DataType == typeof(object) && field.Name != null ? TypeDescriptor.GetProperties(itemType)[field.Name] : null;
                if (property != null) field.DataType = property.PropertyType;
                if (field.ActualPosition.ColumnSpan == 0) field.ActualPosition = new FieldPosition(field.Index, 0, 1, 1);
            }
            return layout;
        }

        private RecordCollectionBase Build(List<object> items, Record parent, DataRecord parentData)
        {
            RecordCollectionBase result = new RecordCollection();
            if (items.Count == 0)
            {
                return result;
            }
            FieldLayout layout = LayoutFor(items[0].GetType());
            // Every item in the list gets the layout chosen for the first item, and
            // AssigningFieldLayoutToItem is raised for that item alone. The library's grid raises
            // the event for each item and can give items of different types different layouts.
            OnAssigningFieldLayout(items[0], parent as ExpandableFieldRecord, ref layout);
            IEnumerable<object> ordered = items;
            foreach (FieldSortDescription sort in layout.SortedFields)
            {
                FieldSortDescription s = sort;
                ordered = ordered is IOrderedEnumerable<object> sorted
                    ? (s.Direction == ListSortDirection.Ascending ? sorted.ThenBy(i => ValueOf(i, s.Field), Comparer<object>.Default) : sorted.ThenByDescending(i => ValueOf(i, s.Field), Comparer<object>.Default))
                    : (s.Direction == ListSortDirection.Ascending ? ordered.OrderBy(i => ValueOf(i, s.Field), Comparer<object>.Default) : ordered.OrderByDescending(i => ValueOf(i, s.Field), Comparer<object>.Default));
            }
            return Group(ordered.ToList(), layout, layout.SortedFields.Where(d => d.IsGroupBy).Select(d => d.Field).ToList(), parent, parentData);
        }

        private RecordCollectionBase Group(List<object> items, FieldLayout layout, List<Field> groupBy, Record parent, DataRecord parentData)
        {
            if (groupBy.Count > 0)
            {
                GroupByRecordCollection groups = new GroupByRecordCollection();
                foreach (IGrouping<object, object> group in items.GroupBy(i => ValueOf(i, groupBy[0])))
                {
                    GroupByRecord record = new GroupByRecord { FieldLayout = layout, ParentRecord = parent, ParentDataRecord = parentData, Value = group.Key, Description = Convert.ToString(group.Key) };
                    record.ChildRecords = Group(group.ToList(), layout, groupBy.Skip(1).ToList(), record, parentData);
                    groups.Add(record);
                    OnRecordInitialized(record);
                }
                return groups;
            }
            RecordCollection records = new RecordCollection();
            foreach (object item in items)
            {
                DataRecord record = new DataRecord { FieldLayout = layout, ParentRecord = parent, ParentDataRecord = parentData, DataItem = item };
                foreach (Field field in layout.Fields)
                {
                    object value = ValueOf(item, field);
                    record.Cells.Add(new Cell(record, field, value));
                    if (field.IsExpandableResolved && value is IEnumerable)
                    {
                        ExpandableFieldRecord child = new ExpandableFieldRecord { FieldLayout = layout, Field = field, ParentRecord = record, ParentDataRecord = record };
                        child.ChildRecords = Build(((IEnumerable)value).Cast<object>().ToList(), child, record);
                        record.ChildRecords.Add(child);
                    }
                }
                records.Add(record);
                OnRecordInitialized(record);
            }
            return records;
        }

        // Hooks for the grid's events (raised where the events are declared).
        partial void OnFieldLayoutInitializing(FieldLayout layout);

        partial void OnFieldLayoutInitialized(FieldLayout layout);

        partial void OnAssigningFieldLayout(object item, ExpandableFieldRecord parent, ref FieldLayout layout);

        partial void OnRecordInitialized(Record record);

        private static object ValueOf(object item, Field field)
        {
            PropertyDescriptor property = field == null || field.Name == null ? null : TypeDescriptor.GetProperties(item)[field.Name];
            return property == null ? null : property.GetValue(item);
        }
    }

    public partial class XamDataGrid : DataPresenterBase
    {
    }
}
