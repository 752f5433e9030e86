/*
 * Provides a WPF templated timeline control that lays out data rows with timed items and ranges
 * next to a table, headers, a field chooser and a scrollbar, all found by name in the control
 * template. The constructor creates one data manager object, and OnApplyTemplate hands that same
 * object to every template part, so the parts share its state. State flows both ways between the
 * manager and the control: dependency-property change callbacks push new values into the manager,
 * and the manager's PropertyChanged notifications are copied back into dependency properties.
 * Internal Raise methods wrap routed events; several return a flag or value from the event args so
 * the caller can learn whether a handler handled, allowed or adjusted the action. Commands cover
 * clipboard copy, move and paste of selected items and moving the visible range to today.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;
using System.Windows.Controls.Primitives;
using System.ComponentModel;
using PELLERIX.Common;

namespace OBMENO.Controls.TimelineControls
{
    /// <summary>
    /// The template must supply every part listed here with the given type: OnApplyTemplate casts
    /// each lookup with "as" and uses the result straight away, so a missing or wrongly typed part
    /// ends in a NullReferenceException.
    /// </summary>
    [TemplatePart(Name = ElementAxis, Type =typeof(TimelineAxis))]
    [TemplatePart(Name = ElementGrid, Type =typeof(TimelineGrid))]
    [TemplatePart(Name = ElementScrollbar, Type = typeof(ScrollBar))]
    [TemplatePart(Name = ElementRows, Type =typeof(TimelineRows))]
    [TemplatePart(Name = ElementHeaderPanel, Type =typeof(HeaderPanel))]
    [TemplatePart(Name = ElementTable, Type =typeof(TimelineTable))]
    [TemplatePart(Name = ElementFieldChooser, Type = typeof(TimelineFieldChooser))]
    public class Timeline : TimelineBase
    {
        /// <summary>
        /// These names must match both the TemplatePart attributes above and the x:Name values in
        /// the control template; renaming one without the others breaks the lookup in
        /// OnApplyTemplate.
        /// </summary>
        private const string ElementAxis = "PART_Axis";
        private const string ElementGrid = "PART_Grid";
        private const string ElementScrollbar = "PART_Scrollbar";
        private const string ElementRows = "PART_Rows";
        private const string ElementHeaderPanel = "PART_Headers";
        private const string ElementTable = "PART_Table";
        private const string ElementFieldChooser = "PART_FieldChooser";

        /// <summary>
        /// All six part fields stay null until OnApplyTemplate runs; the internal ones can also be
        /// read by other classes in the assembly.
        /// </summary>
        private TimelineAxis axis;
        private TimelineGrid grid;
        internal ScrollBar scrollBar;
        internal TimelineRows rows;
        internal HeaderPanel headerPanel;
        internal TimelineTable table;

        /// <summary>
        /// Overriding the default style key makes WPF look up the theme style keyed by the Timeline
        /// type, which is where the template holding the named parts comes from.
        /// </summary>
        static Timeline()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Timeline), new FrameworkPropertyMetadata(typeof(Timeline)));
        }

        /// <summary>
        /// The manager must exist before any dependency property changes, because every change
        /// callback below dereferences it; subscribing here means manager notifications start
        /// flowing back into the control from the first change.
        /// </summary>
        public Timeline()
            :base()
        {
            _dataManager = new DataManager();
            _dataManager.PropertyChanged += _dataManager_PropertyChanged;

            this.Loaded += Timeline_Loaded;
        }

        /// <summary>
        /// Recomputes the visible rows once the control is in the visual tree; the null check
        /// covers the case where no template has been applied yet.
        /// </summary>
        private void Timeline_Loaded(object sender, RoutedEventArgs e)
        {
           
            if(this.rows != null)
               this.rows.UpdateVisibleItems(this.rows.ActualHeight);
        }

        /// <summary>
        /// Unlike the other callers, this passes the Timeline's new height from the size info
        /// rather than the rows part's own ActualHeight.
        /// </summary>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);

            
            
            if(this.rows != null)
                this.rows.UpdateVisibleItems(sizeInfo.NewSize.Height);
        }


        /// <summary>
        /// Gives assembly-internal code access to the same manager instance through its interface.
        /// </summary>
        internal IDataManager Manager
        {
            get { return _dataManager; }
        }

        /// <summary>
        /// Maps each known manager property name to the matching dependency property; names not
        /// listed are ignored. Several targets have change callbacks that write back to the
        /// manager, e.g. TimelineMaximum sets Maximum, whose callback calls MoveGrid(null, value);
        /// WPF skips the callback when the new value equals the current one, which ends such a
        /// round trip.
        /// </summary>
        private void _dataManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Selection values are unwrapped on the way out: a selected row contributes its Data,
            // a selected item its Item, and a null selection becomes null; SelectedItems is
            // projected into a new List of the wrapped Item objects.
            if (e.PropertyName == "TimelineMaximum")
                this.Maximum = _dataManager.TimelineMaximum;
            else if (e.PropertyName == "TimelineMinimum")
                this.Minimum = _dataManager.TimelineMinimum;
            else if (e.PropertyName == "ScrollThumbLength")
                ScrollBarExtensions.SetThumbLength(scrollBar, _dataManager.ScrollThumbLength);
            else if (e.PropertyName == "MousePosition")
                this.MousePosition = _dataManager.MousePosition;
            else if (e.PropertyName == "SelectedRow")
                this.SelectedDataRow = _dataManager.SelectedRow != null ? _dataManager.SelectedRow.Data : null;
            else if (e.PropertyName == "SelectedItem")
                this.SelectedDataItem = _dataManager.SelectedItem != null ? _dataManager.SelectedItem.Item : null;
            else if (e.PropertyName == "SelectedItems")
                this.SelectedDataItems = _dataManager.SelectedItems != null ? _dataManager.SelectedItems.Select(a => a.Item).ToList() : null;
            else if (e.PropertyName == "CanCreateItems")
                this.CanCreateItems = _dataManager.CanCreateItems;
            else if (e.PropertyName == "CanWriteItems")
                this.CanWriteItems = _dataManager.CanWriteItems;
            else if (e.PropertyName == "CanDeleteItems")
                this.CanDeleteItems = _dataManager.CanDeleteItems;
            else if (e.PropertyName == "FilteredRowCount")
                this.FilteredRowCount = _dataManager.FilteredRowCount;
            else if (e.PropertyName == "FixViewTimeSpanTo")
                this.FixViewTimeSpanToDays = _dataManager.FixViewTimeSpanTo;
            else if (e.PropertyName == "RangesInFront")
                this.RangesInFront = _dataManager.RangesInFront;

        }

        /// <summary>
        /// Returns whatever string the manager produces for the column layout; LoadColumnsState
        /// expects a string of that form.
        /// </summary>
        public string SaveColumnsState()
        {
            return _dataManager.SaveColumnsState();
        }

        /// <summary>
        /// Hands the saved column configuration string to the manager, which applies it.
        /// </summary>
        public void LoadColumnsState(string config)
        {
            _dataManager.LoadColumnsState(config);
        }

        /// <summary>
        /// Forwards both bounds to the manager; the Minimum and Maximum callbacks use the same
        /// method with one bound left null.
        /// </summary>
        public void MoveGrid(DateTime start, DateTime end)
        {
            _dataManager.MoveGrid(start, end);
        }

        /// <summary>
        /// Wires every template part to the shared manager. Base processing runs first so the
        /// template is in place before GetTemplateChild is called.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The axis gets only the manager; unlike grid and rows it is not given a reference
            // back to this control.
            axis = GetTemplateChild(ElementAxis) as TimelineAxis;
            axis.Manager = _dataManager;

            // The grid is also published through the read-only Grid property so bindings outside
            // the template can reach it, and it gets a back-reference to this control.
            grid = GetTemplateChild(ElementGrid) as TimelineGrid;
            grid.Manager = _dataManager;
            this.Grid = grid;
            grid.Timeline = this;

            scrollBar = GetTemplateChild(ElementScrollbar) as ScrollBar;
            // Both bindings are two-way with the manager as source: dragging the scrollbar writes
            // ScrollValue into the manager, and changes the manager announces move the thumb or
            // range; the thumb length is set separately in the PropertyChanged handler.
            scrollBar.SetBinding(RangeBase.ValueProperty, new Binding("ScrollValue") { Source = _dataManager, Mode = BindingMode.TwoWay });
            scrollBar.SetBinding(RangeBase.MaximumProperty, new Binding("ScrollMaximum") { Source = _dataManager, Mode = BindingMode.TwoWay });

            // Rows receive both the control and the manager before the visible-item update at the
            // end of this method, which depends on them.
            rows = GetTemplateChild(ElementRows) as TimelineRows;
            rows.Timeline = this;
            rows.Manager = _dataManager;

            headerPanel = GetTemplateChild(ElementHeaderPanel) as HeaderPanel;
            headerPanel.Manager = _dataManager;

            table = GetTemplateChild(ElementTable) as TimelineTable;
            table.Manager = _dataManager;

            (GetTemplateChild(ElementFieldChooser) as TimelineFieldChooser).DataContext = _dataManager;

            // Computes the visible rows with the rows part's current height; the same call runs
            // again on Loaded and on each size change.
            if (this.rows != null)
                this.rows.UpdateVisibleItems(this.rows.ActualHeight);
        }


        #region TimelineDependencyProperties
        /// <summary>
        /// The default is read from DateTime.Now once, when the static field is initialised, so
        /// every Timeline shares that same default rather than the time it was created. The
        /// callback moves the grid start and passes null for the end.
        /// </summary>
        public static readonly DependencyProperty MinimumProperty =
            DependencyProperty.Register("Minimum", typeof(DateTime), typeof(Timeline),
                new FrameworkPropertyMetadata(DateTime.Now, FrameworkPropertyMetadataOptions.AffectsMeasure,
                    (o, e) => (o as Timeline)._dataManager.MoveGrid((DateTime)e.NewValue, null)));

        /// <summary>
        /// AffectsMeasure in the metadata means a new value also invalidates layout measurement.
        /// </summary>
        [Category("Timeline")]
        public DateTime Minimum
        {
            get { return (DateTime)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        

        /// <summary>
        /// The default is computed once at type initialisation as that moment plus 30 days; the
        /// callback passes null for the start and the new value as the end.
        /// </summary>
        public static readonly DependencyProperty MaximumProperty =
            DependencyProperty.Register("Maximum", typeof(DateTime), typeof(Timeline),
                new FrameworkPropertyMetadata(DateTime.Now.AddDays(30), FrameworkPropertyMetadataOptions.AffectsMeasure,
                    (o, e) => (o as Timeline)._dataManager.MoveGrid(null, (DateTime)e.NewValue)));

        [Category("Timeline")]
        public DateTime Maximum
        {
            get { return (DateTime)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        /// <summary>
        /// Null by default; each change is forwarded to the manager's FixViewTimeSpanTo, and the
        /// manager's own changes come back through the PropertyChanged handler.
        /// </summary>
        public static readonly DependencyProperty FixViewTimeSpanToDaysProperty =
            DependencyProperty.Register("FixViewTimeSpanToDays", typeof(int?), typeof(Timeline),
                                        new PropertyMetadata(null,
                                            (o, e) => (o as Timeline)._dataManager.FixViewTimeSpanTo = (int?)e.NewValue));

        public int? FixViewTimeSpanToDays
        {
            get { return (int?)GetValue(FixViewTimeSpanToDaysProperty); }
            set { SetValue(FixViewTimeSpanToDaysProperty, value); }
        }

        /// <summary>
        /// Stored only; no callback forwards this menu to the manager.
        /// </summary>
        public static readonly DependencyProperty RowContextMenuProperty =
            DependencyProperty.Register("RowContextMenu", typeof(ContextMenu), typeof(Timeline), new PropertyMetadata(null));

        [Category("Timeline")]
        public ContextMenu RowContextMenu
        {
            get { return (ContextMenu)GetValue(RowContextMenuProperty); }
            set { SetValue(RowContextMenuProperty, value); }
        }

        /// <summary>
        /// No change callback; the AffectsMeasure flag only triggers a new layout pass when the
        /// template changes.
        /// </summary>
        public static readonly DependencyProperty ItemContentTemplateProperty =
            DependencyProperty.Register("ItemContentTemplate", typeof(DataTemplate), typeof(Timeline), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure));

        [Category("Timeline")]
        public DataTemplate ItemContentTemplate
        {
            get { return (DataTemplate)GetValue(ItemContentTemplateProperty); }
            set { SetValue(ItemContentTemplateProperty, value); }
        }

        /// <summary>
        /// Same storage rule as ItemContentTemplate: kept on the control, re-measured on change,
        /// not forwarded to the manager.
        /// </summary>
        public static readonly DependencyProperty ItemContentTemplateSelectorProperty =
            DependencyProperty.Register("ItemContentTemplateSelector", typeof(DataTemplateSelector), typeof(Timeline), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure));

        [Category("Timeline")]
        public DataTemplateSelector ItemContentTemplateSelector
        {
            get { return (DataTemplateSelector)GetValue(ItemContentTemplateSelectorProperty); }
            set { SetValue(ItemContentTemplateSelectorProperty, value); }
        }

        /// <summary>
        /// Stored only, like RowContextMenu.
        /// </summary>
        public static readonly DependencyProperty ItemContextMenuProperty =
            DependencyProperty.Register("ItemContextMenu", typeof(ContextMenu), typeof(Timeline), new PropertyMetadata(null));

        [Category("Timeline")]
        public ContextMenu ItemContextMenu
        {
            get { return (ContextMenu)GetValue(ItemContextMenuProperty); }
            set { SetValue(ItemContextMenuProperty, value); }
        }

        /// <summary>
        /// Range counterpart of ItemContentTemplate; changes invalidate measurement and nothing is
        /// forwarded.
        /// </summary>
        public static readonly DependencyProperty RangeContentTemplateProperty =
            DependencyProperty.Register("RangeContentTemplate", typeof(DataTemplate), typeof(Timeline), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure));

        [Category("Timeline")]
        public DataTemplate RangeContentTemplate
        {
            get { return (DataTemplate)GetValue(RangeContentTemplateProperty); }
            set { SetValue(RangeContentTemplateProperty, value); }
        }

        /// <summary>
        /// Stored only, with AffectsMeasure on change.
        /// </summary>
        public static readonly DependencyProperty RangeContentTemplateSelectorProperty =
            DependencyProperty.Register("RangeContentTemplateSelector", typeof(DataTemplateSelector), typeof(Timeline), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure));

        [Category("Timeline")]
        public DataTemplateSelector RangeContentTemplateSelector
        {
            get { return (DataTemplateSelector)GetValue(RangeContentTemplateSelectorProperty); }
            set { SetValue(RangeContentTemplateSelectorProperty, value); }
        }

        /// <summary>
        /// Stored only; no callback.
        /// </summary>
        public static readonly DependencyProperty RangeContextMenuProperty =
            DependencyProperty.Register("RangeContextMenu", typeof(ContextMenu), typeof(Timeline), new PropertyMetadata(null));

        [Category("Timeline")]
        public ContextMenu RangeContextMenu
        {
            get { return (ContextMenu)GetValue(RangeContextMenuProperty); }
            set { SetValue(RangeContextMenuProperty, value); }
        }

        /// <summary>
        /// Typed as object, so any value is accepted here and handed unchanged to the manager's
        /// ItemsSource.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(object), typeof(Timeline),
                                                                                                    new PropertyMetadata(null,
                                                                                                        (o, e) => (o as Timeline)._dataManager.ItemsSource = e.NewValue));

        [Category("Timeline")]
        public object ItemsSource
        {
            get { return GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// The string is forwarded to the manager's ItemsMember property; note the name differs
        /// from this property's name.
        /// </summary>
        public static readonly DependencyProperty ItemsDataMemberProperty =
            DependencyProperty.Register("ItemsDataMember", typeof(string), typeof(Timeline),
                                                                           new PropertyMetadata(null,
                                                                               (o, e) => (o as Timeline)._dataManager.ItemsMember = (string)e.NewValue));
        [Category("Timeline")]
        public string ItemsDataMember
        {
            get { return (string)GetValue(ItemsDataMemberProperty); }
            set { SetValue(ItemsDataMemberProperty, value); }
        }

        /// <summary>
        /// Forwarded unchanged to the manager's ItemStartMember.
        /// </summary>
        public static readonly DependencyProperty ItemStartMemberProperty =
            DependencyProperty.Register("ItemStartMember", typeof(string), typeof(Timeline),
                                                                           new PropertyMetadata(null,
                                                                               (o, e) => (o as Timeline)._dataManager.ItemStartMember = (string)e.NewValue));
        [Category("Timeline")]
        public string ItemStartMember
        {
            get { return (string)GetValue(ItemStartMemberProperty); }
            set { SetValue(ItemStartMemberProperty, value); }
        }

        /// <summary>
        /// Forwarded unchanged to the manager's ItemEndMember.
        /// </summary>
        public static readonly DependencyProperty ItemEndMemberProperty =
            DependencyProperty.Register("ItemEndMember", typeof(string), typeof(Timeline),
                                                                           new PropertyMetadata(null,
                                                                               (o, e) => (o as Timeline)._dataManager.ItemEndMember = (string)e.NewValue));
        [Category("Timeline")]
        public string ItemEndMember
        {
            get { return (string)GetValue(ItemEndMemberProperty); }
            set { SetValue(ItemEndMemberProperty, value); }
        }

        /// <summary>
        /// Forwarded to the manager's MultiLineMember, a shorter name than this property's.
        /// </summary>
        public static readonly DependencyProperty ItemsMultiLineMemberProperty =
            DependencyProperty.Register("ItemsMultiLineMember", typeof(string), typeof(Timeline),
                                                                           new PropertyMetadata(null,
                                                                               (o, e) => (o as Timeline)._dataManager.MultiLineMember = (string)e.NewValue));
        [Category("Timeline")]
        public string ItemsMultiLineMember
        {
            get { return (string)GetValue(ItemsMultiLineMemberProperty); }
            set { SetValue(ItemsMultiLineMemberProperty, value); }
        }

        /// <summary>
        /// Forwarded to the manager's MinimumDateTimeMember.
        /// </summary>
        public static readonly DependencyProperty ItemsMinimumDateTimeMemberProperty =
            DependencyProperty.Register("ItemsMinimumDateTimeMember", typeof(string), typeof(Timeline),
                                                                           new PropertyMetadata(null,
                                                                               (o, e) => (o as Timeline)._dataManager.MinimumDateTimeMember = (string)e.NewValue));
        [Category("Timeline")]
        public string ItemsMinimumDateTimeMember
        {
            get { return (string)GetValue(ItemsMinimumDateTimeMemberProperty); }
            set { SetValue(ItemsMinimumDateTimeMemberProperty, value); }
        }

        /// <summary>
        /// Forwarded to the manager's MaximumDateTimeMember.
        /// </summary>
        public static readonly DependencyProperty ItemsMaximumDateTimeMemberProperty =
            DependencyProperty.Register("ItemsMaximumDateTimeMember", typeof(string), typeof(Timeline),
                                                                           new PropertyMetadata(null,
                                                                               (o, e) => (o as Timeline)._dataManager.MaximumDateTimeMember = (string)e.NewValue));
        [Category("Timeline")]
        public string ItemsMaximumDateTimeMember
        {
            get { return (string)GetValue(ItemsMaximumDateTimeMemberProperty); }
            set { SetValue(ItemsMaximumDateTimeMemberProperty, value); }
        }

        /// <summary>
        /// As with every callback here, the manager only receives a value after it changes: the
        /// default of 15 minutes is never sent through this callback, and explicitly setting 15
        /// minutes while the default is in effect is not a change either, so the manager keeps its
        /// own initial value until a different value is set.
        /// </summary>
        public static readonly DependencyProperty MinimumItemLengthProperty =
            DependencyProperty.Register("MinimumItemLength", typeof(TimeSpan), typeof(Timeline), new PropertyMetadata(TimeSpan.FromMinutes(15),
                                                                                                                      (o, e) => (o as Timeline)._dataManager.MinimumItemLength = (TimeSpan)e.NewValue));
        [Category("Timeline")]
        public TimeSpan MinimumItemLength
        {
            get { return (TimeSpan)GetValue(MinimumItemLengthProperty); }
            set { SetValue(MinimumItemLengthProperty, value); }
        }

        /// <summary>
        /// Default 40.0 with AffectsRender, so a change triggers a redraw as well as being
        /// forwarded to the manager's ItemHeight.
        /// </summary>
        public static readonly DependencyProperty ItemHeightProperty =
            DependencyProperty.Register("ItemHeight", typeof(double), typeof(Timeline), new FrameworkPropertyMetadata(40.0, FrameworkPropertyMetadataOptions.AffectsRender,
                                                                                                         (o, e) => (o as Timeline)._dataManager.ItemHeight = (double)e.NewValue));
        [Category("Timeline")]
        public double ItemHeight
        {
            get { return (double)GetValue(ItemHeightProperty); }
            set { SetValue(ItemHeightProperty, value); }
        }

        /// <summary>
        /// Default 20.0; like ItemHeight it redraws on change and forwards the value to the
        /// manager.
        /// </summary>
        public static readonly DependencyProperty ExtraRangeHeightProperty =
            DependencyProperty.Register("ExtraRangeHeight", typeof(double), typeof(Timeline), new FrameworkPropertyMetadata(20.0, FrameworkPropertyMetadataOptions.AffectsRender,
                                                                                                         (o, e) => (o as Timeline)._dataManager.ExtraRangeHeight = (double)e.NewValue));
        [Category("Timeline")]
        public double ExtraRangeHeight
        {
            get { return (double)GetValue(ExtraRangeHeightProperty); }
            set { SetValue(ExtraRangeHeightProperty, value); }
        }


        /// <summary>
        /// Two-way with the manager: set here it goes to the manager, and the manager's
        /// RangesInFront notification copies back.
        /// </summary>
        public static readonly DependencyProperty RangesInFrontProperty =
        DependencyProperty.Register("RangesInFront", typeof(bool), typeof(Timeline),
                                                                       new PropertyMetadata(false,
                                                                           (o, e) => (o as Timeline)._dataManager.RangesInFront = (bool)e.NewValue));

        public bool RangesInFront
        {
            get { return (bool)GetValue(RangesInFrontProperty); }
            set { SetValue(RangesInFrontProperty, value); }
        }

        /// <summary>
        /// Forwarded to the manager's RangesMember, whose name differs from this property's.
        /// </summary>
        public static readonly DependencyProperty RangesDataMemberProperty =
            DependencyProperty.Register("RangesDataMember", typeof(string), typeof(Timeline),
                                                                           new PropertyMetadata(null,
                                                                               (o, e) => (o as Timeline)._dataManager.RangesMember = (string)e.NewValue));
        [Category("Timeline")]
        public string RangesDataMember
        {
            get { return (string)GetValue(RangesDataMemberProperty); }
            set { SetValue(RangesDataMemberProperty, value); }
        }

        /// <summary>
        /// Forwarded unchanged to the manager's RangeStartMember.
        /// </summary>
        public static readonly DependencyProperty RangeStartMemberProperty =
            DependencyProperty.Register("RangeStartMember", typeof(string), typeof(Timeline),
                                                                           new PropertyMetadata(null,
                                                                               (o, e) => (o as Timeline)._dataManager.RangeStartMember = (string)e.NewValue));
        [Category("Timeline")]
        public string RangeStartMember
        {
            get { return (string)GetValue(RangeStartMemberProperty); }
            set { SetValue(RangeStartMemberProperty, value); }
        }

        /// <summary>
        /// Forwarded unchanged to the manager's RangeEndMember.
        /// </summary>
        public static readonly DependencyProperty RangeEndMemberProperty =
            DependencyProperty.Register("RangeEndMember", typeof(string), typeof(Timeline),
                                                                           new PropertyMetadata(null,
                                                                               (o, e) => (o as Timeline)._dataManager.RangeEndMember = (string)e.NewValue));
        [Category("Timeline")]
        public string RangeEndMember
        {
            get { return (string)GetValue(RangeEndMemberProperty); }
            set { SetValue(RangeEndMemberProperty, value); }
        }

        /// <summary>
        /// The key stays private so only this class can set Grid; outside code sees the public
        /// read-only DependencyProperty.
        /// </summary>
        private static readonly DependencyPropertyKey GridPropertyKey =
            DependencyProperty.RegisterReadOnly("Grid", typeof(TimelineGrid), typeof(Timeline), new PropertyMetadata(null));
        /// <summary>
        /// Null until OnApplyTemplate assigns the grid template part.
        /// </summary>
        public TimelineGrid Grid
        {
            get { return (TimelineGrid)GetValue(GridPropertyKey.DependencyProperty); }
            private set { SetValue(GridPropertyKey, value); }
        }


        /// <summary>
        /// Not a dependency property; each read returns whatever the manager's Columns property
        /// holds at that moment.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<DataColumn> Columns
        {
            get { return _dataManager.Columns; }
        }

        /// <summary>
        /// Each change is forwarded to the manager's SearchText.
        /// </summary>
        public static readonly DependencyProperty SearchTextProperty =
            DependencyProperty.Register("SearchText", typeof(string), typeof(Timeline),
                                                                          new PropertyMetadata(null,
                                                                              (o, e) => (o as Timeline)._dataManager.SearchText = (string)e.NewValue));

        public string SearchText
        {
            get { return (string)GetValue(SearchTextProperty); }
            set { SetValue(SearchTextProperty, value); }
        }

        /// <summary>
        /// The default is an empty string; as with the other callbacks, the manager is only told
        /// about later changes.
        /// </summary>
        public static readonly DependencyProperty RowFilterConditionProperty =
            DependencyProperty.Register("RowFilterCondition", typeof(string), typeof(Timeline),
                                                                new PropertyMetadata("",
                                                                    (o, e) => (o as Timeline)._dataManager.RowFilterCondition = (string)e.NewValue));

        public string RowFilterCondition
        {
            get { return (string)GetValue(RowFilterConditionProperty); }
            set { SetValue(RowFilterConditionProperty, value); }
        }

        /// <summary>
        /// Holds a delegate taking an object and two DateTime values and returning bool; it is
        /// passed unchanged to the manager's RowFilterByDateRangeFunction.
        /// </summary>
        public static readonly DependencyProperty RowFilterByDateRangeProperty =
         DependencyProperty.Register("RowFilterByDateRange", typeof(Func<object, DateTime, DateTime, bool>), typeof(Timeline),
                                                             new PropertyMetadata(null,
                                                                 (o, e) => (o as Timeline)._dataManager.RowFilterByDateRangeFunction = (Func<object,DateTime,DateTime,bool>)e.NewValue));

        public Func<object,DateTime,DateTime,bool> RowFilterByDateRange
        {
            get { return (Func<object, DateTime, DateTime, bool>)GetValue(RowFilterByDateRangeProperty); }
            set { SetValue(RowFilterByDateRangeProperty, value); }
        }


        /// <summary>
        /// Default empty string; changes go to the manager's ItemFilterCondition.
        /// </summary>
        public static readonly DependencyProperty ItemFilterConditionProperty =
            DependencyProperty.Register("ItemFilterCondition", typeof(string), typeof(Timeline),
                                                                new PropertyMetadata("",
                                                                    (o, e) => (o as Timeline)._dataManager.ItemFilterCondition = (string)e.NewValue));

        public string ItemFilterCondition
        {
            get { return (string)GetValue(ItemFilterConditionProperty); }
            set { SetValue(ItemFilterConditionProperty, value); }
        }

        /// <summary>
        /// Read-only from outside; it is written only by the manager's PropertyChanged handler. Its
        /// default is DateTime.Now captured once at type initialisation.
        /// </summary>
        private static readonly DependencyPropertyKey MousePositionPropertyKey =
            DependencyProperty.RegisterReadOnly("MousePosition", typeof(DateTime), typeof(Timeline), new PropertyMetadata(DateTime.Now));
        public DateTime MousePosition
        {
            get { return (DateTime)GetValue(MousePositionPropertyKey.DependencyProperty); }
            private set { SetValue(MousePositionPropertyKey, value); }
        }

        /// <summary>
        /// Setting this asks the manager to select the matching row; when the manager's selection
        /// changes, the row's Data is copied back here, and the unchanged-value rule stops the
        /// echo.
        /// </summary>
        public static readonly DependencyProperty SelectedDataRowProperty =
            DependencyProperty.Register("SelectedDataRow", typeof(object), typeof(Timeline),
                                                                          new PropertyMetadata(null,
                                                                              (o, e) => (o as Timeline)._dataManager.SelectDataRow(e.NewValue)));

        public object SelectedDataRow
        {
            get { return GetValue(SelectedDataRowProperty); }
            set { SetValue(SelectedDataRowProperty, value); }
        }


        /// <summary>
        /// Same round trip as SelectedDataRow, but for a single item via SelectDataItem and the
        /// item's Item value.
        /// </summary>
        public static readonly DependencyProperty SelectedDataItemProperty =
            DependencyProperty.Register("SelectedDataItem", typeof(object), typeof(Timeline),
                                                                          new PropertyMetadata(null,
                                                                              (o, e) => (o as Timeline)._dataManager.SelectDataItem(e.NewValue)));

        public object SelectedDataItem
        {
            get { return GetValue(SelectedDataItemProperty); }
            set { SetValue(SelectedDataItemProperty, value); }
        }


        /// <summary>
        /// No change callback: the list only mirrors the manager's selection, so assigning it from
        /// outside does not change what the manager has selected.
        /// </summary>
        public static readonly DependencyProperty SelectedDataItemsProperty =
            DependencyProperty.Register("SelectedDataItems", typeof(List<object>), typeof(Timeline),
                                                                          new PropertyMetadata(null));

        public List<object> SelectedDataItems
        {
            get { return (List<object>)GetValue(SelectedDataItemsProperty); }
            set { SetValue(SelectedDataItemsProperty, value); }
        }

        /// <summary>
        /// No callback, so the manager never sees this flag; in this file it gates only the move
        /// and paste commands, and CanCopyClipboard does not consult it.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(Timeline), new PropertyMetadata(false));

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        /// <summary>
        /// Default true, two-way with the manager; CanCopyClipboard also requires it.
        /// </summary>
        public static readonly DependencyProperty CanCreateItemsProperty =
           DependencyProperty.Register("CanCreateItems", typeof(bool), typeof(Timeline),
                                                            new PropertyMetadata(true, (o, e) => (o as Timeline)._dataManager.CanCreateItems = (bool)e.NewValue));

        public bool CanCreateItems
        {
            get { return (bool)GetValue(CanCreateItemsProperty); }
            set { SetValue(CanCreateItemsProperty, value); }
        }

        /// <summary>
        /// Default true, two-way with the manager; CanMoveClipboard also requires it.
        /// </summary>
        public static readonly DependencyProperty CanWriteItemsProperty =
            DependencyProperty.Register("CanWriteItems", typeof(bool), typeof(Timeline),
                                                            new PropertyMetadata(true, (o, e) => (o as Timeline)._dataManager.CanWriteItems = (bool)e.NewValue));

        public bool CanWriteItems
        {
            get { return (bool)GetValue(CanWriteItemsProperty); }
            set { SetValue(CanWriteItemsProperty, value); }
        }

        /// <summary>
        /// Default true, two-way with the manager through its callback and the PropertyChanged
        /// handler.
        /// </summary>
        public static readonly DependencyProperty CanDeleteItemsProperty =
            DependencyProperty.Register("CanDeleteItems", typeof(bool), typeof(Timeline),
                                                            new PropertyMetadata(true, (o, e) => (o as Timeline)._dataManager.CanDeleteItems = (bool)e.NewValue));
        public bool CanDeleteItems
        {
            get { return (bool)GetValue(CanDeleteItemsProperty); }
            set { SetValue(CanDeleteItemsProperty, value); }
        }

        /// <summary>
        /// Read-only outside the class; updated only from the manager's FilteredRowCount
        /// notification.
        /// </summary>
        private static readonly DependencyPropertyKey FilteredRowCountPropertyKey =
            DependencyProperty.RegisterReadOnly("FilteredRowCount", typeof(int), typeof(Timeline), new PropertyMetadata(0));
        public int FilteredRowCount
        {
            get { return (int)GetValue(FilteredRowCountPropertyKey.DependencyProperty); }
            private set { SetValue(FilteredRowCountPropertyKey, value); }
        }

        /// <summary>
        /// Works as a trigger. Setting true runs UpdateVisibleItems and then sets false; that false
        /// is itself a change, so the callback runs again and updates a second time, and its own
        /// set to false is no change, which stops the chain. The null-conditional call covers use
        /// before the template is applied, and the reset lets a later true fire again.
        /// </summary>
        public static readonly DependencyProperty NeedRefreshProperty =
            DependencyProperty.Register("NeedRefresh", typeof(bool), typeof(Timeline),
                                                            new PropertyMetadata(false, (o, e) => {
                                                                (o as Timeline).rows?.UpdateVisibleItems((o as Timeline).rows.ActualHeight);
                                                                (o as Timeline).NeedRefresh = false;
                                                            }));
        public bool NeedRefresh
        {
            get { return (bool)GetValue(NeedRefreshProperty); }
            set { SetValue(NeedRefreshProperty, value); }
        }

        /// <summary>
        /// Default true; stored only, with no callback to the manager.
        /// </summary>
        public static readonly DependencyProperty ShowCursorLineProperty =
                     DependencyProperty.Register("ShowCursorLine", typeof(bool), typeof(Timeline),
                                                                     new PropertyMetadata(true));

        public bool ShowCursorLine
        {
            get { return (bool)GetValue(ShowCursorLineProperty); }
            set { SetValue(ShowCursorLineProperty, value); }
        }

        #endregion



        #region Events

        /// <summary>
        /// Direct routing: only handlers attached to this Timeline receive ItemMoved.
        /// </summary>
        public static readonly RoutedEvent ItemMovedEvent =
            EventManager.RegisterRoutedEvent("ItemMoved", RoutingStrategy.Direct, typeof(TimelineItemMovedEventHandler), typeof(Timeline));

        public event TimelineItemMovedEventHandler ItemMoved
        {
            add { AddHandler(ItemMovedEvent, value); }
            remove { RemoveHandler(ItemMovedEvent, value); }
        }

        /// <summary>
        /// Returns the event's Handled flag so the caller can tell whether some handler dealt with
        /// the move.
        /// </summary>
        internal bool RaiseItemMovedEvent(object item, DateTime start, DateTime end)
        {
            var evnt = new TimelineItemMovedEventArgs(start, end, item, ItemMovedEvent);
            RaiseEvent(evnt);

            return evnt.Handled;
        }

        /// <summary>
        /// Bubbles up from the Timeline to its ancestors.
        /// </summary>
        public static readonly RoutedEvent ItemStartMovingEvent =
            EventManager.RegisterRoutedEvent("ItemStartMoving", RoutingStrategy.Bubble, typeof(TimelineItemStartMovingEventHandler), typeof(Timeline));

        public event TimelineItemStartMovingEventHandler ItemStartMoving
        {
            add { AddHandler(ItemStartMovingEvent, value); }
            remove { RemoveHandler(ItemStartMovingEvent, value); }
        }

        /// <summary>
        /// Returns the AllowMoving value left on the args after all handlers ran, so a handler can
        /// veto the move.
        /// </summary>
        internal bool RaiseItemStartMovingEvent(object item)
        {
            var evnt = new TimelineItemStartMovingEventArgs(item, ItemStartMovingEvent);
            RaiseEvent(evnt);

            return evnt.AllowMoving;
        }

        /// <summary>
        /// Direct routing, like ItemMoved.
        /// </summary>
        public static readonly RoutedEvent ItemStartChangedEvent =
            EventManager.RegisterRoutedEvent("ItemStartChanged", RoutingStrategy.Direct, typeof(TimelineItemStartChangedEventHandler), typeof(Timeline));

        public event TimelineItemStartChangedEventHandler ItemStartChanged
        {
            add { AddHandler(ItemStartChangedEvent, value); }
            remove { RemoveHandler(ItemStartChangedEvent, value); }
        }

        /// <summary>
        /// Returns Handled, so the caller learns whether a handler processed the new start.
        /// </summary>
        internal bool RaiseItemStartChangedEvent(object item, DateTime start)
        {
            var evnt = new TimelineItemStartChangedEventArgs(start, item, ItemStartChangedEvent);
            RaiseEvent(evnt);

            return evnt.Handled;
        }

        /// <summary>
        /// Bubbling counterpart raised before a start change begins.
        /// </summary>
        public static readonly RoutedEvent ItemStartChangingEvent =
            EventManager.RegisterRoutedEvent("ItemStartChanging", RoutingStrategy.Bubble, typeof(TimelineItemStartChangingEventHandler), typeof(Timeline));

        public event TimelineItemStartChangingEventHandler ItemStartChanging
        {
            add { AddHandler(ItemStartChangingEvent, value); }
            remove { RemoveHandler(ItemStartChangingEvent, value); }
        }

        /// <summary>
        /// Returns AllowChanging from the args after the handlers ran; a handler can refuse the
        /// change.
        /// </summary>
        internal bool RaiseItemStartChangingEvent(object item)
        {
            var evnt = new TimelineItemStartChangingEventArgs(item, ItemStartChangingEvent);
            RaiseEvent(evnt);

            return evnt.AllowChanging;
        }

        /// <summary>
        /// Bubbling event raised before an item's end is changed.
        /// </summary>
        public static readonly RoutedEvent ItemEndChangingEvent =
            EventManager.RegisterRoutedEvent("ItemEndChanging", RoutingStrategy.Bubble, typeof(TimelineItemEndChangingEventHandler), typeof(Timeline));

        public event TimelineItemEndChangingEventHandler ItemEndChanging
        {
            add { AddHandler(ItemEndChangingEvent, value); }
            remove { RemoveHandler(ItemEndChangingEvent, value); }
        }

        /// <summary>
        /// Returns AllowChanging from the args, letting a handler refuse the end change.
        /// </summary>
        internal bool RaiseItemEndChangingEvent(object item)
        {
            var evnt = new TimelineItemEndChangingEventArgs(item, ItemEndChangingEvent);
            RaiseEvent(evnt);

            return evnt.AllowChanging;
        }

        /// <summary>
        /// Direct routing, like ItemStartChanged.
        /// </summary>
        public static readonly RoutedEvent ItemEndChangedEvent =
            EventManager.RegisterRoutedEvent("ItemEndChanged", RoutingStrategy.Direct, typeof(TimelineItemEndChangedEventHandler), typeof(Timeline));

        public event TimelineItemEndChangedEventHandler ItemEndChanged
        {
            add { AddHandler(ItemEndChangedEvent, value); }
            remove { RemoveHandler(ItemEndChangedEvent, value); }
        }

        /// <summary>
        /// Returns Handled so the caller knows whether a handler processed the new end.
        /// </summary>
        internal bool RaiseItemEndChangedEvent(object item, DateTime end)
        {
            var evnt = new TimelineItemEndChangedEventArgs(end, item, ItemEndChangedEvent);
            RaiseEvent(evnt);

            return evnt.Handled;
        }

        /// <summary>
        /// Bubbling request for a new item; the control itself does not add it.
        /// </summary>
        public static readonly RoutedEvent CreateItemEvent =
            EventManager.RegisterRoutedEvent("CreateItem", RoutingStrategy.Bubble, typeof(TimelineCreateItemEventHandler), typeof(Timeline));

        public event TimelineCreateItemEventHandler CreateItem
        {
            add { AddHandler(CreateItemEvent, value); }
            remove { RemoveHandler(CreateItemEvent, value); }
        }

        /// <summary>
        /// The start is required while the end may be null; nothing is read back from the args
        /// after raising.
        /// </summary>
        internal void RaiseCreateItemEvent(DateTime start, DateTime? end, object row)
        {
            var evnt = new TimelineCreateItemEventArgs(start, end, row, CreateItemEvent);
            RaiseEvent(evnt);

            
        }

        /// <summary>
        /// Bubbling request to edit an item.
        /// </summary>
        public static readonly RoutedEvent EditItemEvent =
            EventManager.RegisterRoutedEvent("EditItem", RoutingStrategy.Bubble, typeof(TimelineEditItemEventHandler), typeof(Timeline));

        public event TimelineEditItemEventHandler EditItem
        {
            add { AddHandler(EditItemEvent, value); }
            remove { RemoveHandler(EditItemEvent, value); }
        }

        /// <summary>
        /// Nothing is read back from the args after the handlers run.
        /// </summary>
        internal void RaiseEditItemEvent(object item)
        {
            var evnt = new TimelineEditItemEventArgs(item, EditItemEvent);
            RaiseEvent(evnt);


        }

        /// <summary>
        /// Bubbling notification of the time under the pointer.
        /// </summary>
        public static readonly RoutedEvent MousePositionChangedEvent =
                    EventManager.RegisterRoutedEvent("MousePositionChanged", RoutingStrategy.Bubble, typeof(TimelineMousePositionEventHandler), typeof(Timeline));

        public event TimelineMousePositionEventHandler MousePositionChanged
        {
            add { AddHandler(MousePositionChangedEvent, value); }
            remove { RemoveHandler(MousePositionChangedEvent, value); }
        }

        /// <summary>
        /// Carries the MousePosition property as it stands at the call, which is the last value
        /// copied from the manager, together with the given row.
        /// </summary>
        internal void RaiseMousePositionChangedEvent(object row)
        {
            var evnt = new TimelineMousePositionEventArgs(MousePosition, row, MousePositionChangedEvent);
            RaiseEvent(evnt);


        }



        /// <summary>
        /// Bubbling request to delete items.
        /// </summary>
        public static readonly RoutedEvent DeleteItemsEvent =
            EventManager.RegisterRoutedEvent("DeleteItems", RoutingStrategy.Bubble, typeof(TimelineDeleteItemsEventHandler), typeof(Timeline));

        public event TimelineDeleteItemsEventHandler DeleteItems
        {
            add { AddHandler(DeleteItemsEvent, value); }
            remove { RemoveHandler(DeleteItemsEvent, value); }
        }

        /// <summary>
        /// The list is handed to the args as given; no result is read back.
        /// </summary>
        internal void RaiseDeleteItemsEvent(List<object> items)
        {
            var evnt = new TimelineDeleteItemsEventArgs(items, DeleteItemsEvent);
            RaiseEvent(evnt);
        }

        /// <summary>
        /// Raised by PasteClipboard when the clipboard holds a copy.
        /// </summary>
        public static readonly RoutedEvent CopyItemsEvent =
            EventManager.RegisterRoutedEvent("CopyItems", RoutingStrategy.Bubble, typeof(TimelineCopyEventHandler), typeof(Timeline));

        public event TimelineCopyEventHandler CopyItems
        {
            add { AddHandler(CopyItemsEvent, value); }
            remove { RemoveHandler(CopyItemsEvent, value); }
        }

        /// <summary>
        /// Passes target row, source row and item list to the args in that order.
        /// </summary>
        internal void RaiseCopyItemsEvent(object targetRow, object sourceRow, List<object> items)
        {
            var evnt = new TimelineCopyEventArgs(targetRow, sourceRow, items, CopyItemsEvent);
            RaiseEvent(evnt);
        }

        /// <summary>
        /// Raised by PasteClipboard when the clipboard holds a move.
        /// </summary>
        public static readonly RoutedEvent MoveItemsEvent =
            EventManager.RegisterRoutedEvent("MoveItems", RoutingStrategy.Bubble, typeof(TimelineMoveEventHandler), typeof(Timeline));

        public event TimelineMoveEventHandler MoveItems
        {
            add { AddHandler(MoveItemsEvent, value); }
            remove { RemoveHandler(MoveItemsEvent, value); }
        }

        /// <summary>
        /// Same argument order as RaiseCopyItemsEvent.
        /// </summary>
        internal void RaiseMoveItemsEvent(object targetRow, object sourceRow, List<object> items)
        {
            var evnt = new TimelineMoveEventArgs(targetRow, sourceRow, items, MoveItemsEvent);
            RaiseEvent(evnt);
        }

        /// <summary>
        /// Bubbling event that lets handlers adjust a time to a snapping point.
        /// </summary>
        public static readonly RoutedEvent SnapEvent =
            EventManager.RegisterRoutedEvent("Snap", RoutingStrategy.Bubble, typeof(TimeLineSnapEventHandler), typeof(Timeline));

        public event TimeLineSnapEventHandler Snap
        {
            add { AddHandler(SnapEvent, value); }
            remove { RemoveHandler(SnapEvent, value); }
        }

        /// <summary>
        /// A handler's DateTime is used only when it also sets Handled. Example: for 10:07, a
        /// handler that sets DateTime to 10:00 and Handled to true yields 10:00; one that sets
        /// 10:00 but leaves Handled false yields 10:07.
        /// </summary>
        internal DateTime RaiseSnapEvent(DateTime dt)
        {
            var evnt = new TimeLineSnapEventArgs(dt, SnapEvent);
            RaiseEvent(evnt);

            if (evnt.Handled)
                return evnt.DateTime;

            return dt;
        }

        /// <summary>
        /// Stored only; no callback uses it in this class.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.Register("ViewModel", typeof(object), typeof(Timeline), new PropertyMetadata(null));

        public object ViewModel
        {
            get { return GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }
        #endregion

        #region Commands
        /// <summary>
        /// Each read builds a new RelayCommand, so every binding or caller gets its own instance;
        /// execution still re-checks the same condition.
        /// </summary>
        public ICommand CopyClipboardCommand
        {
            get
            {
                return new RelayCommand((param) => CopyClipboard(),
                                        (param) => CanCopyClipboard());
            }
        }

        /// <summary>
        /// Same pattern as the copy command, using the move checks.
        /// </summary>
        public ICommand MoveClipboardCommand
        {
            get
            {
                return new RelayCommand((param) => MoveClipboard(),
                                        (param) => CanMoveClipboard());
            }
        }

        /// <summary>
        /// Same pattern, using the paste checks.
        /// </summary>
        public ICommand PasteClipboardCommand
        {
            get
            {
                return new RelayCommand((param) => PasteClipboard(),
                                        (param) => CanPasteClipboard());
            }
        }

        /// <summary>
        /// Built with only an execute action, so no can-execute check of this class applies.
        /// </summary>
        public ICommand MoveGridTodayCommand
        {
            get
            {
                return new RelayCommand((param) => MoveGridToday());
            }
        }

       


        /// <summary>
        /// Requires a selected row that has at least one selected item and the manager's
        /// CanCreateItems; e.g. a row with two selected items and CanCreateItems true passes even
        /// when IsReadOnly is true.
        /// </summary>
        private bool CanCopyClipboard()
        {
            return _dataManager.SelectedRow != null && _dataManager.SelectedRow.SelectedItems.Count > 0
                                                                            && _dataManager.CanCreateItems;
        }

        /// <summary>
        /// Re-checks because Execute can be called without a prior CanExecute; the manager then
        /// starts the copy.
        /// </summary>
        private void CopyClipboard()
        {
            if (!CanCopyClipboard())
                return;

            _dataManager.StartClipboardCopy();
        }

        /// <summary>
        /// Like the copy check, but also needs IsReadOnly false and uses CanWriteItems instead of
        /// CanCreateItems.
        /// </summary>
        private bool CanMoveClipboard()
        {
            return !IsReadOnly && _dataManager.SelectedRow != null && _dataManager.SelectedRow.SelectedItems.Count > 0
                                                                                && _dataManager.CanWriteItems;
        }

        /// <summary>
        /// Same guard pattern as CopyClipboard before starting the move.
        /// </summary>
        private void MoveClipboard()
        {
            if (!CanMoveClipboard())
                return;

            _dataManager.StartClipboardMove();
        }

        /// <summary>
        /// Does not require a selected row; the paste target is SelectedDataRow, which is passed on
        /// even when it is null.
        /// </summary>
        private bool CanPasteClipboard()
        {
            return !IsReadOnly && _dataManager.ClipboardAction != ClipboardActions.None;
        }

        /// <summary>
        /// Paste only raises events: handlers must perform the actual copy or move. A copy leaves
        /// the clipboard as it is, so the same items can be pasted into several rows; a move clears
        /// it after raising.
        /// </summary>
        private void PasteClipboard()
        {
            if (!CanPasteClipboard())
                return;

            if (_dataManager.ClipboardAction == ClipboardActions.Copy)
            {
                // Source row and items are unwrapped to their Data and Item objects so handlers
                // receive the caller's own data rather than the manager's wrappers.
                RaiseCopyItemsEvent(this.SelectedDataRow, _dataManager.ClipboardSourceRow.Data, _dataManager.ClipboardData.Select(a => a.Item).ToList());
            }
            else if (_dataManager.ClipboardAction == ClipboardActions.Move)
            {
                // The clipboard is cleared only after handlers have received the move.
                RaiseMoveItemsEvent(this.SelectedDataRow, _dataManager.ClipboardSourceRow.Data, _dataManager.ClipboardData.Select(a => a.Item).ToList());
                _dataManager.ClearClipboard();
            }
        }

        /// <summary>
        /// Delegates to the manager, which moves the visible range; the result comes back through
        /// its Minimum and Maximum notifications.
        /// </summary>
        private void MoveGridToday()
        {
            _dataManager.MoveGridToday();
        }

        #endregion
    }
}
