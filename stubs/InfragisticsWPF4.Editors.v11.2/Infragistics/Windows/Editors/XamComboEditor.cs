// Stand-in for the Infragistics WPF v11.2 combo editor (Infragistics.Windows.Editors), which no served package
// provides: a text editor over a list (ItemsSource, or an ItemsProvider's), whose selected item sets its value.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows;

namespace Infragistics.Windows.Editors
{
    public class XamComboEditor : TextEditorBase
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            "ItemsSource", typeof(IEnumerable), typeof(XamComboEditor), new PropertyMetadata(null));

        public static readonly DependencyProperty ItemsProviderProperty = DependencyProperty.Register(
            "ItemsProvider", typeof(ComboBoxItemsProvider), typeof(XamComboEditor), new PropertyMetadata(null));

        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
            "SelectedItem", typeof(object), typeof(XamComboEditor),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((XamComboEditor)d).OnSelectedItemChanged(e.OldValue, e.NewValue)));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty) ?? (ItemsProvider == null ? null : ItemsProvider.ItemsSource); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public ComboBoxItemsProvider ItemsProvider
        {
            get { return (ComboBoxItemsProvider)GetValue(ItemsProviderProperty); }
            set { SetValue(ItemsProviderProperty, value); }
        }

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public int SelectedIndex
        {
            get
            {
                int index = 0;
                if (ItemsSource != null)
                {
                    foreach (object item in ItemsSource)
                    {
                        if (Equals(item, SelectedItem)) return index;
                        index++;
                    }
                }
                return -1;
            }
            set
            {
                int index = 0;
                object selected = null;
                if (ItemsSource != null)
                {
                    foreach (object item in ItemsSource)
                    {
                        if (index++ == value) { selected = item; break; }
                    }
                }
                SelectedItem = selected;
            }
        }

        /// <summary>
        /// Nothing in this stub reads DisplayMemberPath, so no item text is shown from it, unlike
        /// the Infragistics editor, which displays that property of each item.
        /// </summary>
        public string DisplayMemberPath { get; set; }

        public string ValuePath { get; set; }

        /// <summary>
        /// Setting this plain property opens no drop-down and raises neither DropDownOpened nor
        /// DropDownClosed in this stub, unlike the Infragistics editor, where it shows or hides the
        /// list.
        /// </summary>
        public bool IsDropDownOpen { get; set; }

        public event RoutedPropertyChangedEventHandler<object> SelectedItemChanged;

        public event RoutedEventHandler DropDownOpened;

        public event RoutedEventHandler DropDownClosed;

        /// <summary>The value of an item: its ValuePath property, else the item itself.</summary>
        private object ValueOf(object item)
        {
            string path = ValuePath ?? (ItemsProvider == null ? null : ItemsProvider.ValuePath);
            if (item == null || string.IsNullOrEmpty(path)) return item;
            PropertyDescriptor property = TypeDescriptor.GetProperties(item)[path];
            return property == null ? item : property.GetValue(item);
        }

        private void OnSelectedItemChanged(object oldItem, object newItem)
        {
            Value = ValueOf(newItem);
            SelectedItemChanged?.Invoke(this, new RoutedPropertyChangedEventArgs<object>(oldItem, newItem));
        }

        protected void OnDropDownOpened()
        {
            DropDownOpened?.Invoke(this, new RoutedEventArgs());
        }

        protected void OnDropDownClosed()
        {
            DropDownClosed?.Invoke(this, new RoutedEventArgs());
        }
    }

    /// <summary>A list that several combo editors can share (declared as a resource).</summary>
    public class ComboBoxItemsProvider : FrameworkElement
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            "ItemsSource", typeof(IEnumerable), typeof(ComboBoxItemsProvider), new PropertyMetadata(null));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public string DisplayMemberPath { get; set; }

        public string ValuePath { get; set; }
    }
}
