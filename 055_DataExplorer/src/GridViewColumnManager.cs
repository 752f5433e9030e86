/*
 * Attached properties and static helpers for the columns of a ListView's GridView, covering
 * show/hide, click-to-sort, a column picker context menu, and saving and restoring column layout.
 * Hiding removes a column from GridView.Columns and parks it in two static collections shared
 * across all list views. Those collections are read again by Show, the menu, the sort helpers and
 * the layout save/load methods. ViewOrder identifies a column throughout: it decides where a shown
 * column is reinserted, which column a saved sort refers to, and which saved layout entry belongs
 * to which column. Sorting writes SortDescriptions to the ItemsSource's default collection view
 * and records the direction on the clicked header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using DataExplorer;
using System.ComponentModel;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;

namespace DataExplorer
{
    public class GridViewColumnManager
    {
        /// <summary>
        /// Columns currently removed from their GridView, across every list view in the process.
        /// </summary>
        static readonly List<GridViewColumn> HiddenColumns = new List<GridViewColumn>();
        /// <summary>
        /// Records the GridView each hidden column was removed from, so the menu and layout loading
        /// only pick up this view's hidden columns.
        /// </summary>
        static readonly Dictionary<GridViewColumn, GridView> HiddenOwners = new Dictionary<GridViewColumn, GridView>();
        /// <summary>
        /// Gets or sets the visibility
        /// </summary>
        public static readonly DependencyProperty IsVisibleProperty =
            DependencyProperty.RegisterAttached("IsVisible", typeof(bool), typeof(GridViewColumnManager), new UIPropertyMetadata(true));
        //------------------------------------------------------------
        public static void InitShowHide(ListView lv)
        {
            // Throws if the ListView's View is not a GridView.
            GridView gv = (GridView)lv.View;
            // The list is copied first because Hide removes items from gv.Columns during the loop.
            foreach (var column in gv.Columns.ToList())
            {
                if (!GetIsVisible(column))
                {
                    Hide(gv, column);
                }
            }
        }
        //------------------------------------------------------------
        public static void Hide(GridView gv, GridViewColumn gvc)
        {
            // gvc must currently be in gv.Columns; otherwise IndexOf returns -1 and the indexer
            // throws. Hide does not change IsVisible, so callers set it themselves.
            var index = gv.Columns.IndexOf(gvc);
            HiddenColumns.Add(gv.Columns[index]);
            HiddenOwners[gv.Columns[index]] = gv;
            gv.Columns.RemoveAt(index);
        }
        //------------------------------------------------------------
        public static void Show(GridView gv, GridViewColumn gvc)
        {
            // The insertion index is found by appending gvc to the visible columns, sorting by
            // ViewOrder and taking gvc's position. With visible orders 0, 2, 5 and gvc at 3, the
            // sorted list is 0, 2, 3, 5, so gvc goes in at index 2. OrderBy is stable, so on an
            // equal ViewOrder the appended gvc lands after the existing column. The result is only
            // in ViewOrder sequence if the visible columns already are.
            int index = gv.Columns.Append(gvc).OrderBy(GetViewOrder).ToList().IndexOf(gvc);
            gv.Columns.Insert(index, gvc);
            HiddenColumns.Remove(gvc);
        }
        /// <summary>
        /// Get the value if it can show the value in the ListView
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        //------------------------------------------------------------
        public static bool GetIsVisible(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsVisibleProperty);
        }
        //------------------------------------------------------------
        /// <summary>
        /// Set the value if it can show the value in the ListView
        /// </summary>
        //------------------------------------------------------------
        public static void SetIsVisible(DependencyObject obj, bool value)
        {
            obj.SetValue(IsVisibleProperty, value);
        }
        //------------------------------------------------------------
        /// <summary>
        /// Allow CanHide attached property to be set on the List View
        /// </summary>
        //------------------------------------------------------------
        public static readonly DependencyProperty CanHideProperty =
            DependencyProperty.RegisterAttached("CanHide", typeof(bool), typeof(GridViewColumnManager), new UIPropertyMetadata(true));
        //------------------------------------------------------------
        /// <summary>
        /// Getter for CanHide property
        /// </summary>
        /// <returns>True if the column can be hideable</returns>
        //------------------------------------------------------------
        public static bool GetCanHide(DependencyObject obj)
        {
            return (bool)obj.GetValue(CanHideProperty);
        }
        //------------------------------------------------------------
        /// <summary>
        ///  Setter for CanHide property
        /// </summary>
        //------------------------------------------------------------
        public static void SetCanHide(DependencyObject obj, bool value)
        {
            obj.SetValue(CanHideProperty, value);
        }
        //------------------------------------------------------------
        /// <summary>
        /// Allow ViewOrder attached property to be set on the List View
        /// </summary>
        //------------------------------------------------------------
        public static int GetViewOrder(DependencyObject obj)
        {
            return (int)obj.GetValue(ViewOrderProperty);
        }
        //------------------------------------------------------------
        /// <summary>
        /// Set ViewOrder value for the column in the list    
        /// </summary>
        //------------------------------------------------------------
        public static void SetViewOrder(DependencyObject obj, int value)
        {
            obj.SetValue(ViewOrderProperty, value);
        }
        /// <summary>
        /// Allow ViewOrder attached property to be set on the List View
        /// </summary>
        //------------------------------------------------------------
        public static readonly DependencyProperty ViewOrderProperty =
            DependencyProperty.RegisterAttached("ViewOrder", typeof(int), typeof(GridViewColumnManager), new UIPropertyMetadata(0));
        //------------------------------------------------------------
        /// <summary>
        /// Getter for the path name of object in the collection
        /// </summary>
        //------------------------------------------------------------
        public static string GetSortProperty(DependencyObject obj)
        {
            return (string)obj.GetValue(SortPropertyProperty);
        }
        //------------------------------------------------------------
        public static void SetSortProperty(DependencyObject obj, string value)
        {
            obj.SetValue(SortPropertyProperty, value);
        }
        //------------------------------------------------------------
        /// <summary>
        /// Allow SortProperty attached property to be set on the List View
        /// </summary>
        //------------------------------------------------------------
        public static readonly DependencyProperty SortPropertyProperty =
            DependencyProperty.RegisterAttached("SortProperty", typeof(string), typeof(GridViewColumnManager),
            new UIPropertyMetadata(null));
        //------------------------------------------------------------
        public static bool GetAutoSort(DependencyObject obj)
        {
            return (bool)obj.GetValue(AutoSortProperty);
        }
        //------------------------------------------------------------
        public static void SetAutoSort(DependencyObject obj, bool value)
        {
            obj.SetValue(AutoSortProperty, value);
        }
        //------------------------------------------------------------
        /// <summary>
        /// Allow AutoSort attached property to be set on the List View
        /// </summary>
        //------------------------------------------------------------
        public static readonly DependencyProperty AutoSortProperty =
            DependencyProperty.RegisterAttached("AutoSort", typeof(bool), typeof(GridViewColumnManager),
            new UIPropertyMetadata(false, OnAutoSort));
        //------------------------------------------------------------
        static void OnAutoSort(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The property is meant for a ListView; on any other element it is ignored.
            var listView = d as ListView;
            if (listView == null) return;
            var oldValue = (bool)e.OldValue;
            var newValue = (bool)e.NewValue;

            // The handler is only added or removed on a real false/true transition, so setting the
            // same value twice never doubles it. RemoveHandler matches the new delegate because
            // delegates to the same static method compare equal.
            if (oldValue && !newValue)
            {
                listView.RemoveHandler(ButtonBase.ClickEvent, new RoutedEventHandler(lsvView_HeaderClick));
            }
            if (!oldValue && newValue)
            {
                // Header clicks bubble up as ButtonBase.ClickEvent, so one handler on the ListView
                // covers every column header.
                listView.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(lsvView_HeaderClick));
            }
        }
        //------------------------------------------------------------
        /// <summary>
        /// Sort the list by the property and the direction that meets the user demands
        /// </summary>
        //------------------------------------------------------------
        static void lsvView_HeaderClick(object sender, RoutedEventArgs e)
        {
            var headerClicked = e.OriginalSource as GridViewColumnHeader;
            // The Padding header is the filler to the right of the last column and has no column
            // to sort by.
            if (headerClicked == null || headerClicked.Role == GridViewColumnHeaderRole.Padding)
            {
                return;
            }
            // Columns without a SortProperty are not sortable by click.
            string sortBy = GetSortProperty(headerClicked.Column);
            if (string.IsNullOrEmpty(sortBy))
            {
                return;
            }
            var listView = WpfUtilities.FindAncestor<ListView>(headerClicked);
            if (listView == null)
            {
                return;
            }
            // An Ascending header flips to Descending; a Descending or unsorted (null) header goes
            // to Ascending, so the first click always sorts ascending.
            ListSortDirection sortDir = GetSortDirection(headerClicked) == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;


            // The selection is captured before sorting so it can be reapplied and scrolled to
            // afterwards.
            object SelectedItem = listView.SelectedItem;

            Sort(sortBy, sortDir, listView);
            // Clearing every header before marking the clicked one leaves exactly one header
            // showing a direction.
            ClearSortDirection(listView);
            SetSortDirection(headerClicked, sortDir);

            if (SelectedItem != null)
            {
                listView.SelectedItem = SelectedItem;
                listView.ScrollIntoView(SelectedItem);
                listView.UpdateLayout();
                // Focus is deferred to Input priority so the item container exists after layout.
                // Focusing it keeps keyboard navigation on the selected row.
                listView.Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() =>
                {
                    UIElement container = (UIElement)listView.ItemContainerGenerator.ContainerFromItem(listView.SelectedItem);
                    if (container != null)
                    {
                        container.Focus();
                    }
                }));
            }

        }
        //------------------------------------------------------------
        public static void ClearSortDirection(ListView lv)
        {

            // Only Normal-role headers in the visual tree are reset, which excludes the padding
            // and floating headers.
            foreach (var header in WpfUtilities.GetVisualChildren<GridViewColumnHeader>(lv).Where(x => x.Role == GridViewColumnHeaderRole.Normal))
            {
                SetSortDirection(header, null);
            }

            // Hidden columns are not in the visual tree, so they are reset through the static
            // list. This only works when their Header is a GridViewColumnHeader object.
            foreach (var column in HiddenColumns)
            {
                if (column.Header is GridViewColumnHeader header)
                {
                    SetSortDirection(header, null);
                }
            }
        }
        //------------------------------------------------------------
        public static void Sort(string sortBy, ListSortDirection direction, ListView lv)
        {
            // With no view for the ItemsSource, nothing is sorted.
            ICollectionView dataView = CollectionViewSource.GetDefaultView(lv.ItemsSource);
            if (dataView == null)
            {
                return;
            }
            // Clearing first replaces any previous sort rather than stacking keys.
            dataView.SortDescriptions.Clear();
            // The primary key is IsDirectory descending, so true (directories) sorts before false
            // whatever the chosen column.
            SortDescription isDirectorySD = new SortDescription("IsDirectory", ListSortDirection.Descending);
            dataView.SortDescriptions.Add(isDirectorySD);
            SortDescription sd = new SortDescription(sortBy, direction);
            dataView.SortDescriptions.Add(sd);
            // Name becomes a tie-breaker in the same direction unless it is already the chosen
            // key. For example, sorting by "Size" ascending gives the keys IsDirectory descending,
            // Size ascending, Name ascending.
            if (sortBy != "FileSystemInfo.Name")
            {
                SortDescription nameSD = new SortDescription("FileSystemInfo.Name", direction);
                dataView.SortDescriptions.Add(nameSD);
            }
            dataView.Refresh();
        }
        //------------------------------------------------------------
        public static void InitSort(ListView lv, int focusedis, ListSortDirection focusedisn)
        {
            // focusedis is matched against each column's ViewOrder, including hidden columns. If
            // no column matches, every header is cleared and the view keeps whatever sort it
            // already had.
            foreach (var column in ((GridView)lv.View).Columns.Union(HiddenColumns).ToList())
            {
                // Only columns whose Header is a GridViewColumnHeader object take part; columns
                // with plain text headers are skipped.
                if (column.Header is GridViewColumnHeader header)
                {
                    SetSortDirection(header, null);

                    if (GetViewOrder(column) == focusedis)
                    {
                        Sort(GetSortProperty(column), focusedisn, lv);
                        SetSortDirection(column.Header as GridViewColumnHeader, focusedisn);
                    }
                }
            }
        }
        //------------------------------------------------------------
        public static void GetSortingColumn(ListView lv, ref int focusedis, ref ListSortDirection focusedisn)
        {
            // Reports the first column whose header holds a direction. If none does, the ref
            // arguments keep the values the caller passed in.
            foreach (var column in ((GridView)lv.View).Columns.Union(HiddenColumns).ToList())
            {
                // The "is { } sr" pattern both rejects null and unwraps the nullable direction.
                if (column.Header is GridViewColumnHeader header && GetSortDirection(header) is { } sr)
                {
                    focusedisn = sr;
                    focusedis = GetViewOrder(column);
                    return;
                }
            }
        }
        //------------------------------------------------------------
        public static ListSortDirection? GetSortDirection(DependencyObject obj)
        {
            // A null result means the header is not the current sort column.
            return (ListSortDirection?)obj.GetValue(SortDirectionProperty);
        }
        //------------------------------------------------------------
        public static void SetSortDirection(DependencyObject obj, ListSortDirection? value)
        {
            obj.SetValue(SortDirectionProperty, value);
        }
        //------------------------------------------------------------
        /// <summary>
        /// Allow SortDirection attached property to be set on the List View
        /// </summary>
        //------------------------------------------------------------
        public static readonly DependencyProperty SortDirectionProperty =
            DependencyProperty.RegisterAttached("SortDirection", typeof(ListSortDirection?), typeof(GridViewColumnManager),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, null));
        //------------------------------------------------------------
        /// <summary>
        /// Allow HasContextMenu attached property to be set on the List View
        /// </summary>
        //------------------------------------------------------------
        public static readonly DependencyProperty HasColumnContextMenuProperty =
            DependencyProperty.RegisterAttached("HasColumnContextMenu", typeof(bool), typeof(GridViewColumnManager), new UIPropertyMetadata(false, OnHasColumnContextMenu));
        //------------------------------------------------------------
        public static bool GetHasColumnContextMenu(DependencyObject obj)
        {
            return (bool)obj.GetValue(HasColumnContextMenuProperty);
        }
        //------------------------------------------------------------
        public static void SetHasColumnContextMenu(DependencyObject obj, bool value)
        {
            obj.SetValue(HasColumnContextMenuProperty, value);
        }
        //------------------------------------------------------------
        /// <summary>
        /// Define event when user is trying to show or hide the list view column
        /// </summary>
        /// 
        //------------------------------------------------------------
        static void OnHasColumnContextMenu(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is ContextMenu cm)) return;
            var oldValue = (bool)e.OldValue;
            var newValue = (bool)e.NewValue;
            // Subscriptions change only on false/true transitions, so repeated sets never add a
            // second Opened handler.
            if (oldValue && !newValue)
            {
                cm.Opened -= ContextMenu_ColumnsOpened;
            }
            if (!oldValue && newValue)
            {
                cm.Opened += ContextMenu_ColumnsOpened;
            }
        }
        //------------------------------------------------------------
        static void ContextMenu_ColumnsOpened(object sender, RoutedEventArgs e)
        {
            if (!(sender is ContextMenu cm)) return;

            // When the menu is open, its parent is the Popup whose PlacementTarget is the header
            // that was right-clicked. From there the owning ListView is found.
            var headerHeader = (cm.Parent as Popup).PlacementTarget as GridViewColumnHeader;
            var lv = WpfUtilities.FindAncestor(typeof(ListView), headerHeader) as ListView;
            if (lv == null) return;

            var gv = (GridView)lv.View;
            // The items are rebuilt on every opening so they reflect current visibility.
            cm.Items.Clear();
            // The menu lists this view's visible columns plus only those hidden columns whose
            // recorded owner is this GridView, all in ViewOrder sequence.
            foreach (var column in gv.Columns.Union(HiddenColumns.Where(c => HiddenOwners.TryGetValue(c, out var o) && o == gv)).OrderBy(GetViewOrder))
            {
                // Tag carries the column and DataContext carries its GridView, which is everything
                // the click handler needs. Columns with CanHide false appear but are disabled.
                var mi = new MenuItem()
                {
                    Header = column.Header is GridViewColumnHeader header ? header.Content : column.Header,
                    IsCheckable = true,
                    IsChecked = GetIsVisible(column),
                    Tag = column,
                    DataContext = gv,
                    IsEnabled = GetCanHide(column),
                };
                mi.Click += ContextMenu_ColumnClick;
                cm.Items.Add(mi);
            }
        }
        //------------------------------------------------------------
        /// <summary>
        /// Define event when user has clicked the list view button. The procedure depends on the column that we are going to show.
        /// </summary>

        //------------------------------------------------------------
        static void ContextMenu_ColumnClick(object sender, RoutedEventArgs e)
        {
            if (!(sender is MenuItem mi)) return;
            if (!(mi.Tag is GridViewColumn gvc)) return;
            var gv = mi.DataContext as GridView;

            // The new state is the inverse of the column's IsVisible flag, not the menu item's
            // IsChecked. The column is moved first and the flag is updated afterwards.
            bool visible = !GetIsVisible(gvc);
            if (visible)
            {
                Show(gv, gvc);
            }
            else
            {
                Hide(gv, gvc);
            }
            SetIsVisible(gvc, visible);
        }
        //------------------------------------------------------------
        public static List<HeaderColumnInfo> CreateHeaderColumnsInfo(ListView lv)
        {
            // A null ListView yields an empty list.
            List<HeaderColumnInfo> list = new List<HeaderColumnInfo>();
            if (lv == null)
                return list;

            GridView gv = (GridView)lv.View;

            // Captures each visible column and every entry in the shared hidden list, recording
            // visibility, ViewOrder and ActualWidth for later restoring through
            // LoadHeaderColumnsInfo.
            list.AddRange(gv.Columns.Union(HiddenColumns).Select(column => new HeaderColumnInfo()
            {
                IsVisible = GetIsVisible(column),
                ViewOrder = GetViewOrder(column),
                Width = column.ActualWidth,
            }));

            return list;
        }
        //------------------------------------------------------------
        public static void LoadHeaderColumnsInfo(ListView lv, List<HeaderColumnInfo> columns)
        {
            if (lv == null)
                return;

            GridView gv = (GridView)lv.View;

            // Every visible column is hidden first, so the loop below rebuilds the column order
            // purely from the saved list. An empty saved list therefore leaves all columns hidden.
            foreach (var column in gv.Columns.ToList())
            {
                Hide(gv, column);
                SetIsVisible(column, false);
            }

            // When the saved list is non-empty but has no entry for ViewOrder 9, one is added as
            // visible with width 70. This modifies the caller's list.
            HeaderColumnInfo headerdirectory = columns.FirstOrDefault(x => x.ViewOrder == 9);

            if (columns.Any() && headerdirectory == null)
                columns.Add(new HeaderColumnInfo()
                {
                    IsVisible = true,
                    ViewOrder = 9,
                    Width = 70
                });


            // Saved entries are applied in list order, and each visible one is appended at the
            // end. The on-screen order therefore follows the saved list rather than ViewOrder. For
            // example, entries (2 visible), (0 visible), (1 hidden) produce the columns 2 then 0,
            // while column 1 stays hidden with its width restored.
            foreach (var x in columns)
            {
                // Entries with no hidden column of this GridView at that ViewOrder are ignored.
                var column = HiddenColumns.FirstOrDefault(c => GetViewOrder(c) == x.ViewOrder && HiddenOwners.TryGetValue(c, out var o) && o == gv);
                if (column != null)
                {
                    column.Width = x.Width;
                    if (x.IsVisible)
                    {
                        // The column is moved back by hand, not through Show, so it keeps the
                        // list's order instead of being placed by ViewOrder.
                        gv.Columns.Insert(gv.Columns.Count, column);
                        HiddenColumns.Remove(column);
                    }

                    SetIsVisible(column, x.IsVisible);
                }
            }
        }
    }
}
