/*
 * Draws one leg of a route and measures its length. Until it is routed, the leg is a straight line
 * from Start to End. Once routed, it follows the returned path points. Changing Start or End
 * clears IsRouted, and RouteObject uses that flag to decide which legs need a new routing request.
 */
using System.Windows;
using System.Windows.Media;
using PELLERIX.Common;
using WelnoTor;

namespace PELLERIX.Maps.GeoObjects
{
  public class RouteSegment : LineObject
  {
    public override string TypeName => "RouteSegment";

    #region Properties
    /// <summary>
    /// Any new start waypoint makes the current path obsolete, so the callback marks the segment
    /// unrouted.
    /// </summary>
    public static readonly DependencyProperty StartProperty = DependencyProperty.Register("Start",
       typeof(RouteWayPointObject),
       typeof(RouteSegment),
       new PropertyMetadata(null, (DependencyObject o, DependencyPropertyChangedEventArgs e) =>
       {
         (o as RouteSegment).IsRouted = false;
       }));

    [System.ComponentModel.Category("Maps")]
    public RouteWayPointObject Start
    { get { return (RouteWayPointObject)GetValue(StartProperty); } set { SetValue(StartProperty, value); } }

    public static readonly DependencyProperty EndProperty = DependencyProperty.Register("End",
     typeof(RouteWayPointObject),
     typeof(RouteSegment),
     new PropertyMetadata(null, (DependencyObject o, DependencyPropertyChangedEventArgs e) =>
     {
       (o as RouteSegment).IsRouted = false;
     }));

    [System.ComponentModel.Category("Maps")]
    public RouteWayPointObject End
    { get { return (RouteWayPointObject)GetValue(EndProperty); } set { SetValue(EndProperty, value); } }


    /// <summary>
    /// The property is read-only to the public, and only assembly code such as the routing callback
    /// can set it.
    /// </summary>
    internal static readonly DependencyPropertyKey IsRoutedPropertyKey =
        DependencyProperty.RegisterReadOnly("IsRouted",
        typeof(bool),
        typeof(RouteSegment),
        new PropertyMetadata(false));

    [System.ComponentModel.Category("Maps")]
    public bool IsRouted
    { get { return (bool)GetValue(IsRoutedPropertyKey.DependencyProperty); } internal set { SetValue(IsRoutedPropertyKey, value); } }

    #endregion
    /// <summary>
    /// Takes the UTM zone from Start and measures in UTM coordinates. A routed leg sums the
    /// distances between neighbouring path points, so (0,0), (300,400) and (300,1000) give 500 +
    /// 600 = 1100. An unrouted leg is the straight Start–End distance.
    /// </summary>
    protected override void CalcLength()
    {
      UTMZone = CoordConvert.getZoneFromGeo(Start.PointGeo2D);

      double l = 0;
      if (IsRouted)
      {
        for (int i = 1; i < Points.Count; i++)
        {
          Point2D p1 = Points[i].PointUTM2D;
          Point2D p2 = Points[i - 1].PointUTM2D;
          l += (p1 - p2).getNorm();
        }
      }
      else
      {
        Point2D p1 = Start.PointUTM2D;
        Point2D p2 = End.PointUTM2D;
        l = (p1 - p2).getNorm();
      }
      Length = l;

    }

    protected override void OnRender(DrawingContext dc)
    {
      if (_map != null)
      {
        // The selected stroke and thickness replace the normal ones while the segment is selected.
        Brush stroke = Stroke;
        double strokeThickness = StrokeThickness;

        if (Selected)
        {
          stroke = SelectedStroke;
          strokeThickness = SelectedStrokeThickness;
        }

        bool firstPoint = true;
        PathGeometry geometry = new PathGeometry();
        PolyLineSegment lineSegment = new PolyLineSegment();
        Point startPoint = new Point();

        if (IsRouted)
        {
          // The first path point becomes the figure's start and is also added to the polyline.
          foreach (WayPointObject p in Points)
          {
            Point2D viewPoint = _map.MercatorToView(p.PointMercator);
            if (firstPoint)
            {
              startPoint = new Point(viewPoint.X, viewPoint.Y);
              firstPoint = false;
            }

            lineSegment.Points.Add(new Point(viewPoint.X, viewPoint.Y));
          }
        }
        else
        {
          Point2D viewPointStart = _map.MercatorToView(Start.PointMercator);
          Point2D viewPointEnd = _map.MercatorToView(End.PointMercator);

          lineSegment.Points.Add(new Point(viewPointStart.X, viewPointStart.Y));
          lineSegment.Points.Add(new Point(viewPointEnd.X, viewPointEnd.Y));
          startPoint = new Point(viewPointStart.X, viewPointStart.Y);
        }

        PathFigure pathFigure = new PathFigure()
        {
          StartPoint = startPoint,
          Segments = { lineSegment }
        };
        geometry.Figures.Add(pathFigure);
        // Points are built in view coordinates and then mapped to screen pixels by the map's
        // transform.
        geometry.Transform = _map.GeneralTransform;
        dc.DrawGeometry(null, new Pen(stroke, strokeThickness) { LineJoin = StrokeLineJoin, StartLineCap = StrokeStartLineCap, EndLineCap = StrokeEndLineCap }, geometry);


      }
    }
  }
}
