/*
 * A WPF control that draws the entries of one parent object between StartDate and EndDate.
 * DataItem and the three member-name properties are forwarded to a private NestedDataManager,
 * whose ItemsCache raises CollectionChanged on each rebuild. That notice, like a change of
 * StartDate or EndDate, calls UpdateVisualChilds. That method rebuilds the visual children from
 * the cache, keeping one TimelineItem per ItemData that overlaps the window and moving the rest
 * into a pool that GetNewItem draws from. The control clips to its bounds and takes no hit tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace OBMENO.Controls.TimelineControls
{
    public class NestedTimeline : Control
    {
        static NestedTimeline()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(NestedTimeline)
                , new FrameworkPropertyMetadata(typeof(NestedTimeline)));
        }

        /// <summary>
        /// The default DateTime.Now is taken once, when the property is registered, so StartDate
        /// and EndDate start out equal. With that empty window, only entries that begin before it
        /// and end at or after it are shown.
        /// </summary>
        public static readonly DependencyProperty StartDateProperty =
            DependencyProperty.Register("StartDate", typeof(DateTime), typeof(NestedTimeline), new PropertyMetadata(DateTime.Now, (o, e) => ((NestedTimeline)o).UpdateVisualChilds()));

        public DateTime StartDate
        {
            get { return (DateTime)GetValue(StartDateProperty); }
            set { SetValue(StartDateProperty, value); }
        }

        public static readonly DependencyProperty EndDateProperty =
            DependencyProperty.Register("EndDate", typeof(DateTime), typeof(NestedTimeline), new PropertyMetadata(DateTime.Now, (o, e) => ((NestedTimeline)o).UpdateVisualChilds()));

        public DateTime EndDate
        {
            get { return (DateTime)GetValue(EndDateProperty); }
            set { SetValue(EndDateProperty, value); }
        }

        public static readonly DependencyProperty ItemContentTemplateProperty =
            DependencyProperty.Register("ItemContentTemplate", typeof(DataTemplate), typeof(NestedTimeline),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure));
        [System.ComponentModel.Category("Timeline")]
        public DataTemplate ItemContentTemplate
        {
            get
            {
                return (DataTemplate)GetValue(ItemContentTemplateProperty);
            }
            set
            {
                SetValue(ItemContentTemplateProperty, value);
            }
        }

        public static readonly DependencyProperty ItemContentTemplateSelectorProperty =
            DependencyProperty.Register("ItemContentTemplateSelector", typeof(DataTemplateSelector), typeof(NestedTimeline),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure));
        [System.ComponentModel.Category("Timeline")]
        public DataTemplateSelector ItemContentTemplateSelector
        {
            get
            {
                return (DataTemplateSelector)GetValue(ItemContentTemplateSelectorProperty);
            }
            set
            {
                SetValue(ItemContentTemplateSelectorProperty, value);
            }
        }

        /// <summary>
        /// Each member-name change is passed to the data manager, which rebuilds its cache at once.
        /// </summary>
        public static readonly DependencyProperty ItemsMemberProperty =
            DependencyProperty.Register("ItemsMember", typeof(string), typeof(NestedTimeline),
            new PropertyMetadata(null, (o, e) =>
            {
                var timeline = o as NestedTimeline;
                timeline._dataMangaer.ItemsMember = (string)e.NewValue;
            })
            );

        [System.ComponentModel.Category("Timeline")]
        public string ItemsMember
        {
            get { return (string)GetValue(ItemsMemberProperty); }
            set { SetValue(ItemsMemberProperty, value); }
        }

        public static readonly DependencyProperty ItemStartMemberProperty =
            DependencyProperty.Register("ItemStartMember", typeof(string), typeof(NestedTimeline),
            new PropertyMetadata(null, (o, e) =>
            {
                var timeline = o as NestedTimeline;
                timeline._dataMangaer.ItemStartMember = (string)e.NewValue;
            })
            );

        [System.ComponentModel.Category("Timeline")]
        public string ItemStartMember
        {
            get { return (string)GetValue(ItemStartMemberProperty); }
            set { SetValue(ItemStartMemberProperty, value); }
        }

        public static readonly DependencyProperty ItemEndMemberProperty =
            DependencyProperty.Register("ItemEndMember", typeof(string), typeof(NestedTimeline),
            new PropertyMetadata(null, (o, e) =>
            {
                var timeline = o as NestedTimeline;
                timeline._dataMangaer.ItemEndMember = (string)e.NewValue;
            })
            );

        [System.ComponentModel.Category("Timeline")]
        public string ItemEndMember
        {
            get { return (string)GetValue(ItemEndMemberProperty); }
            set { SetValue(ItemEndMemberProperty, value); }
        }

        /// <summary>
        /// Setting DataItem hands the object to the data manager, which unhooks the previous object
        /// and rebuilds the cache.
        /// </summary>
        private static readonly DependencyProperty DataItemProperty =
            DependencyProperty.Register("DataItem", typeof(object), typeof(NestedTimeline),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure, (o, e) =>
            {
                var timeline = o as NestedTimeline;
                timeline._dataMangaer.Data = e.NewValue;
            })
            );

        public object DataItem
        {
            get { return GetValue(DataItemProperty); }
            set { SetValue(DataItemProperty, value); }
        }

        internal TimelineItem ParentItem
        {
            get; set;
        }

        #region Code

        private NestedDataManager _dataMangaer;
        private VisualCollection _visualChildren;

        /// <summary>
        /// Pool of TimelineItem controls that fell out of the window, kept for reuse by GetNewItem.
        /// </summary>
        private List<TimelineItem> notUsedItems = new List<TimelineItem>();
        /// <summary>
        /// Maps each shown ItemData to the TimelineItem that displays it, so a later rebuild adds
        /// the same control again.
        /// </summary>
        private Dictionary<ItemData, TimelineItem> _items = new Dictionary<ItemData, TimelineItem>();

        public NestedTimeline()
        {
            _visualChildren = new VisualCollection(this);
            this.ClipToBounds = true;
            this.IsHitTestVisible = false;
            _dataMangaer = new NestedDataManager();
            // Every change to the cache rebuilds the visible children. Changes to StartDate or
            // EndDate also trigger this.
            _dataMangaer.ItemsCache.CollectionChanged += ItemsCache_CollectionChanged;
        }

        private void ItemsCache_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            UpdateVisualChilds();
        }

        

        protected override int VisualChildrenCount
        {
            get
            {
                return _visualChildren.Count;
            }
        }

        protected override Visual GetVisualChild(int index)
        {
            if (index < 0 || index >= _visualChildren.Count)
            {
                throw new ArgumentOutOfRangeException();
            }

            return _visualChildren[index];
        }

        /// <summary>
        /// Takes the last pooled control if there is one; otherwise creates one and binds its
        /// ContentTemplate and ContentTemplateSelector to this control's properties. Pooled
        /// controls keep those bindings, so only new ones need them. ParentObject is set on every
        /// call.
        /// </summary>
        private TimelineItem GetNewItem()
        {
            TimelineItem item = null;
            if (notUsedItems.Count > 0)
            {
                item = notUsedItems.Last();
                notUsedItems.Remove(item);
            }
            if (item == null)
            {
                item = new TimelineItem();
                item.SetBinding(TimelineItem.ContentTemplateProperty, new Binding("ItemContentTemplate") { Source = this });
                item.SetBinding(TimelineItem.ContentTemplateSelectorProperty, new Binding("ItemContentTemplateSelector") { Source = this });
            }
            item.ParentObject = this;

            return item;
        }

        private void UpdateVisualChilds()
        {        
            // The visual children are cleared and then re-added in cache order on every call.
            _visualChildren.Clear();
            
            foreach (var item in _dataMangaer.ItemsCache)
            {
                TimelineItem timelineItem = _items.ContainsKey(item) ? _items[item] : null;
                // An entry is shown when its start or its end lies in [StartDate, EndDate), or
                // when it spans the whole window. With a window of 08:00 to 17:00, an entry from
                // 07:00 to 09:00 passes by its end, 06:00 to 18:00 passes by the third test, and
                // 17:00 to 18:00 fails all three. Lifted comparisons with a null operand are
                // false, so an entry with neither a start nor an end is never shown.
                if ((item.Start >= StartDate && item.Start < EndDate) ||
                    (item.End >= StartDate && item.End < EndDate) ||
                    (item.Start < StartDate && item.End >= EndDate))
                {
                    if (timelineItem != null)
                    {

                        _visualChildren.Add(timelineItem);
                    }
                    else
                    {
                        TimelineItem newItem = GetNewItem();
                        newItem.ItemData = item;
                        _visualChildren.Add(newItem);
                        _items[item] = newItem;
                    }
                }
                else
                {
                    // A control whose entry has left the window goes to the pool and loses its
                    // mapping. Entries that were never shown need nothing here.
                    if (timelineItem != null)
                    {
                        notUsedItems.Add(timelineItem);
                        _items.Remove(item);
                    }
                }
            }
        }

        #endregion


        #region Measure and Arrange
        
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            
            return base.ArrangeOverride(arrangeBounds);
        }

        protected override Size MeasureOverride(Size constraint)
        {
            

            return base.MeasureOverride(constraint);
        }

        #endregion
    }
}
