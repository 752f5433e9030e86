using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.ComponentModel;
using WelnoTor;
using PELLERIX.Common;

namespace PELLERIX.Maps.GeoObjects
{
    /// <summary>
    /// Each waypoint keeps geodetic, Mercator and UTM positions in step; a setter for one of them
    /// recomputes the others. UTM uses the parent line's zone so every point of a line shares one
    /// zone.
    /// </summary>
    public class WayPointObject : PropertyNotifyBase
    {
        /// <summary>
        /// Re-entry guard for the position setters. While it is true, any assignment to Point,
        /// PointMercator or PointUTM is silently ignored.
        /// </summary>
        private bool internPointChange = false;
        private Point3D _point;
        private Point2D _pointMercator;
        private Point3D _pointUTM;
        private LineObject _parentLine;
        private DateTime? _time = null;
        private double _distance = 0.0;
        private double? _speed = null;
        private Vector2D? _wayPointDirection = null;
        private object _dataObject;
        private string _Caption;
        private bool _selected;
        private bool _hover;
        internal bool PositionChanged = false;
        private double _distanceFromStart = 0;

        #region Properties of WayPointObject
        /// <summary>
        /// Set this before any position so that SetUTM and the PointUTM setter use the line's zone
        /// rather than one derived from this point alone.
        /// </summary>
        internal LineObject ParentLine { get { return _parentLine; } set { _parentLine = value; } }

        /// <summary>
        /// The position of the waypoint - X contains Longitude, Y-Latitude, Z-Height (if applicable or if it exists)
        /// </summary>
        [TypeConverter(typeof(Point3DConverter))]
        public Point3D Point
        {
            get { return _point; }
            set
            {
                // A nested position change during a conversion is dropped here instead of
                // recursing.
                if (!internPointChange)
                {
                    internPointChange = true;
                    // Only the first old value since the last Store is kept, so undo returns to
                    // the position before the whole batch of changes.
                    StoreValue(UndoProperties.Point, _point);
                    _point = value;
                    OnPropertyChanged("Point");
                    OnPropertyChanged("PointGeo2D");
                    // Mercator and UTM are both derived from the new geodetic value; the height Z
                    // is not used for Mercator.
                    _pointMercator = CoordConvert.geoToMercator(new Point2D(value.X, value.Y));
                    SetUTM(value);
                    internPointChange = false;
                }
            }
        }

        /// <summary>
        /// Returns the Mercator Point2D representation of the Geodetic point - X contains the "Easting" (forward along the equator) and Y the "Northing" (upwards along the 0 longitude).
        /// </summary>
        [TypeConverter(typeof(Point2DConverter))]
        public Point2D PointMercator
        {
            get { return _pointMercator; }
            set
            {
                if (!internPointChange)
                {
                    // Only X and Y come from Mercator; the height is kept from the current Point.
                    Point2D me = value;
                    _pointMercator = value;
                    OnPropertyChanged("PointMercator");
                    internPointChange = true;
                    Point2D geo = CoordConvert.mercatorToGeo(me);
                    StoreValue(UndoProperties.Point, _point);
                    // Reading Point here goes through the getter and returns the old _point, so
                    // its Z is the previous height.
                    _point = new Point3D(geo.X, geo.Y, this.Point.Z);
                    OnPropertyChanged("PointGeo2D");
                    SetUTM(Point);
                    internPointChange = false;
                }
            }
        }

