/*
 * Computes the line's length from UTM positions and supplies its undo state. It also declares
 * PointsInView, which RenderPoints fills and the mouse-move hit test reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using WelnoTor;

namespace PELLERIX.Maps.GeoObjects
{
    public partial class PointLineObject
    {
        #region internal Properties
        /// <summary>
        /// Points drawn in the most recent render, cleared and refilled on every render.
        /// </summary>
        internal List<DataPointObject> PointsInView = new List<DataPointObject>();
        #endregion

        #region Calculations
        double lastLength = double.MinValue;
        /// <summary>
        /// Sums the straight distances between consecutive UTM points and rounds the total to one
        /// decimal; none or one point gives zero. Example: UTM points (0,0), (3,4), (3,10) give 5 +
        /// 6 = 11.0. The UTM zone is taken again from the first point on each call.
        /// </summary>
        protected override void CalcLength()
        {
            if (_points.Count <= 1)
            {
                Length = 0.0;
                return;
            }

            UTMZone = CoordConvert.getZoneFromGeo(_points[0].PointGeo2D);
            double lineLength = 0;
            for (int i = 1; i < Points.Count; ++i)
            {
                Point2D p1 = Points[i].PointUTM2D;
                Point2D p0 = Points[i - 1].PointUTM2D;
                double segLength = (p1 - p0).getNorm();
                lineLength += segLength;
            }

            if (lastLength != lineLength)
                lastLength = lineLength;

            Length = Math.Round(lineLength, 1);
        }
        #endregion

        #region Undo Functionality
        internal override void ClearChangedValues()
        {
            base.ClearChangedValues();
        }

        /// <summary>
        /// The undo state captures the current changed values.
        /// </summary>
        internal override UndoState DoStore()
        {
            return new UndoState(ChangedValues);
        }

        internal override void DoRestore(UndoState state)
        {
            foreach (KeyValuePair<UndoProperties, object> prop in state.Properties)
            {
                switch (prop.Key)
                {
                }
            }
        } 
        #endregion
    }
}
