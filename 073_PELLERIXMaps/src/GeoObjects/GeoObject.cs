/*
 * Defines the abstract base for map objects: a WPF Control whose styling, selection, hover,
 * zoom-range and length values are dependency properties, alongside a lazily computed bounding box
 * and a free-form property bag. Changes to the caption and stroke settings flow through
 * property-changed callbacks into ChangedValues. Store pushes those values as an UndoState onto a
 * stack, and Restore pops them, reapplies them and then hands the state to the subclass. A map
 * attaches and detaches objects through AddToMap and RemoveFromMap, and NeedToDraw hides an object
 * outside its zoom range. Static helpers build concrete subclasses from GeoJSON by reading a
 * "PELLERIXTyp" feature property, and write lists back as a FeatureCollection.
 */
#region Assemblies
using GeoJSON.Net.Feature;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using WelnoTor;
#endregion

namespace PELLERIX.Maps.GeoObjects
{
    public abstract class GeoObject : Control
    {
        /// <summary>
        /// Read-only dependency property. Only code in this assembly holds the key, so only it can
        /// set the parent through the internal setter.
        /// </summary>
        internal static readonly DependencyPropertyKey ParentGeoObjectPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(ParentGeoObject), typeof(GeoObject), typeof(GeoObject), new PropertyMetadata(null));
        internal static readonly DependencyPropertyKey ParentNetworkPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(ParentNetwork), typeof(PELLERIX.Maps.GeoObjects.RouteNetwork), typeof(GeoObject), new PropertyMetadata(null));
        public static readonly DependencyProperty IDProperty =
            DependencyProperty.Register(nameof(ID), typeof(int), typeof(GeoObject), new PropertyMetadata(0));
        /// <summary>
        /// Each change records the new caption for undo through StoreValue. AffectsParentMeasure
        /// makes the parent measure again, because a caption can change the size the object needs.
        /// </summary>
        public static readonly DependencyProperty CaptionProperty =
            DependencyProperty.Register(nameof(Caption), typeof(string), typeof(GeoObject),
                new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsParentMeasure, 
                    (o, e) => (o as GeoObject).StoreValue(UndoProperties.Caption, e.NewValue as string)));
        /// <summary>
        /// The changed callback forwards the old and new values to the bubbling
        /// DataObjectChangedEvent, so containers higher in the element tree can react to a data
        /// change on any child.
        /// </summary>
        public static readonly DependencyProperty DataObjectProperty =
            DependencyProperty.Register(nameof(DataObject), typeof(object), typeof(GeoObject), new PropertyMetadata(null,
                    (o, e) => (o as GeoObject).RaiseDataObjectChangedEvent(e.OldValue, e.NewValue)));
        public static readonly RoutedEvent DataObjectChangedEvent = EventManager.RegisterRoutedEvent(
            "OnDataObjectChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<Object>), typeof(GeoObject));

        /// <summary>
        /// The four stroke properties share one pattern: AffectsRender repaints the object, and the
        /// callback records the new value for undo. The defaults are red, thickness 1 for the
        /// normal stroke and orange, thickness 2 when selected.
        /// </summary>
        public static readonly DependencyProperty StrokeProperty = DependencyProperty.Register(nameof(Stroke), typeof(Brush), typeof(GeoObject),
            new FrameworkPropertyMetadata(Brushes.Red, 
                FrameworkPropertyMetadataOptions.AffectsRender, 
                (o, e) => (o as GeoObject).StoreValue(UndoProperties.Stroke, e.NewValue as Brush)));
        public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register(nameof(StrokeThickness), typeof(double), typeof(GeoObject),
            new FrameworkPropertyMetadata(1.0, 
                FrameworkPropertyMetadataOptions.AffectsRender,
                (o, e) => (o as GeoObject).StoreValue(UndoProperties.StrokeThickness, (double)e.NewValue)));
        public static readonly DependencyProperty SelectedStrokeProperty = DependencyProperty.Register(nameof(SelectedStroke), typeof(Brush), typeof(GeoObject),
            new FrameworkPropertyMetadata(Brushes.Orange,
                FrameworkPropertyMetadataOptions.AffectsRender,
                (o, e) => (o as GeoObject).StoreValue(UndoProperties.SelectedStroke, e.NewValue as Brush)));
        public static readonly DependencyProperty SelectedStrokeThicknessProperty = DependencyProperty.Register(nameof(SelectedStrokeThickness), typeof(double), typeof(GeoObject),
            new FrameworkPropertyMetadata(2.0, 
                FrameworkPropertyMetadataOptions.AffectsRender,
                (o, e) => (o as GeoObject).StoreValue(UndoProperties.SelectedStrokeThickness, (double)e.NewValue)));
        public static readonly DependencyProperty IsContextMenuEnabledProperty = DependencyProperty.Register(nameof(IsContextMenuEnabled), typeof(bool), typeof(GeoObject),
            new PropertyMetadata(true));
        public static readonly DependencyProperty ContextMenuDataContextProperty = DependencyProperty.Register(nameof(ContextMenuDataContext), typeof(object), typeof(GeoObject),
            new PropertyMetadata());

        /// <summary>
        /// When a RouteNetwork is deselected, its selected point and segment are cleared, so
        /// nothing stays selected inside it. Any change of Selected also asks a parent
        /// GeoObjectLayer to update its render order.
        /// </summary>
        public static readonly DependencyProperty SelectedProperty =
            DependencyProperty.Register(nameof(Selected), typeof(bool), typeof(GeoObject), 
                new FrameworkPropertyMetadata(false, 
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    (o, e) =>
                    {
                        var f = o as GeoObject;
                        if (f is RouteNetwork net && !f.Selected)
                        {
                            net.SelectedPoint = null;
                            net.SelectedSegment = null;
                        }
                        if (f.ParentGeoObject is GeoObjectLayer li)
                            li.UpdateRenderOrder();
                    }
                ));
        public static readonly DependencyProperty IsSelectableProperty =
            DependencyProperty.Register(nameof(IsSelectable), typeof(bool), typeof(GeoObject), new PropertyMetadata(true));
        /// <summary>
        /// Highlight changes only reorder rendering in a parent GeoObjectLayer. Unlike Selected,
        /// this metadata has no AffectsRender flag.
        /// </summary>
        public static readonly DependencyProperty HighlightProperty =
            DependencyProperty.Register(nameof(Highlight), typeof(bool), typeof(GeoObject), 
                new PropertyMetadata(false, (o, e) =>
                {
                    if ((o as GeoObject).ParentGeoObject is GeoObjectLayer li)
                        li.UpdateRenderOrder();
                }));
        internal static readonly DependencyPropertyKey HoverPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(Hover), typeof(bool), typeof(GeoObject), 
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// MinimumZoomLevel and MaximumZoomLevel default to 0 and uint.MaxValue.
        /// CheckVisibilityNeedRedraw treats exactly these values as "no zoom limit".
        /// </summary>
        public static readonly DependencyProperty MinimumZoomLevelProperty =
            DependencyProperty.Register(nameof(MinimumZoomLevel), typeof(uint), typeof(GeoObject), new PropertyMetadata((uint)0));
        public static readonly DependencyProperty MaximumZoomLevelProperty =
            DependencyProperty.Register(nameof(MaximumZoomLevel), typeof(uint), typeof(GeoObject), new PropertyMetadata(uint.MaxValue));
        /// <summary>
        /// Each Length change recomputes LengthKM as metres divided by 1000, rounded to four
        /// decimals. For example, 12345.678 becomes 12.3457.
        /// </summary>
        internal static readonly DependencyPropertyKey LengthPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(Length), typeof(double), typeof(GeoObject),
                new FrameworkPropertyMetadata(0.0, (o, e) =>
                {
                    (o as GeoObject).LengthKM = Math.Round((o as GeoObject).Length / 1000.0, 4);
                }));
        internal static readonly DependencyPropertyKey LengthKMPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(LengthKM), typeof(double), typeof(GeoObject), new FrameworkPropertyMetadata(0.0));
        /// <summary>
        /// String-keyed bag for arbitrary extra data, exposed as Properties and copied entry by
        /// entry by the copy constructor.
        /// </summary>
        readonly Dictionary<string, object> _properties = new Dictionary<string, object>();
        /// <summary>
        /// Holds the first value recorded for each undoable property since the last clear. DoStore
        /// snapshots it, and it is replaced by a new instance after Store and Restore.
        /// </summary>
        internal Dictionary<UndoProperties, object> ChangedValues = new Dictionary<UndoProperties, object>();
        /// <summary>
        /// A stack, so Restore always returns the most recently stored state first.
        /// </summary>
        readonly Stack<UndoState> _undoQueue = new Stack<UndoState>();

        /// <summary>
        /// Null until a bounding box has been calculated or assigned. The BoundingBox getter uses
        /// null to decide when to call CalculateBoundingBox.
        /// </summary>
        private WelnoTor.Box2D? _boundingBox;
        /// <summary>
        /// Rounded zoom level seen by the last NeedToDraw call. CheckVisibilityNeedRedraw compares
        /// against it.
        /// </summary>
        private int lastMapZoomLevel;
        internal Map _map;

        #region Constructors
        public GeoObject() 
        {
        }

        /// <summary>
        /// Copies the caption, parent, ID, bounding box, UTM zone, data object, stroke settings,
        /// context-menu data, selectability and highlight, plus every Properties entry. Property
        /// values are shared, not cloned. Selected, Hover, the zoom limits, Length and the undo
        /// stack are not copied. Setting Caption and the strokes triggers their callbacks, so any
        /// value differing from the default lands in the new object's ChangedValues.
        /// </summary>
        public GeoObject(GeoObject go) : this()
        {
            Caption = go.Caption;
            ParentGeoObject = go.ParentGeoObject;
            ID = go.ID;
            BoundingBox = go.BoundingBox;
            UTMZone = go.UTMZone;
            DataObject = go.DataObject;
            Stroke = go.Stroke;
            StrokeThickness = go.StrokeThickness;
            SelectedStroke = go.SelectedStroke;
            SelectedStrokeThickness = go.SelectedStrokeThickness;
            ContextMenuDataContext = go.ContextMenuDataContext;
            IsSelectable = go.IsSelectable;
            Highlight = go.Highlight;
            foreach (var kvp in go.Properties)
            {
                Properties[kvp.Key] = kvp.Value;
            }
        }
        #endregion

        #region Abstract Functions
        public abstract string TypeName { get; }

        public abstract void CalculateBoundingBox();

        protected abstract void CalcLength();

        protected abstract void AddedToMap();

        protected abstract void RemovedFromMap();

        internal abstract void DoRestore(UndoState state);

        public abstract string ToText();

        public abstract void FromText(string text);

        public abstract string ToJSON(bool asFeature = true, bool asLineString = true);

        public abstract void FromJSON(string json);
        #endregion

        #region Properties
        /// <summary>
        /// The Is and Has flags below are pure type tests against the concrete subclass, for use in
        /// bindings or templates.
        /// </summary>
        public bool IsLine => this is LineObject;

        public bool IsPoint => this is PointObject;
        
        public bool IsNetwork => this is RouteNetwork;

        public bool IsSign => this is SignObject;

        public bool HasFill => this is ShapeObject || this is PolygonObject || this is CircleObject;

        public bool HasLength => this is LineObject || this is RouteNetwork;

        /// <summary>
        /// True for point objects except signs, text points, UI-element points, image points and
        /// circles.
        /// </summary>
        public bool HasPOISize => this is PointObject && !(this is SignObject) && !(this is TextPointObject) &&
            !(this is UIElementPointObject) && !(this is ImagePointObject) && !(this is CircleObject);

        public bool HasShapeType => this is ShapeObject;

        public bool HasRadius => this is CircleObject;

        [Category("Maps")]
        public GeoObject ParentGeoObject
        {
            get => (GeoObject)GetValue(ParentGeoObjectPropertyKey.DependencyProperty);
            internal set => SetValue(ParentGeoObjectPropertyKey, value);
        }

        [Category("Maps")]
        public RouteNetwork ParentNetwork
        {
            get => (RouteNetwork)GetValue(ParentNetworkPropertyKey.DependencyProperty);
            internal set => SetValue(ParentNetworkPropertyKey, value);
        }

        [Category("Maps - Data")]
        public int ID
        {
            get => (int)GetValue(IDProperty);
            set => SetValue(IDProperty, value);
        }
            
        /// <summary>
        /// Lazy: the first read calls CalculateBoundingBox, which is expected to assign
        /// BoundingBox. If it is still unset afterwards, the default Box2D is returned.
        /// </summary>
        public WelnoTor.Box2D BoundingBox
        {
            get { if (!_boundingBox.HasValue) CalculateBoundingBox(); return _boundingBox ?? default(WelnoTor.Box2D); }
            internal set => _boundingBox = value;
        }

        /// <summary>
        /// Starts at int.MinValue until something assigns a zone.
        /// </summary>
        internal int UTMZone
        {
            get => _UTMZone;
            set => _UTMZone = value;
        }

        [Category("Maps - Data")]
        public string Caption
        {
            get => (string)GetValue(CaptionProperty);
            set => SetValue(CaptionProperty, value);
        }
        
        [Category("Maps - Data")]
        public object DataObject
        {
            get => GetValue(DataObjectProperty);
            set => SetValue(DataObjectProperty, value);
        }
        
        public event RoutedPropertyChangedEventHandler<Object> OnDataObjectChanged
        {
            add { AddHandler(DataObjectChangedEvent, value); }
            remove { RemoveHandler(DataObjectChangedEvent, value); }
        }

        private void RaiseDataObjectChangedEvent(object oldValue, object newValue)
        {
            var args = new RoutedPropertyChangedEventArgs<Object>(oldValue, newValue, DataObjectChangedEvent);
            RaiseEvent(args);
        }

        [Category("Maps")]
        public Brush Stroke
        {
            get => (Brush)GetValue(StrokeProperty);
            set => SetValue(StrokeProperty, value);
        }
        
        [Category("Maps")]
        public double StrokeThickness
        {
            get => (double)GetValue(StrokeThicknessProperty);
            set => SetValue(StrokeThicknessProperty, value);
        }
        
        [Category("Maps")]
        public Brush SelectedStroke
        {
            get => (Brush)GetValue(SelectedStrokeProperty);
            set => SetValue(SelectedStrokeProperty, value);
        }
        
        [Category("Maps")]
        public double SelectedStrokeThickness
        {
            get => (double)GetValue(SelectedStrokeThicknessProperty);
            set => SetValue(SelectedStrokeThicknessProperty, value);
        }

        public bool IsContextMenuEnabled
        {
            get => (bool)GetValue(IsContextMenuEnabledProperty);
            set => SetValue(IsContextMenuEnabledProperty, value);
        }

        [Category("Maps - Data")]
        public object ContextMenuDataContext
        {
            get => GetValue(ContextMenuDataContextProperty);
            set => SetValue(ContextMenuDataContextProperty, value);
        }

        public Dictionary<string, Object> Properties => _properties;

        int _UTMZone = int.MinValue;
        #endregion

        /// <summary>
        /// Box2D is a value type, so the box is read into a local, expanded and written back.
        /// Expanding a copy alone would leave the stored box unchanged. Reading through the getter
        /// may first trigger CalculateBoundingBox.
        /// </summary>
        protected void ExpandBoundingBox(Point2D p)
        {
            Box2D b;
            b = BoundingBox;
            b.expand(p);
            BoundingBox = b;
        }

        #region Selected Property
        [Category("Maps")]
        public bool Selected
        {
            get => (bool)GetValue(SelectedProperty);
            set => SetValue(SelectedProperty, value);
        }

        [Category("Maps")]
        public bool IsSelectable
        {
            get => (bool)GetValue(IsSelectableProperty);
            set => SetValue(IsSelectableProperty, value);
        }

        [Category("Maps")]
        public bool Highlight
        {
            get => (bool)GetValue(HighlightProperty);
            set => SetValue(HighlightProperty, value);
        }

        [Category("Maps")]
        public bool Hover
        {
            get => (bool)GetValue(HoverPropertyKey.DependencyProperty);
            internal set => SetValue(HoverPropertyKey, value);
        }
        #endregion

        [Category("Maps")]
        public uint MinimumZoomLevel
        {
            get => (uint)GetValue(MinimumZoomLevelProperty);
            set => SetValue(MinimumZoomLevelProperty, value);
        }
        
        [Category("Maps")]
        public uint MaximumZoomLevel
        {
            get => (uint)GetValue(MaximumZoomLevelProperty);
            set => SetValue(MaximumZoomLevelProperty, value);
        }

        [Category("Maps - Data")]
        public double Length
        {
            get => (double)GetValue(LengthPropertyKey.DependencyProperty);
            internal set => SetValue(LengthPropertyKey, value);
        }

        [Category("Maps - Data")]
        public double LengthKM
        {
            get => (double)GetValue(LengthKMPropertyKey.DependencyProperty);
            private set => SetValue(LengthKMPropertyKey, value);
        }

        /// <summary>
        /// These three methods hide the UIElement methods of the same name rather than override
        /// them. Subclass overrides run only when the call goes through a GeoObject-typed
        /// reference; calls made through a UIElement reference reach the base methods directly.
        /// </summary>
        public virtual void InvalidateVisual()
        {
            base.InvalidateVisual();
        }

        public virtual void InvalidateArrange()
        {
            base.InvalidateArrange();
        }

        public virtual void InvalidateMeasure()
        {
            base.InvalidateMeasure();
        }

        #region Visibility
        /// <summary>
        /// Redraws only when zoom limits are set and the rounded zoom has moved since the last
        /// NeedToDraw. The redraw lets NeedToDraw run again and show or hide the object. Without a
        /// map, or with default limits, nothing happens.
        /// </summary>
        protected virtual void CheckVisibilityNeedRedraw()
        {
            if (_map != null)
            {
                if (MinimumZoomLevel > 0 || MaximumZoomLevel < uint.MaxValue)
                {
                    if (lastMapZoomLevel != (int)Math.Round(_map.ZoomLevel))
                    {
                        InvalidateVisual();
                    }
                }
            }
        }
        
        /// <summary>
        /// Both limits are exclusive, compared against Math.Round, which rounds halves to even.
        /// With Min 5 and Max 10, zoom 5.4 rounds to 5 and is hidden, 7.6 rounds to 8 and is drawn,
        /// and 9.5 rounds to 10 and is hidden. With the default Min of 0, a zoom that rounds to 0
        /// also hides the object. Without a map it always returns true.
        /// </summary>
        protected virtual bool NeedToDraw()
        {
            if (_map != null)
                lastMapZoomLevel = (int)Math.Round(_map.ZoomLevel);
            if (_map != null)
            {
                if (Math.Round(_map.ZoomLevel) <= MinimumZoomLevel || Math.Round(_map.ZoomLevel) >= MaximumZoomLevel)
                    return false;
            }
            return true;
        }
        #endregion
        
        internal virtual void ArrangeObject()
        {
        }

        /// <summary>
        /// _map is set before the subclass hook runs, so AddedToMap can already use the map.
        /// </summary>
        internal void AddToMap(Map map)
        {
            _map = map;
            AddedToMap();
        }

        /// <summary>
        /// The subclass hook runs while _map is still set, so RemovedFromMap can still reach the
        /// map it is leaving.
        /// </summary>
        internal void RemoveFromMap()
        {
            RemovedFromMap();
            _map = null;
        }

        #region Undo / Redo / Revert
        /// <summary>
        /// Keeps only the first value per property until the next clear. Later changes to the same
        /// property leave the recorded entry as it is.
        /// </summary>
        internal void StoreValue(UndoProperties property, object value)
        {
            if (!ChangedValues.ContainsKey(property))
                ChangedValues[property] = value;
        }

        /// <summary>
        /// Order matters: the snapshot is taken before ClearChangedValues, or the pushed state
        /// would miss the pending changes.
        /// </summary>
        internal void Store()
        {
            var state = DoStore();
            _undoQueue.Push(state);
            ClearChangedValues();
        }

        /// <summary>
        /// Assigns a fresh dictionary instead of clearing the old one, so the instance handed to an
        /// UndoState is not emptied afterwards.
        /// </summary>
        internal virtual void ClearChangedValues()
        {
            ChangedValues = new Dictionary<UndoProperties, object>();
        }

        /// <summary>
        /// Does nothing when no state is stored. Reapplying the five base values fires their
        /// StoreValue callbacks, and so does anything DoRestore sets. Clearing ChangedValues last
        /// discards those entries, so the restore itself is not recorded as a pending change. Keys
        /// other than the five listed are left to DoRestore.
        /// </summary>
        internal void Restore()
        {
            if (_undoQueue.Count > 0)
            {
                var state = _undoQueue.Pop();
                foreach (var kvp in state.Properties)
                {
                    switch (kvp.Key)
                    {
                        case UndoProperties.Caption: Caption = (String)kvp.Value; break;
                        case UndoProperties.Stroke: Stroke = (Brush)kvp.Value; break;
                        case UndoProperties.StrokeThickness: StrokeThickness = (double)kvp.Value; break;
                        case UndoProperties.SelectedStroke: SelectedStroke = (Brush)kvp.Value; break;
                        case UndoProperties.SelectedStrokeThickness: SelectedStrokeThickness = (double)kvp.Value; break;
                        default: break;
                    }
                }
                DoRestore(state);
                ClearChangedValues();
            }
        }

        internal virtual UndoState DoStore()
        {
            return new UndoState(ChangedValues);
        }

        #endregion

        #region JSON
        /// <summary>
        /// The base returns null, and ToJSON skips null features, so subclasses that do not
        /// override this are left out of the output.
        /// </summary>
        public virtual Feature GetJSONFeature()
        {
            return null;
        }

        public virtual void FromJSONFeature(Feature f)
        {
        }

        /// <summary>
        /// Parses the text once as a Feature only to read a string "PELLERIXTyp" property. Any
        /// parse failure is swallowed and leaves the type null. "Point" and "Shape" both produce a
        /// ShapeObject. An unknown or missing type returns null; otherwise the new object parses
        /// the same full JSON text again through FromJSON.
        /// </summary>
        public static GeoObject GeoObjectFromJSON(string json)
        {
            string typ = null;
            try
            {
                var fc = JsonConvert.DeserializeObject<Feature>(json);
                if (fc != null)
                    if (fc.Properties.ContainsKey("PELLERIXTyp") && fc.Properties["PELLERIXTyp"] is string)
                        typ = (string)fc.Properties["PELLERIXTyp"];
            }
            catch (Exception)
            {
            }

            GeoObject geo = null;
            switch (typ)
            {
                case "Line":
                    geo = new LineObject();
                    break;
                case "Polygon":
                    geo = new PolygonObject();
                    break;
                case "Circle":
                    geo = new CircleObject();
                    break;
                case "Point":
                case "Shape":
                    geo = new ShapeObject();
                    break;
                case "Sign":
                    geo = new SignObject();
                    break;
                case "Pushpin":
                    geo = new PushpinObject();
                    break;
                case "TextPoint":
                    geo = new TextPointObject();
                    break;
            }
            geo?.FromJSON(json);

            return geo;
        }

        /// <summary>
        /// Features without a string "PELLERIXTyp", or with an unknown type, are skipped. The list
        /// is declared outside the try, so an exception on a later feature ends parsing but still
        /// returns the objects built so far. Invalid JSON yields an empty list.
        /// </summary>
        public static List<GeoObject> GeoObjectsFromJSON(string json)
        {
            var list = new List<GeoObject>();

            string typ = null;
            try
            {
                var fc = JsonConvert.DeserializeObject<FeatureCollection>(json);
                if (fc != null)
                    foreach (var f in fc.Features)
                    {
                        if (f.Properties.ContainsKey("PELLERIXTyp") && f.Properties["PELLERIXTyp"] is string)
                        {
                            typ = (string)f.Properties["PELLERIXTyp"];

                            GeoObject geo = null;
                            switch (typ)
                            {
                                case "Line":
                                    geo = new LineObject();
                                    break;
                                case "Polygon":
                                    geo = new PolygonObject();
                                    break;
                                case "Circle":
                                    geo = new CircleObject();
                                    break;
                                case "Point":
                                case "Shape":
                                    geo = new ShapeObject();
                                    break;
                                case "Sign":
                                    geo = new SignObject();
                                    break;
                                case "Pushpin":
                                    geo = new PushpinObject();
                                    break;
                                case "TextPoint":
                                    geo = new TextPointObject();
                                    break;
                            }

                            if (geo != null)
                            {
                                geo.FromJSONFeature(f);
                                list.Add(geo);
                            }
                        }
                    }
            }
            catch (Exception)
            {
            }

            return list;
        }

        /// <summary>
        /// objList must not be null, because foreach would throw. An empty list, or one whose
        /// objects all return null features, serialises to an empty FeatureCollection.
        /// </summary>
        public static string ToJSON(List<GeoObject> objList)
        {
            var fc = new FeatureCollection();
            foreach (var geo in objList)
            {
                var f = geo.GetJSONFeature();
                if (f != null)
                    fc.Features.Add(f);
            }

            return JsonConvert.SerializeObject(fc);
        }
        #endregion
    }
}
