/*
 * Binds a map line to any list of data items, turning each item into a waypoint whose position and
 * height are read by reflection from the properties named by CoordinateMember and HeightMember. A
 * new Data list, a changed member name, a collection event from Data or a PropertyChanged from an
 * item all end in LoadData, which matches Points to the items by index. Edits to Points made on
 * the map flow the other way: additions, removals, clearing and point moves are written back into
 * Data through reflected Insert, RemoveAt and Clear methods or the IList indexer. StopDataUpdate
 * is raised while LoadData runs so that its own changes to Points are not written back into Data.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Windows;
using WelnoTor;

namespace PELLERIX.Maps.GeoObjects
{
    public class DSLineObject : LineObject
    {
        /// <summary>
        /// Clearing the cached coordinate lookup is what makes LoadData run UpdatePropertyInfos
        /// again for the new member name.
        /// </summary>
        public static readonly DependencyProperty CoordinateMemberProperty =
            DependencyProperty.Register("CoordinateMember", typeof(string), typeof(DSLineObject),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                (o, e) =>
                {
                    (o as DSLineObject)._coordProperty = null;
                    (o as DSLineObject).LoadData();
                }));

        public string CoordinateMember
        {
            get { return (string)GetValue(CoordinateMemberProperty); }
            set { SetValue(CoordinateMemberProperty, value); }
        }

        /// <summary>
        /// Both lookups are cleared because LoadData only redoes the reflection when _coordProperty
        /// is null; clearing the height lookup alone would keep the old one.
        /// </summary>
        public static readonly DependencyProperty HeightMemberProperty =
            DependencyProperty.Register("HeightMember", typeof(string), typeof(DSLineObject),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                (o, e) =>
                {
                    (o as DSLineObject)._heightProperty = null;
                    (o as DSLineObject)._coordProperty = null;
                    (o as DSLineObject).LoadData();
                }));

        public string HeightMember
        {
            get { return (string)GetValue(HeightMemberProperty); }
            set { SetValue(HeightMemberProperty, value); }
        }

        /// <summary>
        /// All handling of a new list is done in DataChanged, which moves the collection
        /// subscription and resets the cached reflection.
        /// </summary>
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data", typeof(System.Collections.IEnumerable), typeof(DSLineObject),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                (o, e) =>
                {
                    (o as DSLineObject).DataChanged(e.OldValue as System.Collections.IEnumerable, e.NewValue as System.Collections.IEnumerable);
                }));

        public System.Collections.IEnumerable Data
        {
            get { return (System.Collections.IEnumerable)GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        /// <summary>
        /// Unsubscribing from the old list stops its later collection events from reloading this
        /// line; resetting ItemType too makes CreateNewItem and LoadData rely only on the new
        /// list's first item.
        /// </summary>
        private void DataChanged(System.Collections.IEnumerable oldValue, System.Collections.IEnumerable newValue)
        {
            if (oldValue is System.Collections.Specialized.INotifyCollectionChanged notifyOld)
            {
                notifyOld.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(Series_CollectionChanged);
            }
            if (newValue is System.Collections.Specialized.INotifyCollectionChanged notify)
            {
                notify.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(Series_CollectionChanged);
            }
            _coordProperty = null;
            _heightProperty = null;
            ItemType = null;
            LoadData();
        }

        private PropertyInfo _coordProperty = null;
        private PropertyInfo _heightProperty = null;
        private Type ItemType = null;

        /// <summary>
        /// Fills the cached lookups from the first item's public instance properties.
        /// _heightProperty is not cleared here, so callers clear it before a new lookup. If one
        /// property name equals both member names, it becomes the coordinate property only, because
        /// of the else branch.
        /// </summary>
        private void UpdatePropertyInfos()
        {
            if (Data != null)
            {
                System.Collections.IEnumerator enumerator = Data.GetEnumerator();
                {
                    _coordProperty = null;
                    if (enumerator.MoveNext())
                    {
                        object o = enumerator.Current;
                        // The item type and property lookups come from the first item only. Later
                        // items are assumed to be of the same type. An empty Data leaves every
                        // lookup null, and LoadData then only removes waypoints of old items.
                        ItemType = o.GetType();
                        PropertyInfo[] props = ItemType.GetProperties(BindingFlags.Public | BindingFlags.Instance);
                        foreach (PropertyInfo p in props)
                        {
                            if (p.Name == CoordinateMember)
                            {
                                _coordProperty = p;
                            }
                            else if (p.Name == HeightMember)
                            {
                                _heightProperty = p;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns the coordinate property's value into a 2D point and returns the default point when
        /// the lookup or item is null, the value has an unhandled type, or parsing fails. A Point3D
        /// loses its Z here; the height comes only from the height member.
        /// </summary>
        private WelnoTor.Point2D GetValue(object o, PropertyInfo prop)
        {
            if (prop == null || o == null)
            {
                return new WelnoTor.Point2D();
            }
            try
            {
                object oco = prop.GetValue(o, null);
                switch (oco)
                {
                    case WelnoTor.Point2D p2d:
                        {
                            return p2d;
                        }
                    case Point pw:
                        {
                            return new WelnoTor.Point2D(pw.X, pw.Y);
                        }
                    case WelnoTor.Point3D p3d:
                        {
                            return new WelnoTor.Point2D(p3d.X, p3d.Y);
                        }
                    case string s:
                        {
                            // A string such as "12.5,47.25" gives X 12.5 and Y 47.25 under the
                            // invariant culture. A string with no comma throws on vals[1], and the
                            // catch below turns that into the default point.
                            string[] vals = s.Split(new char[] { ',' });
                            if (double.TryParse(vals[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double x))
                            {
                                if (double.TryParse(vals[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double y))
                                {
                                    return new WelnoTor.Point2D(x, y);
                                }
                            }
                            break;
                        }
                }
            }
            catch (System.Exception)
            {

            }
            return new WelnoTor.Point2D();
        }

        /// <summary>
        /// Reads the height as double from double, int, long, float or an invariant-culture string;
        /// any other type, a failed parse or a throwing getter gives 0.0.
        /// </summary>
        private double GetDoubleValue(object o, PropertyInfo prop)
        {
            if (prop == null || o == null)
            {
                return 0.0;
            }
            try
            {
                object oco = prop.GetValue(o, null);
                switch (oco)
                {
                    case double d:
                        {
                            return d;
                        }
                    case int i:
                        {
                            return (double)i;
                        }
                    case long l:
                        {
                            return (double)l;
                        }
                    case float f:
                        {
                            return f;
                        }
                    case string s:
                        {
                            if (double.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double x))
                            {
                                return x;
                            }
                            break;
                        }
                }
            }
            catch (System.Exception)
            {

            }
            return 0.0;
        }

        /// <summary>
        /// While true, collection events from Data no longer reload the line; changed member names,
        /// a new Data list and item PropertyChanged events still do.
        /// </summary>
        public bool StopCollectionChanged { get; set; }

        private void Series_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (!StopCollectionChanged)
            {
                LoadData();
            }
        }

        /// <summary>
        /// Rewrites waypoints in place by index rather than rebuilding the line, so existing
        /// WayPointObjects keep their identity and only surplus ones are added or removed.
        /// </summary>
        private void LoadData()
        {
            // Property lookups are cached and only redone after a member name or Data changes,
            // which clears _coordProperty and reloads.
            if (_coordProperty == null)
            {
                UpdatePropertyInfos();
            }
            // A null or empty Data leaves ItemType null; then the loop below finds no item and
            // the waypoints of the old items are removed. Waypoints drawn without Data stay.
            if (_coordProperty != null || ItemType == null && Points.Any(p => p.DataObject != null))
            {
                // Raised so that Points_CollectionChanged ignores the Add and Remove events raised
                // below and does not insert or remove items in Data in turn.
                StopDataUpdate = true;
                System.Collections.IEnumerator enumerator = (Data ?? Enumerable.Empty<object>()).GetEnumerator();
                int i = 0;
                while (enumerator.MoveNext())
                {
                    // Both values are read through the cached lookups, so an item whose type lacks
                    // them yields the default point and height 0.0.
                    WelnoTor.Point2D p1 = GetValue(enumerator.Current, _coordProperty);
                    double h = GetDoubleValue(enumerator.Current, _heightProperty);

                    WayPointObject wpo = null;

                    if (i < Points.Count)
                    {
                        wpo = Points[i];
                        wpo.Point = new WelnoTor.Point3D(p1.X, p1.Y, h);
                        // The reused waypoint may still be subscribed to the item it showed
                        // before, so that handler is removed before the waypoint takes the current
                        // item.
                        if (wpo.DataObject != null)
                        {
                            if (wpo.DataObject is System.ComponentModel.INotifyPropertyChanged npc)
                            {
                                npc.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(Npc_PropertyChanged);
                            }
                        }
                    }
                    else
                    {
                        wpo = WayPointObject.CreateWaypointGeo(new WelnoTor.Point3D(p1.X, p1.Y, h), this);
                        Points.Add(wpo);
                    }
                    wpo.DataObject = enumerator.Current;
                    if (wpo.DataObject is System.ComponentModel.INotifyPropertyChanged npc1)
                    {
                        npc1.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Npc_PropertyChanged);
                    }
                    i++;
                }
                // Removes the surplus waypoints, always at index i, since each removal shifts the
                // rest down. With 3 items and 5 points, i is 3 and the loop runs for j of 5 and 4,
                // removing the points at index 3 twice, which leaves 3.
                for (int j = this.Points.Count; j > i; j--)
                {
                    WayPointObject wpo = Points[i];
                    if (wpo.DataObject != null)
                    {
                        if (wpo.DataObject is System.ComponentModel.INotifyPropertyChanged npc)
                        {
                            npc.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(Npc_PropertyChanged);
                        }
                    }
                    Points.RemoveAt(i);
                }
                // Lowered before InvalidateVisual so that later edits to Points on the map are
                // written back into Data again.
                StopDataUpdate = false;
                InvalidateVisual();
            }
        }

        /// <summary>
        /// Any change to an item's coordinate or height property reloads the whole line, not only
        /// that item's waypoint.
        /// </summary>
        private void Npc_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == CoordinateMember || e.PropertyName == HeightMember)
            {
                LoadData();
            }
        }

        public override void AddLineAtStart(LineObject line)
        {
            base.AddLineAtStart(line);
        }

        public override void AddLineAtEnd(LineObject line)
        {
            base.AddLineAtEnd(line);
        }

        protected override void Points_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The base handler always runs first, even for edits raised by LoadData.
            base.Points_CollectionChanged(sender, e);
            // Edits made while LoadData syncs from Data end here, after the base handler has run.
            // Only user edits on the map are pushed back into the bound list, if one is bound.
            if (StopDataUpdate || Data == null)
            {
                return;
            }
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    if (e.NewItems != null)
                    {
                        // Each new waypoint becomes a new item inserted at the same index in Data.
                        // With NewStartingIndex 4 and two points, the items go to indexes 4 and 5.
                        // A list without an Insert method is left as it is. If Data raises its own
                        // collection event for the insert, Series_CollectionChanged reloads the
                        // line unless StopCollectionChanged is set.
                        MethodInfo insertMethod = Data.GetType().GetMethod("Insert");
                        int index = 0;
                        foreach (WayPointObject wp in e.NewItems)
                        {
                            // The created item is null when no item type is known or it has no
                            // public parameterless constructor, and that null is what gets
                            // inserted.
                            object newItem = CreateNewItem(wp.PointGeo2D, wp.Point.Z);
                            if (insertMethod != null)
                            {
                                insertMethod.Invoke(Data, new object[] { e.NewStartingIndex + index, newItem });
                            }
                            index++;
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    if (e.OldItems != null)
                    {
                        MethodInfo removeAtMethod = Data.GetType().GetMethod("RemoveAt");
                        if (removeAtMethod != null)
                        {
                            // Removes from the highest index down so each removal leaves the lower
                            // indexes in place. With OldStartingIndex 2 and three removed points,
                            // indexes 4, 3 and 2 are removed in that order.
                            for(int i = e.OldStartingIndex + e.OldItems.Count - 1; i >= e.OldStartingIndex; i--)
                            {
                                removeAtMethod.Invoke(Data, new object[] { i });
                            }
                        }
                    }
                    break;
            }
        }


        protected override void Points_ListClearing(ObservableCollectionEx<WayPointObject> collection)
        {
            base.Points_ListClearing(collection);
            // Clearing the map line also clears the bound list, if one is bound and has a Clear method.
            MethodInfo clearMethod = Data?.GetType().GetMethod("Clear");
            if (clearMethod != null)
            {
                clearMethod.Invoke(Data, new object[] { });
            }
        }

        /// <summary>
        /// Builds a new item of the type found on the first Data item through its public
        /// parameterless constructor and sets the coordinate as a Point2D and the height as a
        /// double, only for the lookups that exist.
        /// </summary>
        private object CreateNewItem(WelnoTor.Point2D Coord, double height)
        {
            if (ItemType != null)
            {
                System.Reflection.ConstructorInfo constructorInfo = ItemType.GetConstructor(new Type[] { });
                if (constructorInfo != null)
                {
                    object o = constructorInfo.Invoke(null);
                    if (o != null)
                    {
                        if (_coordProperty != null)
                        {
                            _coordProperty.SetValue(o, Coord, null);
                        }
                        if (_heightProperty != null)
                        {
                            _heightProperty.SetValue(o, height, null);
                        }
                        return o;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Writes a moved waypoint back into the Data item at the waypoint's own index. This
        /// requires Data to implement IList with items in the same order as Points, which LoadData
        /// keeps.
        /// </summary>
        internal override void PointCoordChanged(WayPointObject wp, bool finish)
        {
            base.PointCoordChanged(wp, finish);
            if (_coordProperty != null)
            {
                System.Collections.IList list = Data as System.Collections.IList;
                if (list != null)
                {
                    int i = Points.IndexOf(wp);
                    WelnoTor.Point3D p = wp.Point;
                    object o = list[i];
                    // The coordinate is converted to the property's own type. A string property
                    // gets "X,Y" in the invariant culture, the same form GetValue parses; any
                    // other type leaves the coordinate unchanged.
                    if (_coordProperty.PropertyType == typeof(WelnoTor.Point2D))
                    {
                        _coordProperty.SetValue(o, new WelnoTor.Point2D(p.X, p.Y));
                    }
                    else if (_coordProperty.PropertyType == typeof(System.Windows.Point))
                    {
                        _coordProperty.SetValue(o, new Point(p.X, p.Y));
                    }
                    else if (_coordProperty.PropertyType == typeof(WelnoTor.Point3D))
                    {
                        _coordProperty.SetValue(o, p);
                    }
                    else if (_coordProperty.PropertyType == typeof(string))
                    {
                        _coordProperty.SetValue(o, p.X.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + p.Y.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    }
                    if (_heightProperty != null)
                    {
                        if (_heightProperty.PropertyType == typeof(double))
                        {
                            _heightProperty.SetValue(o, p.Z);
                        }
                        else if (_heightProperty.PropertyType == typeof(float))
                        {
                            _heightProperty.SetValue(o, (float)p.Z);
                        }
                        else if (_heightProperty.PropertyType == typeof(int))
                        {
                            _heightProperty.SetValue(o, (int)p.Z);
                        }
                        else if (_heightProperty.PropertyType == typeof(long))
                        {
                            _heightProperty.SetValue(o, (long)p.Z);
                        }
                        else if (_heightProperty.PropertyType == typeof(string))
                        {
                            _heightProperty.SetValue(o, p.Z.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        }
                    }
                    // Assigning the item back to its own index lets a list that reports
                    // replacements raise a change, even though the same object was edited in
                    // place.
                    list[i] = o;
                }
            }
        }

        public DSLineObject()
        {
            StopCollectionChanged = false;
        }

        public override string TypeName => "DSLine";

        /// <summary>
        /// Raised only during LoadData; while it is set, Points_CollectionChanged returns right
        /// after the base handler.
        /// </summary>
        private bool StopDataUpdate = false;
    }
}