        /// <summary>
        /// Point/UTM representation of the waypoint - X contains the "Easting" (forward along the equator) and Y the "Northing" (upwards along the Current UTM Zone's Meridian)
        /// </summary>
        [TypeConverter(typeof(Point3DConverter))]
        public Point3D PointUTM
        {
            get { return _pointUTM; }
            set
            {
                if (!internPointChange)
                {
                    Point3D local = value;
                    internPointChange = true;
                    // int.MinValue means "no zone". Unlike SetUTM, this setter never picks a zone
                    // itself.
                    int zone = int.MinValue;
                    if (ParentLine != null)
                    {
                        if (ParentLine.UTMZone != int.MinValue)
                        {
                            zone = ParentLine.UTMZone;
                        }
                    }
                    // A UTM position cannot be converted without a zone, so a waypoint without a
                    // parent line, or on a line without a zone, throws here.
                    if (zone == int.MinValue)
                    {
                        internPointChange = false;
                        throw new Exception("No UTM Zone is set!");
                    }
                    _pointUTM = value;
                    OnPropertyChanged("PointUTM");
                    OnPropertyChanged("PointUTM2D");
                    int myZone = zone;
                    Point2D geo = CoordConvert.UTMToGeo(new Point2D(local.X, local.Y), myZone);
                    StoreValue(UndoProperties.Point, Point);
                    // The height comes from the UTM value's Z, not from the previous Point.
                    _point = new Point3D(geo.X, geo.Y, local.Z);
                    OnPropertyChanged("PointGeo2D");
                    // _pointUTM keeps the value as given and is not recomputed from the geodetic
                    // result.
                    _pointMercator = CoordConvert.geoToMercator(new Point2D(geo.X, geo.Y));
                    internPointChange = false;
                }
            }
        }

        /// <summary>
        /// Recomputes the UTM position from a geodetic point. The first point placed on a line with
        /// no zone fixes the zone for the whole line. A point with no parent gets the zone of its
        /// own position.
        /// </summary>
        void SetUTM(Point3D geo)
        {
            int zone = int.MinValue;
            if (ParentLine != null)
            {
                if (ParentLine.UTMZone == int.MinValue)
                {
                    // After this, later points of the line are projected into this zone even when
                    // they lie in another one.
                    ParentLine.UTMZone = CoordConvert.getZoneFromGeo(geo);
                }
                zone = ParentLine.UTMZone;
            }
            else
                zone = CoordConvert.getZoneFromGeo(geo);
            _pointUTM = CoordConvert.geoToUTM(geo, zone);
        }


        /// <summary>
        /// Point in Geodetic coordinates, but as a Point2D (used for data binding to maps)
        /// </summary>
        public Point2D PointGeo2D
        {
            get { return new Point2D(this.Point.X, this.Point.Y); }
        }

        /// <summary>
        /// The UTM value, but as a Point2D (used for data binding to maps)
        /// </summary>
        public Point2D PointUTM2D
        {
            get { return new Point2D(this.PointUTM.X, this.PointUTM.Y); }
        }


        /// <summary>
        /// Allows to record a time for the waypoint.
        /// Time is optional (can be null).
        /// </summary>
        public DateTime? Time
        {
            get { return _time; }
            set
            {
                StoreValue(UndoProperties.Time, _time);
                _time = value;
                OnPropertyChanged("Time");
            }
        }

        /// <summary>
        /// Arbitrary text caption for any purpose.
        /// </summary>
        public string Caption
        {
            get { return _Caption; }
            set
            {
                StoreValue(UndoProperties.Caption, _Caption);
                _Caption = value; OnPropertyChanged("Caption");
            }
        }

        /// <summary>
        /// Arbitrary object that can be attached to the waypoint for whatever purposes
        /// </summary>
        public object DataObject
        {
            get { return _dataObject; }
            // Not recorded for undo.
            set { _dataObject = value; OnPropertyChanged("DataObject"); }
        }

        /// <summary>
        /// Distance can be used to record the distance along the geometry from the first waypoint.
        /// </summary>
        public double Distance
        {
            get { return _distance; }
            set
            {
                StoreValue(UndoProperties.Distance, _distance);
                _distance = value;
                OnPropertyChanged("Distance");
            }
        }


        /// <summary>
        /// Speed can be used to record the speed at a certain point in time.
        /// </summary>
        public double? Speed
        {
            get { return _speed; }
            set
            {
                StoreValue(UndoProperties.Speed, _speed);
                _speed = value;
                OnPropertyChanged("Speed");
            }
        }

        /// <summary>
        /// Used to indicate the direction of the waypoint (in Geographic coordinates, i.e. effected by a distortion of the Mercator projection).
        /// </summary>
        [TypeConverter(typeof(Vector2DConverter))]
        public Vector2D? WayPointDirection
        {
            get
            {
                return _wayPointDirection;
            }
            set
            {
                // Not recorded for undo.
                _wayPointDirection = value;
                OnPropertyChanged("WayPointDirection");
            }
        }

