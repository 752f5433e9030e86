// Stand-in for the Infragistics WPF property grid (Infragistics.Controls.Editors,
// InfragisticsWPF4.Controls.Editors.v11.2), which no served package provides. It draws nothing, but builds its
// items for real: a category item per CategoryAttribute (ordered by the type's CategorySortOrderAttributes), a
// property item per browsable property (ordered by PropertySortOrderAttribute, then name) whose Value reads and
// writes the selected object through its PropertyDescriptor, and sub-items for expandable values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml", "Infragistics.Controls.Editors")]
[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml/primitives", "Infragistics.Controls.Editors.Primitives")]

namespace Infragistics.Controls.Editors
{
    public class XamPropertyGrid : Control
    {
        public static readonly DependencyProperty SelectedObjectProperty = DependencyProperty.Register(
            "SelectedObject", typeof(object), typeof(XamPropertyGrid), new PropertyMetadata(null, (d, e) => ((XamPropertyGrid)d).OnSelectedObjectChanged()));

        private readonly ObservableCollection<PropertyGridItem> _items = new ObservableCollection<PropertyGridItem>();
        private PropertyGridItem _selectedItem;
        private IEnumerable _itemFilters;

        public object SelectedObject
        {
            get { return GetValue(SelectedObjectProperty); }
            set { SetValue(SelectedObjectProperty, value); }
        }

        public ObservableCollection<PropertyGridItem> Items
        {
            get { return _items; }
        }

        /// <summary>Names of the properties to show (strings); null shows all.</summary>
        public IEnumerable ItemFilters
        {
            get { return _itemFilters; }
            set { _itemFilters = value; RegenerateProperties(); }
        }

        public PropertyGridItem SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                if (ReferenceEquals(_selectedItem, value)) return;
                PropertyGridItem old = _selectedItem;
                _selectedItem = value;
                SelectedItemChanged?.Invoke(this, new SelectedItemChangedEventArgs(old, value));
            }
        }

        public event EventHandler<SelectedItemChangedEventArgs> SelectedItemChanged;

        public event EventHandler<SelectedObjectsChangedEventArgs> SelectedObjectsChanged;

        public event EventHandler<PropertiesGeneratedEventArgs> PropertiesGenerated;

        private void OnSelectedObjectChanged()
        {
            SelectedObjectsChanged?.Invoke(this, new SelectedObjectsChangedEventArgs());
            RegenerateProperties();
        }

        /// <summary>Builds the items again from the selected object.</summary>
        public void RegenerateProperties()
        {
            _items.Clear();
            SelectedItem = null;
            object target = SelectedObject;
            if (target != null)
            {
                HashSet<string> filter = _itemFilters == null ? null : new HashSet<string>(_itemFilters.Cast<object>().Select(Convert.ToString));
                List<PropertyGridPropertyItem> properties = PropertyGridPropertyItem.For(target, this, null)
                    .Where(p => filter == null || filter.Contains(p.PropertyName)).ToList();
                Dictionary<string, int> order = target.GetType().GetCustomAttributes(typeof(CategorySortOrderAttribute), true)
                    .Cast<CategorySortOrderAttribute>().GroupBy(a => a.CategoryName).ToDictionary(g => g.Key, g => g.First().SortOrder);
                foreach (IGrouping<string, PropertyGridPropertyItem> category in properties.GroupBy(p => p.Category)
                    .OrderBy(g => order.ContainsKey(g.Key) ? order[g.Key] : int.MaxValue).ThenBy(g => g.Key))
                {
                    PropertyGridCategoryItem item = new PropertyGridCategoryItem(category.Key, this);
                    foreach (PropertyGridPropertyItem property in category) item.Children.Add(property);
                    _items.Add(item);
                }
            }
            PropertiesGenerated?.Invoke(this, new PropertiesGeneratedEventArgs());
        }

        /// <summary>The item of the named property of the given object, searched through all items.</summary>
        public PropertyGridPropertyItem FindPropertyItem(object owner, string propertyName)
        {
            return Flatten(_items).OfType<PropertyGridPropertyItem>().FirstOrDefault(p => ReferenceEquals(p.Owner, owner) && p.PropertyName == propertyName);
        }

        private static IEnumerable<PropertyGridItem> Flatten(IEnumerable<PropertyGridItem> items)
        {
            foreach (PropertyGridItem item in items)
            {
                yield return item;
                foreach (PropertyGridItem child in Flatten(item.Children)) yield return child;
            }
        }
    }

    public abstract partial class PropertyGridItem : INotifyPropertyChanged
    {
        private readonly ObservableCollection<PropertyGridPropertyItem> _children = new ObservableCollection<PropertyGridPropertyItem>();
        private bool _isExpanded;
        private bool _hideFromDisplay;

        protected PropertyGridItem(XamPropertyGrid grid)
        {
            PropertyGrid = grid;
        }

        public XamPropertyGrid PropertyGrid { get; private set; }

        private string _displayName;

        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; OnPropertyChanged("DisplayName"); }
        }

        public ObservableCollection<PropertyGridPropertyItem> Children
        {
            get { return _children; }
        }

        public bool IsExpanded
        {
            get { return _isExpanded; }
            set { _isExpanded = value; OnPropertyChanged("IsExpanded"); }
        }

        public bool HideFromDisplay
        {
            get { return _hideFromDisplay; }
            set { _hideFromDisplay = value; OnPropertyChanged("HideFromDisplay"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    public class PropertyGridCategoryItem : PropertyGridItem
    {
        internal PropertyGridCategoryItem(string name, XamPropertyGrid grid)
            : base(grid)
        {
            DisplayName = name;
            IsExpanded = true;
        }
    }

    public class PropertyGridPropertyItem : PropertyGridItem
    {
        private readonly PropertyDescriptor _property;
        private string _description;

        internal PropertyGridPropertyItem(object owner, PropertyDescriptor property, XamPropertyGrid grid, PropertyGridPropertyItem parent)
            : base(grid)
        {
            Owner = owner;
            _property = property;
            ParentItem = parent;
            DisplayName = property.DisplayName;
        }

        /// <summary>The object whose property this item shows.</summary>
        public object Owner { get; private set; }

        public PropertyGridPropertyItem ParentItem { get; private set; }

        public string PropertyName
        {
            get { return _property.Name; }
        }

        public string Description
        {
            get { return _description ?? _property.Description; }
            set { _description = value; OnPropertyChanged("Description"); }
        }

        /// <summary>Whether the property has a default it can be reset to.</summary>
        public bool CanResetValue
        {
            get { return _property.CanResetValue(Owner); }
        }

        public void ResetValue()
        {
            _property.ResetValue(Owner);
            OnPropertyChanged("Value");
        }

        public string Category
        {
            get { return _property.Category; }
        }

        public Type PropertyType
        {
            get { return _property.PropertyType; }
        }

        public bool IsReadOnly
        {
            get { return _property.IsReadOnly; }
        }

        public object Value
        {
            get { return _property.GetValue(Owner); }
            set
            {
                _property.SetValue(Owner, value);
                OnPropertyChanged("Value");
            }
        }

        internal static IEnumerable<PropertyGridPropertyItem> For(object owner, XamPropertyGrid grid, PropertyGridPropertyItem parent)
        {
            return TypeDescriptor.GetProperties(owner).Cast<PropertyDescriptor>()
                .Where(p => p.IsBrowsable)
                .Select(p => new { Property = p, Order = p.Attributes.OfType<PropertySortOrderAttribute>().Select(a => a.SortOrder).DefaultIfEmpty(int.MaxValue).First() })
                .OrderBy(p => p.Order).ThenBy(p => p.Property.DisplayName)
                .Select(p =>
                {
                    PropertyGridPropertyItem item = new PropertyGridPropertyItem(owner, p.Property, grid, parent);
                    object value = p.Property.Converter is ExpandableObjectConverter ? p.Property.GetValue(owner) : null;
                    if (value != null)
                    {
                        foreach (PropertyGridPropertyItem child in For(value, grid, item)) item.Children.Add(child);
                    }
                    return item;
                });
        }
    }

    /// <summary>Orders a property among the others of its category.</summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class PropertySortOrderAttribute : Attribute
    {
        public PropertySortOrderAttribute(int sortOrder)
        {
            SortOrder = sortOrder;
        }

        public int SortOrder { get; private set; }
    }

    /// <summary>Orders a category among the others of the type.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class CategorySortOrderAttribute : Attribute
    {
        public CategorySortOrderAttribute(string categoryName, int sortOrder)
        {
            CategoryName = categoryName;
            SortOrder = sortOrder;
        }

        public string CategoryName { get; private set; }

        public int SortOrder { get; private set; }

        public override object TypeId
        {
            get { return this; }
        }
    }

    public class SelectedItemChangedEventArgs : EventArgs
    {
        public SelectedItemChangedEventArgs(PropertyGridItem oldItem, PropertyGridItem newItem)
        {
            OldSelectedItem = oldItem;
            NewSelectedItem = newItem;
        }

        public PropertyGridItem OldSelectedItem { get; private set; }

        public PropertyGridItem NewSelectedItem { get; private set; }
    }

    public class SelectedObjectsChangedEventArgs : EventArgs
    {
    }

    public class PropertiesGeneratedEventArgs : EventArgs
    {
    }

    /// <summary>What a template selector of the property grid is given: the item to show.</summary>
    public class PropertyGridTemplateSelectorContext
    {
        public PropertyGridTemplateSelectorContext(PropertyGridPropertyItem propertyItem, DataTemplate editTemplate)
        {
            PropertyItem = propertyItem;
            EditTemplate = editTemplate;
        }

        public PropertyGridPropertyItem PropertyItem { get; private set; }

        /// <summary>The template the grid would use by default.</summary>
        public DataTemplate EditTemplate { get; private set; }
    }
}
