// Stand-in for the Infragistics WPF combo editor (Infragistics.Controls.Editors), which no served package
// provides: a control (it draws nothing) over ItemsSource whose selection raises SelectionChanged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace Infragistics.Controls.Editors
{
    public class XamComboEditor : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            "ItemsSource", typeof(IEnumerable), typeof(XamComboEditor), new PropertyMetadata(null));

        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
            "SelectedItem", typeof(object), typeof(XamComboEditor),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((XamComboEditor)d).OnSelectedItemChanged(e.OldValue, e.NewValue)));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        /// <summary>
        /// DisplayMemberPath and Text are plain settings that this stub never reads or updates.
        /// Items are not shown through the path, and Text does not follow SelectedItem, as both do
        /// in the real combo editor.
        /// </summary>
        public string DisplayMemberPath { get; set; }

        public string Text { get; set; }

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        private void OnSelectedItemChanged(object oldItem, object newItem)
        {
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(
                oldItem == null ? new List<object>() : new List<object> { oldItem },
                newItem == null ? new List<object>() : new List<object> { newItem }));
        }
    }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(IList<object> removed, IList<object> added)
        {
            RemovedItems = new ReadOnlyCollection<object>(removed);
            AddedItems = new ReadOnlyCollection<object>(added);
        }

        public ReadOnlyCollection<object> RemovedItems { get; private set; }

        public ReadOnlyCollection<object> AddedItems { get; private set; }
    }
}