        /// <summary>
        /// The distance from the first waypoint. This property is updated when the geometry that the waypoint belongs to is modified.
        /// This requires a change event to be arriving in the object, if the data is loaded from a database the Refresh function of LineObject should be called.
        /// </summary>
        public double DistanceFromStart { get { return _distanceFromStart; } internal set { _distanceFromStart = value; } }

        /// <summary>
        /// Can be used to indicate the user that the WayPoint is selected.
        /// </summary>
        public bool Selected { get { return _selected; } set { _selected = value; OnPropertyChanged("Selected"); } }

        /// <summary>
        /// Can be used to indicate if the mouse is hovering over the waypoint, i.e. can be used to change the visuals on hover.
        /// </summary>
        public bool IsMouseOver
        {
            get { return _hover; }
            set { _hover = value; OnPropertyChanged("IsMouseOver"); }
        }

        #endregion

        /// <summary>
        /// Leaves all positions at their default values until a position property is set.
        /// </summary>
        public WayPointObject()
        {
        }

        /// <summary>
        /// Creates a copy of the provided waypoint.
        /// </summary>
        /// <param name="p"></param>
        public WayPointObject(WayPointObject p)
        {
            // Copies only position, parent, time, distance, speed and direction. Caption, data
            // object, selection, hover, distance from start and undo history start empty.
            _point = p._point;
            _pointMercator = p._pointMercator;
            _pointUTM = p._pointUTM;
            _parentLine = p._parentLine;
            _time = p._time;
            _distance = p._distance;
            _speed = p._speed;
            _wayPointDirection = p._wayPointDirection;
        }

        #region Constructors as static methods
        /// <summary>
        /// Create a waypoint from the provided point (in Geodetic coordinates)
        /// </summary>
        /// <param name="p"></param>
        /// <param name="parent">Reference to the parent line that this waypoint belongs to.</param>
        /// <returns></returns>
        public static WayPointObject CreateWaypointGeo(Point2D p, LineObject parent)
        {
            return CreateWaypointGeo(p, "", parent);
        }

        /// <summary>
        /// Constructor for creating waypoint from the provided Point2D as geodetic coordints and a caption provided.
        /// </summary>
        /// <param name="p"></param>
        /// <param name="cap"></param>
        /// <param name="parent">Reference to the parent line that this waypoint belongs to.</param>
        /// <returns></returns>
        public static WayPointObject CreateWaypointGeo(Point2D p, string cap, LineObject parent)
        {
            // In the object initializer, ParentLine is assigned before Point, so the UTM zone
            // comes from the parent line.
            return new WayPointObject
            {
                ParentLine = parent,
                Caption = cap,
                Point = new Point3D(p.X, p.Y, Double.NaN)
            };
        }

        /// <summary>
        /// Constructor for creating a waypoint from the provided Point2D as geodetic coordinates and a distance provided.
        /// </summary>
        /// <param name="p"></param>
        /// <param name="parent">Reference to the parent line that this waypoint belongs to.</param>
        /// <param name="distance"></param>
        /// <returns></returns>
        public static WayPointObject CreateWaypointGeo(Point2D p, LineObject parent, double distance)
        {
            WayPointObject wp = CreateWaypointGeo(p, parent);
            wp.Distance = distance;
            return wp;
        }

        /// <summary>
        /// Constructor for creating a waypoint from the provided Point2D as geodetic coordinates and a DateTime provided for recording a time when the waypoint was recorded or created.
        /// </summary>
        /// <param name="p"></param>
        /// <param name="parent">Reference to the parent line that this waypoint belongs to.</param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static WayPointObject CreateWaypointGeo(Point2D p, LineObject parent, DateTime dt)
        {
            WayPointObject wp = CreateWaypointGeo(p, parent);
            wp.Time = dt;
            return wp;
        }

        /// <summary>
        /// Constructor for creating waypoint from the provided point (in Geodetic coordinates)
        /// </summary>
        /// <param name="p"></param>
        /// <param name="parent">Reference to the parent line that this waypoint belongs to.</param>
        /// <returns></returns>
        public static WayPointObject CreateWaypointGeo(Point3D p, LineObject parent)
        {
            return CreateWaypointGeo(p, "", parent);
        }

