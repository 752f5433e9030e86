/*
 * Draws a route waypoint as a numbered map pin and holds its position number and its cumulative
 * distance along the route. RouteObject sets PointNumber and Distance. ArrangeObject places the
 * pin so that its anchor sits on the waypoint's map position, and OnRender draws the pin shape,
 * circle and number inside that POISize square.
 */
using System.Windows;
using System.Windows.Media;
using PELLERIX.Common;
using WelnoTor;
using System.Threading;

namespace PELLERIX.Maps.GeoObjects
{
  public class RouteWayPointObject : ShapeObject
  {
    public RouteWayPointObject()
    {
      POISize = 32;    
    }

    #region Properties
    /// <summary>
    /// Setting Distance also updates DistanceKM as Distance / 1000, so 2500 gives 2.5.
    /// </summary>
    public static readonly DependencyProperty DistanceProperty = DependencyProperty.Register("Distance",
     typeof(double),
     typeof(RouteWayPointObject),
     new PropertyMetadata(0.0, (DependencyObject o, DependencyPropertyChangedEventArgs e) =>
     {
       (o as RouteWayPointObject).DistanceKM = (double)e.NewValue / 1000;
     }));
    [System.ComponentModel.Category("Maps - Data")]
    public double Distance
    { get { return (double)GetValue(DistanceProperty); } set { SetValue(DistanceProperty, value); } }

    /// <summary>
    /// DistanceKM has a private setter, so it changes only through the Distance callback.
    /// </summary>
    internal static readonly DependencyPropertyKey DistanceKMPropertyKey =
        DependencyProperty.RegisterReadOnly("DistanceKM",
        typeof(double),
        typeof(RouteWayPointObject),
        new FrameworkPropertyMetadata((double)0));
    [System.ComponentModel.Category("Maps - Data")]
    public double DistanceKM
    { get { return (double)GetValue(DistanceKMPropertyKey.DependencyProperty); } private set { SetValue(DistanceKMPropertyKey, value); } }

    /// <summary>
    /// The anchor is given as fractions of the pin box; the default (0.5, 1) puts the bottom centre
    /// of the box on the map point.
    /// </summary>
    public static readonly DependencyProperty CenterProperty = DependencyProperty.Register("Center",
     typeof(Point2D),
     typeof(RouteWayPointObject),
     new FrameworkPropertyMetadata(new Point2D(0.5, 1), FrameworkPropertyMetadataOptions.AffectsArrange));

    [System.ComponentModel.Category("Maps")]
    public Point2D Center
    { get { return (Point2D)GetValue(CenterProperty); } set { SetValue(CenterProperty, value); } }


    public static readonly DependencyProperty PointNumberProperty = DependencyProperty.Register("PointNumber",
     typeof(int),
     typeof(RouteWayPointObject),
     new FrameworkPropertyMetadata(1, FrameworkPropertyMetadataOptions.AffectsRender));
    [System.ComponentModel.Category("Maps - Data")]
    public int PointNumber
    { get { return (int)GetValue(PointNumberProperty); } set { SetValue(PointNumberProperty, value); } }


    #endregion

    /// <summary>
    /// Arrange the object depending on center
    /// </summary>
    internal override void ArrangeObject()
    {
      // Worked example: with POISize 32, the default Center and the point at pixel (100, 200), the
      // box is arranged at (84, 168) with size 32×32.
      Point2D posPoint = _map.MercatorToView(PointMercator);
      Point pixelPosWP = _map.GeneralTransform.Transform(new Point(posPoint.X, posPoint.Y));
      Arrange(new Rect(pixelPosWP.X - POISize * Center.X,
               pixelPosWP.Y - POISize * Center.Y,
       POISize,
       POISize));
    }


    protected override void OnRender(DrawingContext dc)
    {

      Brush fill = Fill;
      Brush stroke = Stroke;
      double strokeThickness = StrokeThickness;

      // Selected takes priority over Hover, and hover only swaps the fill.
      if (Selected)
      {
        fill = SelectedFill;
        stroke = SelectedStroke;
        strokeThickness = SelectedStrokeThickness;
      }
      else if (Hover)
      {
        fill = HoverFill;
      }

      // The pin outline is a triangle ending at a tip, closed by an arc. It is laid out on a
      // 24-unit grid and scaled afterwards.
      StreamGeometry pinGeometry = new StreamGeometry();
      using (StreamGeometryContext ctx = pinGeometry.Open())
      {
        ctx.BeginFigure(new Point(6, 16), true, true);
        ctx.LineTo(new Point(12, 23), true, true);
        ctx.LineTo(new Point(18, 16), true, true);
        ctx.ArcTo(new Point(6, 16), new Size(8.5, 8.5), 0, false, SweepDirection.Clockwise, true, true);
        ctx.Close();
      }

      // Scales the 24-unit design to POISize; for example, 32 gives a factor of about 1.333.
      double factor = POISize / 24.0;
      ScaleTransform ScaleTransform = new ScaleTransform(factor, factor);
      pinGeometry.Transform = ScaleTransform;

      dc.DrawGeometry(stroke, new Pen(stroke, strokeThickness) { LineJoin = PenLineJoin.Round }, pinGeometry);

      // The circle is drawn over the pin and filled with the fill brush, so the number sits on the
      // fill colour.
      EllipseGeometry myEllipseGeometry = new EllipseGeometry(new Rect(3.5, 1.5, 17, 17));
      myEllipseGeometry.Transform = ScaleTransform;

      dc.DrawGeometry(fill, new Pen(stroke, strokeThickness), myEllipseGeometry);


      FormattedText text = new FormattedText(PointNumber.ToString(), Thread.CurrentThread.CurrentUICulture,
          FlowDirection.LeftToRight, new Typeface(FontFamily, FontStyle, FontWeight, FontStretch), FontSize, Foreground, 1.25);

      // Centres the number across the box width and, vertically, inside the scaled circle, whose
      // top is at 1.5·factor and whose height is 17·factor.
      dc.DrawText(text, new Point((POISize - text.Width) / 2, 1.5 * factor + ((17 * factor) - text.Height) / 2));

    }

  }
}
