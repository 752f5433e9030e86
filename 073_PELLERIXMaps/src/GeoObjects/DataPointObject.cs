/*
 * A map data point that keeps one position in three coordinate forms: geographic X/Y with a Z
 * value, Mercator 2D, and UTM. Setting any one of the Point, PointMercator or PointUTM properties
 * recomputes the others through CoordConvert. The UTM zone is shared through the parent line, and
 * the first point converted from geographic coordinates picks that zone for the line. The static
 * factories build points with notifications suppressed, and Render draws the point as a circle
 * with a cached geometry and pen. Store and Restore push and pop snapshots on an undo stack.
 */
using System;
using System.Collections.Generic;
using WelnoTor;
using PELLERIX.Common;

namespace PELLERIX.Maps.GeoObjects
{
  public class DataPointObject : PropertyNotifyBase
  {
    /// <summary>
    /// Set while one coordinate setter is updating the other forms, so a setter entered during that
    /// update returns without doing anything.
    /// </summary>
    bool internPointChange = false;

    WelnoTor.Point3D _point = new WelnoTor.Point3D();
    [System.ComponentModel.TypeConverter(typeof(Point3DConverter))]
    public WelnoTor.Point3D Point
    {
      get
      {
        return _point;
      }
      set
      {
        // Mercator comes from the new X/Y, and UTM is rebuilt by SetUTM from the full 3D value.
        if (!internPointChange)
        {
          internPointChange = true;
          StoreValue(UndoProperties.Point, _point);
          _point = value;
          OnPropertyChanged("Point");
          OnPropertyChanged("PointGeo2D");
          _pointMercator = CoordConvert.geoToMercator(new WelnoTor.Point2D(value.X, value.Y));
          SetUTM(value);
          internPointChange = false;
        }
      }
    }

    /// <summary>
    /// A single ellipse reused by every Render call and moved in place, so no new geometry is
    /// allocated per draw.
    /// </summary>
    System.Windows.Media.EllipseGeometry geometry = new System.Windows.Media.EllipseGeometry();
    WelnoTor.Point2D _pointMercator = new WelnoTor.Point2D();
    [System.ComponentModel.TypeConverter(typeof(Point2DConverter))]
    public WelnoTor.Point2D PointMercator
    {
      get
      {
        return _pointMercator;
      }
      set
      {
        if (!internPointChange)
        {
          // The new Z is taken from the previous Point, so a point with Z = 120 keeps 120 after a
          // Mercator move.
          WelnoTor.Point2D mercator = value;
          _pointMercator = value;
          OnPropertyChanged("PointMercator");

          internPointChange = true;
          WelnoTor.Point2D geo = CoordConvert.mercatorToGeo(mercator);
          StoreValue(UndoProperties.Point, _point);
          // The backing field is written directly, so Point's setter and its own conversions are
          // not run again.
          _point = new WelnoTor.Point3D(geo.X, geo.Y, Point.Z);
          OnPropertyChanged("PointGeo2D");
          SetUTM(Point);
          internPointChange = false;
        }
      }
    }

    WelnoTor.Point3D _pointUTM = new WelnoTor.Point3D();
    [System.ComponentModel.TypeConverter(typeof(Point3DConverter))]
    public WelnoTor.Point3D PointUTM
    {
      get
      {
        return _pointUTM;
      }
      set
      {
        if (!internPointChange)
        {
          WelnoTor.Point3D p = value;
          internPointChange = true;
          // int.MinValue stands for "no zone", here and on the parent line's UTMZone.
          int UTMZone = int.MinValue;
          if (ParentLine != null  && ParentLine.UTMZone != int.MinValue)
          {
            UTMZone = ParentLine.UTMZone;
          }
          if (UTMZone == int.MinValue)
          {
            // The flag is cleared before the throw, and _pointUTM keeps its old value.
            internPointChange = false;
            throw new Exception("No UTM Zone is set!");
          }
          // The given UTM value is stored as is and is not recomputed from the derived geographic
          // point, and Z comes from the UTM value.
          _pointUTM = value;
          OnPropertyChanged("PointUTM");
          OnPropertyChanged("PointUTM2D");
          int zone = UTMZone;
          WelnoTor.Point2D geo = CoordConvert.UTMToGeo(new Point2D(value.X, value.Y), zone);
          StoreValue(UndoProperties.Point, _point);
          _point = new WelnoTor.Point3D(geo.X, geo.Y, p.Z);
          OnPropertyChanged("PointGeo2D");
          _pointMercator = CoordConvert.geoToMercator(new WelnoTor.Point2D(geo.X, geo.Y));
          internPointChange = false;
        }
      }
    }

    /// <summary>
    /// Converts a geographic point to UTM in the parent line's zone. If the line has no zone yet,
    /// the zone of this point is stored on the line. All later points of that line then use this
    /// zone, even if they lie in another zone. Without a parent, the point's own zone is used.
    /// </summary>
    void SetUTM(WelnoTor.Point3D geo)
    {
      int UTMZone = int.MinValue;
      if (ParentLine != null)
      {
        if (ParentLine.UTMZone == int.MinValue)
        {
          ParentLine.UTMZone = CoordConvert.getZoneFromGeo(geo);
        }
        UTMZone = ParentLine.UTMZone;
      }
      else
      {
        UTMZone = CoordConvert.getZoneFromGeo(geo);
      }
      this._pointUTM = CoordConvert.geoToUTM(geo, UTMZone);
    }

    public WelnoTor.Point2D PointGeo2D
    {
      get
      {
        // A new 2D value is built on each read, and Z is dropped.
        return new WelnoTor.Point2D(Point.X, Point.Y);
      }
    }