        /// <summary>
        /// Constructor for creating a waypoint from the provided Point2D as geodetic coordinates and a caption provided.
        /// </summary>
        /// <param name="p"></param>
        /// <param name="cap"></param>
        /// <param name="parent">Reference to the parent line that this waypoint belongs to.</param>
        /// <returns></returns>
        public static WayPointObject CreateWaypointGeo(Point3D p, string cap, LineObject parent)
        {
            return new WayPointObject
            {
                ParentLine = parent,
                Caption = cap,
                Point = p
            };
        }

        /// <summary>
        /// Constructor for creating waypoint from the provided Point3D as geodetic coordinates and a distance provided.
        /// </summary>
        /// <param name="p"></param>
        /// <param name="parent">Reference to the parent line that this waypoint belongs to.</param>
        /// <param name="distance"></param>
        /// <returns></returns>
        public static WayPointObject CreateWaypointGeo(Point3D p, LineObject parent, double distance)
        {
            WayPointObject wp = CreateWaypointGeo(p, parent);
            wp.Distance = distance;
            return wp;
        }

        /// <summary>
        /// Constructor for creating waypoint from the provided Point3D as geodetic coordinates and a DateTime variable for recording time.
        /// </summary>
        /// <param name="p"></param>
        /// <param name="parent">Reference to the parent line that this waypoint belongs to.</param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static WayPointObject CreateWaypointGeo(Point3D p, LineObject parent, DateTime dt)
        {
            // Goes through the overload that takes a caption, with an empty caption.
            return CreateWaypointGeo(p, "", parent, dt);
        }

        /// <summary>
        /// Constructor for creating waypoint from the provided Point3D as geodetic coordinates and a DateTime variable for recording time and a caption.
        /// </summary>
        /// <param name="p"></param>
        /// <param name="cap"></param>
        /// <param name="parent">Reference to the parent line that this waypoint belongs to.</param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static WayPointObject CreateWaypointGeo(Point3D p, string cap, LineObject parent, DateTime dt)
        {
            // Time and caption are set after creation, so both old values are recorded for undo.
            WayPointObject wp = CreateWaypointGeo(p, parent);
            wp.Time = dt;
            wp.Caption = cap;
            return wp;
        }

        /// <summary>
        /// Constructor for creating waypoint from the provided Point3D as UTM coordinates (Requires that the UTMZone is provided as well)
        /// </summary>
        /// <param name="p"></param>
        /// <param name="parent">Reference to the parent line that this waypoint belongs to.</param>
        /// <returns></returns>
        public static WayPointObject CreateWaypointUTM(Point3D p, LineObject parent)
        {
            // Throws when parent is null or the parent has no UTM zone; see the PointUTM setter.
            return new WayPointObject
            {
                ParentLine = parent,
                PointUTM = p
            };
        }

        /// <summary>
        /// Constructor for creating waypoint from the provided Point2D as Mercator coordinates
        /// </summary>
        /// <param name="p"></param>
        /// <param name="parent">Reference to the parent line that this waypoint belongs to.</param>
        /// <returns></returns>
        public static WayPointObject CreateWaypointMerc(Point2D p, LineObject parent)
        {
            return new WayPointObject
            {
                ParentLine = parent,
                PointMercator = p
            };
        }
        #endregion

