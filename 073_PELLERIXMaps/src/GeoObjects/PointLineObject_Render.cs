/*
 * Draws the line's point markers, each with a size of 16, and records which points are in view for
 * mouse hit testing.
 */
using System.Windows;
using System.Windows.Media;
using WelnoTor;

namespace PELLERIX.Maps.GeoObjects
{
    partial class PointLineObject
    {
        #region Drawing
        /// <summary>
        /// Draws unselected in-view points first, using hover fill over FillOverride over
        /// PointFill. The selected point is remembered and drawn last with the selected brushes so
        /// it sits on top. If several in-view points are marked selected, only the last of them is
        /// drawn.
        /// </summary>
        protected void RenderPoints(DrawingContext dc)
        {
            double pointDia = 16;

            PointsInView.Clear();

            int selI = -1;

            for (int i = 0; i < _points.Count; i++)
            {
                DataPointObject p = _points[i];
                Point2D pScreen = _map.MercatorToView(p.PointMercator);
                // Points outside the view are neither drawn nor added to PointsInView, so they
                // cannot be hovered.
                bool inView = _map.PointInView(pScreen);

                if (inView)
                {
                    if (!p.Selected)
                    {
                        PointsInView.Add(p);

                        Brush fill = PointFill;
                        if (p.FillOverride != null)
                            fill = p.FillOverride;
                        Brush stroke = PointStroke;
                        double strokeThickness = PointStrokeThickness;

                        if (p.IsMouseOver)
                            fill = PointHoverFill;

                        p.Render(dc, _map.GeneralTransform.Transform(pScreen), fill, stroke, strokeThickness, pointDia);
                    }
                    else
                        selI = i;
                }
            }

            if (selI > -1)
            {
                DataPointObject p = _points[selI];
                Point2D pScreen = _map.MercatorToView(p.PointMercator);

                // Added after the others, so the mouse-move hit test, where the last match wins,
                // prefers it.
                PointsInView.Add(p);

                Brush fill = PointSelectedFill;
                Brush stroke = PointSelectedStroke;
                double strokeThickness = PointSelectedStrokeThickness;

                p.Render(dc, _map.GeneralTransform.Transform(pScreen), fill, stroke, strokeThickness, pointDia);
            }
        }
        #endregion
    }
}