    public WelnoTor.Point2D PointUTM2D
    {
      get
      {
        // Built from PointUTM on each read, and the UTM Z is dropped.
        return new WelnoTor.Point2D(PointUTM.X, PointUTM.Y);
      }
    }

    string _Caption;
    public string Caption
    {
      get
      {
        return _Caption;
      }
      set
      {
        StoreValue(UndoProperties.Caption, _Caption);
        _Caption = value;
        OnPropertyChanged("Caption");
      }
    }

    object _dataObject;
    public object DataObject
    {
      get
      {
        return _dataObject;
      }
      set
      {
        _dataObject = value;
        OnPropertyChanged("DataObject");
      }
    }

    bool _selected = false;
    public bool Selected
    {
      get
      {
        return _selected;
      }
      set
      {
        _selected = value;
        OnPropertyChanged("Selected");
      }
    }

    bool _hover = false;
    public bool IsMouseOver
    {
      get
      {
        return _hover;
      }
      set
      {
        _hover = value;
        OnPropertyChanged("IsMouseOver");
      }
    }

    System.Windows.Media.Brush _fillOverride;
    public System.Windows.Media.Brush FillOverride
    {
      get
      {
        return _fillOverride;
      }
      set
      {
        _fillOverride = value;
        OnPropertyChanged("FillOverride");
      }
    }

    /// <summary>
    /// Cached by Render and rebuilt only when the stroke or thickness changes.
    /// </summary>
    System.Windows.Media.Pen pen = null;
    internal PointLineObject ParentLine
    {
      get
      {
        return _parentLine;
      }
      set
      {
        _parentLine = value;
      }
    }

    /// <summary>
    /// A stack, so Restore always undoes the most recent Store first.
    /// </summary>
    Stack<UndoState> _undoQueue = new Stack<UndoState>();
    PointLineObject _parentLine;

    public DataPointObject()
    {
    }

    /// <summary>
    /// Copies only the three coordinate fields and the parent line. Caption, data object,
    /// selection, hover, fill and the undo stack start fresh.
    /// </summary>
    public DataPointObject(DataPointObject p)
    {
      this._point = p._point;
      this._pointMercator = p._pointMercator;
      this._pointUTM = p._pointUTM;
      this._parentLine = p._parentLine;
    }

    public static DataPointObject CreateWaypointGeo(WelnoTor.Point2D p)
    {
      return CreateWaypointGeo(p, "");
    }

    public static DataPointObject CreateWaypointGeo(WelnoTor.Point2D p, string cap)
    {
      DataPointObject point = new DataPointObject();
      point.StopNotification = true;
      point.Caption = cap;
      // Z is set to NaN because a 2D input carries no height.
      point.Point = new WelnoTor.Point3D(p.X, p.Y, Double.NaN);
      point.StopNotification = false;
      return point;
    }

    public static DataPointObject CreateWaypointGeo(WelnoTor.Point3D p)
    {
      return CreateWaypointGeo(p, "");
    }

    public static DataPointObject CreateWaypointGeo(WelnoTor.Point3D p, string cap)
    {
      DataPointObject point = new DataPointObject();
      point.StopNotification = true;
      point.Caption = cap;
      point.Point = p;
      point.StopNotification = false;
      return point;
    }

    public static DataPointObject CreateWaypointUTM(WelnoTor.Point3D p, PointLineObject parent)
    {
      DataPointObject point = new DataPointObject();
      point.StopNotification = true;
      // The UTM zone comes from the parent line; the setter throws when it has none.
      point.ParentLine = parent;
      point.PointUTM = p;
      point.StopNotification = false;
      return point;
    }

    public static DataPointObject CreateWaypointMerc(WelnoTor.Point2D p)
    {
      DataPointObject point = new DataPointObject();
      // Unlike the other factories, notifications are not suppressed here, and Z keeps the value
      // from the default-built _point.
      point.PointMercator = p;
      return point;
    }

    internal void Render(System.Windows.Media.DrawingContext dc, WelnoTor.Point2D lp, System.Windows.Media.Brush fill, System.Windows.Media.Brush stroke, double strokeThickness, double size)
    {
      // Brush is compared by reference, so an equal but different brush instance still builds a
      // new pen.
      if (this.pen == null || this.pen.Brush != stroke || this.pen.Thickness != strokeThickness)
      {
        this.pen = new System.Windows.Media.Pen(stroke, strokeThickness);
      }

      this.geometry.Center = new System.Windows.Point(lp.X, lp.Y);
      // size is the diameter: size 10 gives radii of 5.
      this.geometry.RadiusX = (size / 2);
      this.geometry.RadiusY = (size / 2);

      dc.DrawGeometry(fill, this.pen, this.geometry);
    }

    internal void StoreValue(UndoProperties property, object value)
    {
    }


    internal void Store()
    {
      // The snapshot comes from the virtual DoStore, so a derived type decides what is captured.
      // The changed-value tracking is cleared after the push.
      UndoState u = DoStore();
      _undoQueue.Push(u);
      ClearChangedValues();
    }

    internal virtual void ClearChangedValues()
    {
    }

    internal void Restore()
    {
      // With an empty stack, Restore does nothing.
      if (_undoQueue.Count > 0)
      {
        UndoState u = _undoQueue.Pop();

        foreach (KeyValuePair<UndoProperties, object> item in u.Properties)
        {
          switch (item.Key)
          {
          }
        }
        // Tracking is cleared again after a restore, as it is after Store.
        ClearChangedValues();
      }
    }

    internal virtual UndoState DoStore()
    {
      return new UndoState(null);
    }
  }
}