        /// <summary>
        /// Draws a circle of diameter size centred on the screen point lp, plus a filled arrow when
        /// a direction is set. The arrow is rotated by mapAngle around lp.
        /// </summary>
        internal void Render(DrawingContext dc, Point2D lp, Brush fill, Brush stroke, double strokeThickness, double size, Transform dirTransform, double mapAngle)
        {
            EllipseGeometry eg = new EllipseGeometry(new Rect(new System.Windows.Point(lp.X - size / 2, lp.Y - size / 2), new System.Windows.Size(size, size)));
            dc.DrawGeometry(fill, new Pen(stroke, strokeThickness), eg);
            if (this.WayPointDirection != null)
            {
                Vector2D d = (Vector2D)this.WayPointDirection;
                // n1 and n2 are the two normals of d, used to widen the arrow base. The arrow's
                // size scales with the length of d.
                Vector2D n1 = new Vector2D(-d.Y, d.X);
                Vector2D n2 = new Vector2D(d.Y, -d.X);
                // This is the top-left corner of the circle, not its centre. The size/2 added to
                // each vertex below moves the arrow back to lp.
                Point2D center = new Point2D(lp.X - size / 2, lp.Y - size / 2);

                // Worked example with lp=(100,100) and d=(0,-1): the tip is at lp+5d=(100,95), and
                // the base is centred at lp-4d=(100,104) with corners (104,104) and (96,104).
                Point2D top = center - d * 4;
                Point2D bottom = center + d * 5;
                Point2D bl = top + n1 * 4;
                Point2D br = top + n2 * 4;

                StreamGeometry sg = new StreamGeometry();
                StreamGeometryContext sgc = sg.Open();
                sgc.BeginFigure(new System.Windows.Point(bottom.X + size / 2, bottom.Y + size / 2), isFilled: true, isClosed: true);
                sgc.LineTo(new System.Windows.Point(bl.X + size / 2, bl.Y + size / 2), isStroked: true, isSmoothJoin: true);
                sgc.LineTo(new System.Windows.Point(br.X + size / 2, br.Y + size / 2), isStroked: true, isSmoothJoin: true);
                sgc.Close();
                // The rotation is about lp, so the circle's centre stays fixed while the arrow
                // turns with the map.
                sg.Transform = new RotateTransform(mapAngle, lp.X, lp.Y);
                dc.DrawGeometry(stroke, null, sg);
            }
            // This is the square of side size around lp, refreshed on every render; it keeps its
            // default value until the first render.
            VisualBoundingBox = new Box2D(new Point2D(lp.X - size / 2, lp.Y - size / 2),
                                          new Point2D(lp.X - size / 2 + size, lp.Y - size / 2 + size));
        }

        internal Box2D VisualBoundingBox { get; private set; }

        #region Undo handling
        /// <summary>
        /// Maps each property changed since the last Store to its value before that first change.
        /// </summary>
        internal Dictionary<UndoProperties, object> ChangedValues = new Dictionary<UndoProperties, object>();
        private Stack<UndoState> _undoQueue = new Stack<UndoState>();

        internal void StoreValue(UndoProperties property, object value)
        {
            // The first value wins, so later edits in the same batch do not overwrite the value to
            // return to.
            if (!ChangedValues.ContainsKey(property))
                ChangedValues[property] = value;
        }

        /// <summary>
        /// Ends a batch of changes: their old values become one undo step, and recording starts
        /// again with a new dictionary.
        /// </summary>
        internal void Store()
        {
            UndoState myState = DoStore();
            _undoQueue.Push(myState);
            ClearChangedValues();
        }

        internal virtual void ClearChangedValues()
        {
            // A new dictionary is created rather than clearing the old one, so the UndoState built
            // from the old one is not emptied by this object.
            ChangedValues = new Dictionary<UndoProperties, object>();
        }

        /// <summary>
        /// Undoes the latest stored batch; it does nothing when the stack is empty. It does not
        /// push a redo state.
        /// </summary>
        internal void Restore()
        {
            if (_undoQueue.Count > 0)
            {
                Dictionary<UndoProperties, object> propList = this._undoQueue.Pop().Properties;
                foreach (var item in propList)
                {
                    switch (item.Key)
                    {
                        case UndoProperties.Caption:
                            // Restoring goes through the public setters, so change notifications
                            // fire and Point recomputes Mercator and UTM.
                            this.Caption = (string)item.Value;
                            break;
                        case UndoProperties.Time:
                            this.Time = (DateTime?)item.Value;
                            break;
                        case UndoProperties.Distance:
                            this.Distance = (double)item.Value;
                            break;
                        case UndoProperties.Speed:
                            this.Speed = (double?)item.Value;
                            break;
                        case UndoProperties.Point:
                            // The stored value is the full geodetic Point3D, height included, even
                            // when the change came through Mercator or UTM.
                            this.Point = (Point3D)item.Value;
                            break;
                        case UndoProperties.ShapeType:
                            break;
                        default:
                            break;
                    }
                }
                // The setters above recorded the restored values as new changes; clearing them
                // keeps that undo from appearing as a pending batch.
                ClearChangedValues();
            }
        }

        // Must be overridden in derived classes if any properties are added in derived classes,
        // that have their own property keys in the UndoProperties enum.
        internal virtual UndoState DoStore()
        {
            return new UndoState(ChangedValues);
        }
        #endregion
    }
}
