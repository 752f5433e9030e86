// Stand-in for the Infragistics WPF v11.2 DataPresenter (Infragistics.Windows.DataPresenter), which no served
// package provides. FieldLayout: the fields of one kind of record (Key is the item type it was made for), and
// the fields its records are sorted or grouped by.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Infragistics.Windows.DataPresenter
{
    public partial class FieldLayout
    {
        private readonly FieldCollection _fields;
        private readonly FieldSortDescriptionCollection _sortedFields = new FieldSortDescriptionCollection();

        public FieldLayout()
        {
            _fields = new FieldCollection(this);
        }

        public object Key { get; set; }

        public string Description { get; set; }

        public FieldCollection Fields
        {
            get { return _fields; }
        }

        public FieldSortDescriptionCollection SortedFields
        {
            get { return _sortedFields; }
        }

        /// <summary>The grid whose FieldLayouts hold this layout.</summary>
        public DataPresenterBase DataPresenter { get; internal set; }

        /// <summary>A layout with one visible field per public property of the item type.</summary>
        internal static FieldLayout For(Type itemType)
        {
            FieldLayout layout = new FieldLayout { Key = itemType };
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(itemType))
            {
                int column = layout.Fields.Count;
                layout.Fields.Add(new Field { Name = property.Name, Label = property.Name, DataType = property.PropertyType, ActualPosition = new FieldPosition(column, 0, 1, 1) });
            }
            return layout;
        }
    }

    public class FieldCollection : Collection<Field>
    {
        private readonly FieldLayout _owner;

        internal FieldCollection(FieldLayout owner)
        {
            _owner = owner;
        }

        public Field this[string name]
        {
            get
            {
                foreach (Field field in this)
                {
                    if (field.Name == name) return field;
                }
                return null;
            }
        }

        protected override void InsertItem(int index, Field item)
        {
            item.Owner = _owner;
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, Field item)
        {
            item.Owner = _owner;
            base.SetItem(index, item);
        }
    }

    public partial class FieldLayoutCollection : Collection<FieldLayout>
    {
        private readonly DataPresenterBase _owner;

        internal FieldLayoutCollection(DataPresenterBase owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, FieldLayout item)
        {
            item.DataPresenter = _owner;
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, FieldLayout item)
        {
            item.DataPresenter = _owner;
            base.SetItem(index, item);
        }
    }

    public class FieldSortDescription
    {
        public Field Field { get; set; }

        public ListSortDirection Direction { get; set; }

        public bool IsGroupBy { get; set; }
    }

    public class FieldSortDescriptionCollection : ObservableCollection<FieldSortDescription>
    {
        /// <summary>Position of the description of the given field, or -1.</summary>
        public int IndexOf(Field field)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Field == field) return i;
            }
            return -1;
        }
    }
}
