/*
 * Draws a position marker as four triangles inside a POISize square, one on each edge, all
 * pointing toward the center and leaving an open gap around it. The constructor fixes the size,
 * the outline and a partly transparent fill, and makes the marker not selectable. HoverFill gets
 * the same brush, so hovering does not change the look.
 */
using GeoJSON.Net.Feature;
using Microsoft.Maps.MapControl.WPF;
using System.Windows;
using System.Windows.Media;

namespace PELLERIX.Maps.GeoObjects
{
    public class PositionMarker : ShapeObject
    {
        public PositionMarker() : base()
        {
            POISize = 32d;
            Stroke = Brushes.Black;
            StrokeThickness = 1.0;
            IsSelectable = false;
            // Alpha 155 of 255 leaves the fill partly transparent, so the map shows through the
            // marker.
            Fill = new SolidColorBrush(Color.FromArgb(155, 65, 57, 254));
            HoverFill = Fill; 
        }

        public override string TypeName => "PositionMarker";

        protected override void OnRender(DrawingContext dc)
        {
            // Every offset scales with POISize. At 32 the spread is 4.8, so each triangle's base
            // runs from 4.8 to 27.2 along its edge, and its tip stops 4.8 short of the center at
            // 16; the top tip, for example, lies at (16, 11.2).
            double outerSpread = POISize * 0.15;

            var base1 = outerSpread;
            var poistionCenterOuter = 0.0;

            // Top arrow
            StreamGeometry widePinGeomService = new StreamGeometry();
            // Each triangle is written into its own StreamGeometry, and the using block closes the
            // context before the geometry is drawn. BeginFigure marks the figure as filled and
            // closed.
            using (StreamGeometryContext pinCtx = widePinGeomService.Open())
            {
                pinCtx.BeginFigure(new Point(base1, poistionCenterOuter), true, true);
                pinCtx.LineTo(new Point(POISize - base1, poistionCenterOuter), true, true);
                pinCtx.LineTo(new Point(POISize / 2.0, POISize / 2.0-outerSpread), true, true);
                pinCtx.LineTo(new Point(base1, poistionCenterOuter), true, true);
            }
            dc.DrawGeometry(Fill, new Pen(Stroke, StrokeThickness), widePinGeomService);

            // Right arrow
            widePinGeomService = new StreamGeometry();
            using (StreamGeometryContext pinCtx = widePinGeomService.Open())
            {
                // The right triangle sits on the x = POISize edge, with its tip at (POISize/2 +
                // spread, POISize/2).
                pinCtx.BeginFigure(new Point(POISize, base1), true, true);
                pinCtx.LineTo(new Point(POISize, POISize-base1), true, true);
                pinCtx.LineTo(new Point(POISize / 2.0 + outerSpread, POISize / 2.0), true, true);
                pinCtx.LineTo(new Point(POISize, base1), true, true);
            }
            dc.DrawGeometry(Fill, new Pen(Stroke, StrokeThickness), widePinGeomService);

            // Bottom arrow
            widePinGeomService = new StreamGeometry();
            using (StreamGeometryContext pinCtx = widePinGeomService.Open())
            {
                pinCtx.BeginFigure(new Point(base1, POISize), true, true);
                pinCtx.LineTo(new Point(POISize - base1, POISize), true, true);
                pinCtx.LineTo(new Point(POISize / 2.0, POISize/2.0+outerSpread), true, true);
                pinCtx.LineTo(new Point(base1, POISize), true, true);
            }
            dc.DrawGeometry(Fill, new Pen(Stroke, StrokeThickness), widePinGeomService);

            // Left arrow
            widePinGeomService = new StreamGeometry();
            using (StreamGeometryContext pinCtx = widePinGeomService.Open())
            {
                // The left triangle sits on the x = 0 edge, mirroring the right one, with its tip
                // at (POISize/2 - spread, POISize/2).
                pinCtx.BeginFigure(new Point(0, base1), true, true);
                pinCtx.LineTo(new Point(0, POISize - base1), true, true);
                pinCtx.LineTo(new Point(POISize/2.0-outerSpread, POISize / 2.0), true, true);
                pinCtx.LineTo(new Point(0, base1), true, true);
            }
            dc.DrawGeometry(Fill, new Pen(Stroke, StrokeThickness), widePinGeomService);
        }
    }
}
