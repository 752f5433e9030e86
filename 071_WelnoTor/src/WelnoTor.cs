/*
 * Geometry helpers for polylines of Point3D: simplification by a Douglas–Peucker-style split of
 * segments at their farthest point, densification to a fixed step, Gaussian-weighted smoothing of
 * heights along the path, point-in-polygon tests, bounding boxes and cubic/bicubic interpolation.
 * Several public methods come in two forms, one on List<Point3D> and one on List<object> that
 * reaches a named property or field by reflection, and both forms share the private DP_run,
 * DP_getDistance and filter table helpers. The static filtervalue table is rebuilt by
 * initFilterValues at the start of each heightSmoothing overload, before getFilterValue reads it.
 * Most methods take the zone of the first point from CoordConvert.getZoneFromGeo and project every
 * point with it. heightSmoothing also sets CoordConvert.CurrentUTMZone for the call and restores
 * it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace WelnoTor
{
    /// <summary>
    /// All members are static, and the only state kept between calls is the filtervalue table.
    /// </summary>
    public class WelnoTor
    {        
        /// <summary>
        /// Marker height meaning no elevation. rasterize blends heights only when neither end
        /// carries it, and the point3DMember heightSmoothing overload replaces it, and NaN, with
        /// the previous height. It is compared with == and !=, so only this exact value counts.
        /// </summary>
        public static double NO_ELEVATION_VALUE = -100000;
        /// <summary>
        /// Simplifies points in place. The order of checks matters: a path shorter than error
        /// collapses to its two endpoints even when error is below 0.01, while a longer path with
        /// error under 0.01 is left unchanged. Example: 5 points with total length 0.5 and error 1
        /// become [first, last]. importantIndex holds positions in points and is renumbered by
        /// DP_run to match the shortened list.
        /// </summary>
        public static void simplifyShape(List<Point3D> points, double error, List<int> importantIndex, double minSegmentLength)
        {
            if (points.Count < 3)
                return;
            if (getLength(points) < error)
            {
                Point3D point0 = points[0];
                Point3D pointN = points[points.Count - 1];

                // Both endpoints are read before Clear, so they survive the reset.
                points.Clear();
                points.Add(point0);
                points.Add(pointN);

                return;
            }
            if (error < 0.01)
                return;
			
            List<Point3D> outPoints = new List<Point3D>();

			// realsize is the number of points DP_run marked as kept, and outPoints holds them in
			// input order.
			int realsize = DP_run(points, outPoints, points.Count, error, importantIndex, minSegmentLength);

			// points is refilled in place, so any caller holding this list sees the simplified
			// result.
			points.Clear();
			for(int i = 0; i < realsize; i++ )
				points.Add(outPoints[i]);

		}

        /// <summary>
        /// Leaves points untouched and appends to removedIndex the indices that simplification
        /// would drop. Unlike simplifyShape, the error under 0.01 check comes first, so a tiny
        /// error reports nothing even for a very short path. removedIndex is only appended to and
        /// never cleared, so entries already in it stay.
        /// </summary>
        public static void simplifyShapeMark(List<Point3D> points, double error, List<int> removedIndex, double minSegmentLength)
        {
            if (points.Count < 3)
                return;
            if (error < 0.01)
                return;

            // A path shorter than error keeps only its endpoints, so indices 1..Count-2 are
            // reported. Example: 4 points report 1 and 2.
            if (getLength(points) < error)
            {
                for (int i = 1; i < points.Count - 1; i++)
                    removedIndex.Add(i);
				return;
			}

            List<int> importantIndex = new List<int>();
            List<Point3D> outPoints = new List<Point3D>();

            outPoints.AddRange(points);

			// importantIndex receives the kept indices in ascending order, always starting with 0
			// and ending with Count-1.
			DP_run(outPoints, importantIndex, outPoints.Count, error, minSegmentLength);

            // Drops a kept index whose X/Y lies within 0.1 of the previous kept point still in the
            // list. i is not advanced after a removal, so the next index is compared to the same
            // predecessor. Index 0 is never dropped, but Count-1 can be.
            for (int i = 1; i < importantIndex.Count; )
            {
                Point3D p1 = points[importantIndex[i - 1]];
                Point3D p2 = points[importantIndex[i]];
                if ((new Point2D(p1.X,p1.Y)-new Point2D(p2.X,p2.Y)).getNorm()<0.1)
                    importantIndex.RemoveAt(i);
                else
                    i++;
            }


            // Every index not left in importantIndex is reported, in ascending order. Contains is
            // a linear search, so this step costs points.Count times the kept count.
            for (int i = 0; i < points.Count; i++)
                if (!importantIndex.Contains(i))
                    removedIndex.Add(i);
            
        }

        /// <summary>
        /// Simplifies a list of arbitrary objects by a Point3D member named pointMember and returns
        /// the original objects that survive, leaving the input list unchanged. In the early-return
        /// cases (under 3 items, error below 0.01, member not found) the same list instance is
        /// returned, not a copy. The member is looked up on the runtime type of points[0] and read
        /// from every item, so every item must carry it.
        /// </summary>
        public static List<object> simplifyShape(List<object> points, string pointMember, double error, double minSegmentLength, bool needConvertion)
        {
            if (points.Count < 3)
                return points;            
            if (error < 0.01)
                return points;

            Type type = points[0].GetType();
            PropertyInfo[] properties = type.GetRuntimeProperties().ToArray(); 

            PropertyInfo property = null;
            foreach (PropertyInfo propertyinfo in properties)
            {
                if (propertyinfo.Name == pointMember)
                {
                    property = propertyinfo;
                    break;
                }                
            }            
            FieldInfo field = null;

            // Fields are searched only when no property has the name, and the first field with
            // that name is used.
            if (property == null)
            {
                FieldInfo[] fields = type.GetRuntimeFields().ToArray();

                foreach (FieldInfo fieldinfo in fields)
                {
                    if (fieldinfo.Name == pointMember)
                    {
                        field = fieldinfo;
                        break;
                    }
                }
            }

            if (property == null && field==null)
                return points;

			int zone=0;
			// points3D holds the coordinates in the same order as points, so DP_run's indices can
			// be mapped straight back to the objects.
			List<Point3D> points3D = new List<Point3D>();
			
			for (int n = 0; n < points.Count; n++)
			{
				Point3D point = new Point3D();
				// The member value is cast to Point3D, so a member of another type throws
				// InvalidCastException.
				if (property != null)
					point = (Point3D)property.GetValue(points[n], null);
				else if (field != null)
					point = (Point3D)field.GetValue(points[n]);

				// With needConvertion, the zone is taken once from the first point and used for
				// every point, so error and minSegmentLength are compared in projected units.
				// Without it, they are compared against the raw X/Y.
				if (needConvertion)
				{
					if (n == 0)
						zone = CoordConvert.getZoneFromGeo(new Point2D(point.X, point.Y));
					points3D.Add(CoordConvert.geoToUTM(point, zone));
				}
				else
					points3D.Add(point);
			}

			List<object> outPoints = new List<object>();
            // For a short path the result is a new two-item list holding the first and last
            // original objects.
            if (getLength(points3D) < error)
            {
                object point0 = points[0];
                object pointN = points[points.Count - 1];

                outPoints.Add(point0);
                outPoints.Add(pointN);

                return outPoints;
            }
            List<int> importantIndex = new List<int>();

			// np is passed as points.Count, and because error is at least 0.01 here, DP_run
			// replaces it with the point count anyway.
			DP_run(points3D, importantIndex, points.Count, error, minSegmentLength);

            // Kept indices arrive ascending, so the output keeps the input order and refers to the
            // same objects, not copies made here.
            for (int i = 0; i < importantIndex.Count; i++)
				outPoints.Add(points[importantIndex[i]]);                        

            return outPoints;


        }
        
        /// <summary>
        /// Sums the X/Y distances between neighbours and ignores Z. An empty or single-point list
        /// gives 0. Example: (0,0), (3,4), (3,10) gives 5 + 6 = 11.
        /// </summary>
        public static double getLength(List<Point3D> points)
        {
            double length = 0;
            for (int i = 1; i < points.Count; i++)
            {
                Point2D pr = new Point2D(points[i].X, points[i].Y);
                Point2D pl = new Point2D(points[i-1].X, points[i-1].Y);
                length += (pr - pl).getNorm();
            }
            return length;

        }
        /// <summary>
        /// Same sum for Point2D lists.
        /// </summary>
        public static double getLength(List<Point2D> points)
        {
            double length = 0;
            for (int i = 1; i < points.Count; i++)
            {
                Point2D pr = points[i];
                Point2D pl = points[i-1];
                length += (pr - pl).getNorm();
            }
            return length;
        }
        /// <summary>
        /// Densifies the path in place so that consecutive points are at most about step apart. The
        /// spacing is measured in geoToUTM coordinates of the first point's zone, but new positions
        /// are interpolated linearly in the raw X/Y. The first point is kept unchanged, and each
        /// later original point is replaced by its t = 1 sample. importantIndex holds positions in
        /// points and is shifted so each entry still names the same original point.
        /// </summary>
        public static void rasterize(List<Point3D> points, int step, bool mixHeights, List<int> importantIndex)
        {
            if (points.Count <= 1)
                return;
            
            List<Point3D> result=new List<Point3D>();
            int count=points.Count;
            int UTMZone = CoordConvert.getZoneFromGeo(new Point2D(points[0].X, points[0].Y));

            Point3D currentpoint;
            Point3D nextpoint=points[0];

            result.Add(nextpoint);

			int filledIndex=0;

            for (int i = 1; i < count; i++)
            {
                currentpoint = nextpoint;
                
                nextpoint = points[i];
                
                // partcount = floor(distance / step) + 1 samples are made for this pair, at t =
                // 1/partcount up to 1, and the last one lands on nextpoint. Example: two points 25
                // apart with step 10 give 3 samples at t = 1/3, 2/3 and 1, which is two new points
                // plus the endpoint. Two identical points give partcount 1, so only the endpoint
                // is added.
                int partcount = (int)((CoordConvert.geoToUTM(new Point2D(nextpoint.X, nextpoint.Y), UTMZone) - CoordConvert.geoToUTM(new Point2D(currentpoint.X, currentpoint.Y), UTMZone)).getNorm() / step) +1;

                for (int j = 1; j <= partcount; j++)
                {
                    double t = (double)j / (double)partcount;
                    // t = j/partcount already lies in (0, 1], so the clamps only guard against
                    // rounding.
                    if (t < 0)
                        t = 0;
                    if (t > 1)
                        t = 1;

                    Point2D newpoint = (new Point2D(currentpoint.X, currentpoint.Y).getVector2D() * (1.0 - t) + new Point2D(nextpoint.X, nextpoint.Y).getVector2D() * t).getPoint2D();                    
                    // Heights are blended only with mixHeights and when both ends have elevation.
                    // Otherwise every sample, including the one that replaces nextpoint, gets
                    // NO_ELEVATION_VALUE, so original heights after the first point are not kept.
                    double newHeight = NO_ELEVATION_VALUE;
                    if (mixHeights && currentpoint.Z != NO_ELEVATION_VALUE && nextpoint.Z != NO_ELEVATION_VALUE)
						newHeight = currentpoint.Z * (1.0 - t) + nextpoint.Z * t;

                    result.Add(new Point3D(newpoint.X, newpoint.Y, newHeight));

                    // Only inserted samples shift indices. filledIndex is the result position of
                    // the previous sample, so entries past it move up by one. Trace: two points
                    // with importantIndex [1] and partcount 3. j=1 makes the entry 2, j=2 makes it
                    // 3, and j=3 shifts nothing, leaving the second point at result[3].
                    if (j < partcount)	//0 == current, partcount == next point
                    {
                        for (int n = 0; n < importantIndex.Count; n++)
                        {
                            if (importantIndex[n] > filledIndex)
                                importantIndex[n]++;
                        }
                    }
                    
                    filledIndex++;

                }

            }


            // points is refilled only after every pair has been read, because the loop indexes the
            // original list.
            points.Clear();

            points.AddRange(result);
        }
        //*Очень*-*очень* грубоватая фильтрация высот
        public static void heightSmoothing(List<Point3D> points, double filterwidth)
        {
            // Replaces each Z with a Gaussian-weighted mean of the heights within filterwidth
            // along the path, measured as cumulative distance in geoToUTM coordinates. Weights are
            // applied to the original heights, so earlier updates never feed later ones. A
            // filterwidth of 0 returns at once, since it would be a divisor below. A negative
            // width stops both neighbour scans at their first step, which leaves heights
            // unchanged. NO_ELEVATION_VALUE heights are averaged like any other number in this
            // overload.
            if (points.Count == 0 || filterwidth==0)
                return;

            // This must run before any getFilterValue call, because it allocates the table that
            // getFilterValue reads.
            initFilterValues();

            // CurrentUTMZone is shared static state. It is set to the first point's zone for this
            // call and restored at the end.
            int savedZone = CoordConvert.CurrentUTMZone;
            int UTMZone = CoordConvert.getZoneFromGeo(new Point2D(points[0].X, points[0].Y));
            CoordConvert.CurrentUTMZone = UTMZone;

            int pointCount = points.Count;
            TempSatz[] values = new TempSatz[pointCount];

            Point2D coordCur, coordNext;

            double currentDist = 0;                        
            
            // coordNext starts at the first point, so the step for i = 0 is zero and
            // values[0].dist is 0. values[i].dist is then the path length up to point i.
            coordNext = CoordConvert.geoToUTM(new Point2D(points[0].X,points[0].Y), UTMZone);
            for (int i = 0; i < pointCount; i++)
            {
                coordCur = coordNext;
                coordNext = coordNext = CoordConvert.geoToUTM(new Point2D(points[i].X, points[i].Y), UTMZone);
                
                currentDist += (coordCur - coordNext).getNorm();

                values[i].dist = currentDist;
                values[i].height = points[i].Z;
            }

            for (int i = 0; i < pointCount; i++)
            {
                int j;
                double newHeight = values[i].height;
                // The point itself has weight filtervalue[0] = exp(0) = 1.
                double addforce = filtervalue[0];
                double currentlength = values[i].dist;
                //up
                for (j = i - 1; j >= 0; j--)
                {
                    double dist = currentlength - values[j].dist;
                    // Distances only grow away from i, so the scan stops at the first neighbour
                    // beyond filterwidth by moving j past the loop bound.
                    if (dist > filterwidth)
                        j = -1;
                    else
                    {
                        // The weight falls off with dist/filterwidth. Example: a neighbour at half
                        // the width gets about exp(-2) ≈ 0.135, and one near the edge gets about
                        // exp(-8).
                        double force = getFilterValue(dist / filterwidth);
                        addforce += force;
                        newHeight += values[j].height * force;
                    }

                }
                //down
                for (j = i + 1; j < pointCount; j++)
                {
                    double dist = values[j].dist - currentlength;
                    if (dist > filterwidth)
                        j = pointCount;
                    else
                    {
                        double force = getFilterValue(dist / filterwidth);
                        addforce += force;
                        newHeight += values[j].height * force;
                    }

                }

                // addforce is at least 1 from the point's own weight, so the divisor is never
                // zero.
                newHeight /= addforce;

                // The point is read, its Z changed, and the point written back, so the list holds
                // the updated value.
                Point3D newPoint = points[i];
                newPoint.Z = newHeight;
                points[i] = newPoint;
            }            

            CoordConvert.CurrentUTMZone = savedZone;
        }

        /// <summary>
        /// Densifies a list of objects the same way as the Point3D overload, reading and writing a
        /// Point3D property or field named point3DMember. Inserted samples are new objects, and
        /// each original object after the first has its member overwritten with its t = 1 sample.
        /// If the member or a parameterless constructor is missing, the list is not changed.
        /// </summary>
        public static void rasterize(List<object> points, string point3DMember, int step, bool mixHeights, List<int> importantIndex)
        {
            if (points.Count <= 1)
                return;

            Type type = points[0].GetType();
            PropertyInfo[] properties = type.GetRuntimeProperties().ToArray();

            PropertyInfo property = null;
            foreach (PropertyInfo propertyinfo in properties)
            {
                if (propertyinfo.Name == point3DMember)
                {
                    property = propertyinfo;
                    break;
                }
            }
            FieldInfo field = null;

            if (property == null)
            {
                FieldInfo[] fields = type.GetRuntimeFields().ToArray();

                foreach (FieldInfo fieldinfo in fields)
                {
                    if (fieldinfo.Name == point3DMember)
                    {
                        field = fieldinfo;
                        break;
                    }
                }
            }

            if (property == null && field == null)
                return;

            ConstructorInfo constructor=null;
            // DeclaredConstructors lists only constructors declared on this exact type, and the
            // first one with no parameters is used.
            var constructors =
                from c in type.GetTypeInfo().DeclaredConstructors
                where c.GetParameters().Length == 0
                select c;
            foreach (ConstructorInfo c in constructors)
            {
                constructor = c;
                break;
            }
            if (constructor == null)
                return;



            List<object> result = new List<object>();
            int count = points.Count;
                        
            Point3D currentpoint;
            Point3D nextpoint = new Point3D();
            if (property != null)
                nextpoint = (Point3D)property.GetValue(points[0], null);
            else if (field != null)
                nextpoint = (Point3D)field.GetValue(points[0]);

            // As in the Point3D overload, the zone comes from the first point and is used for
            // every pair.
            int UTMZone = CoordConvert.getZoneFromGeo(new Point2D(nextpoint.X, nextpoint.Y));

            // points[0] goes to the result as it is, and its member is never rewritten.
            result.Add(points[0]);

            int filledIndex = 0;

            for (int i = 1; i < count; i++)
            {
                currentpoint = nextpoint;

                if (property != null)
                    nextpoint = (Point3D)property.GetValue(points[i], null);
                else if (field != null)
                    nextpoint = (Point3D)field.GetValue(points[i]);

				// This is the same sample count as in the Point3D overload: floor(distance / step)
				// + 1.
				int partcount = (int)((CoordConvert.geoToUTM(new Point2D(nextpoint.X, nextpoint.Y), UTMZone) - CoordConvert.geoToUTM(new Point2D(currentpoint.X, currentpoint.Y), UTMZone)).getNorm() / step) + 1;

                for (int j = 1; j <= partcount; j++)
                {
                    double t = (double)j / (double)partcount;
                    if (t < 0)
                        t = 0;
                    if (t > 1)
                        t = 1;

                    Point2D newpoint = (new Point2D(currentpoint.X, currentpoint.Y).getVector2D() * (1.0 - t) + new Point2D(nextpoint.X, nextpoint.Y).getVector2D() * t).getPoint2D();
					double newHeight = NO_ELEVATION_VALUE;
					if (mixHeights && currentpoint.Z != NO_ELEVATION_VALUE && nextpoint.Z != NO_ELEVATION_VALUE)
						newHeight = currentpoint.Z * (1.0 - t) + nextpoint.Z * t;
                    
                    // The last position (j == partcount) reuses the original object points[i]
                    // with its member rewritten; the positions before it get new objects from the
                    // parameterless constructor. Only the member named point3DMember is set on new
                    // objects, other members keep their defaults.
                    if (j < partcount)
                    {
                        object res = constructor.Invoke(null);
                        if (property != null)
                            property.SetValue(res, new Point3D(newpoint.X, newpoint.Y, newHeight), null);
                        else if (field != null)
                            field.SetValue(res, new Point3D(newpoint.X, newpoint.Y, newHeight));
                        result.Add(res);
                    }
                    else
                    {
                        if (property != null)
                            property.SetValue(points[i], new Point3D(newpoint.X, newpoint.Y, newHeight), null);
                        else if (field != null)
                            field.SetValue(points[i], new Point3D(newpoint.X, newpoint.Y, newHeight));
                        result.Add(points[i]);
                    }

                    // This is the same index shift as in the Point3D overload: only newly built
                    // objects push later entries up.
                    if (j < partcount)	//0 == current, partcount == next point
                    {
                        for (int n = 0; n < importantIndex.Count; n++)
                        {
                            if (importantIndex[n] > filledIndex)
                                importantIndex[n]++;
                        }
                    }

                    filledIndex++;

                }

            }
            // points is replaced by result, so the reused originals now sit at their new positions
            // among the inserted objects.
            points.Clear();
            points.AddRange(result);            
        }

        //*Очень*-*очень* грубоватая фильтрация высот
        public static void heightSmoothing(List<object> points, string point3DMember, double filterwidth)
        {
            // Same smoothing as the Point3D overload, on a Point3D property named point3DMember.
            // Only properties are searched, not fields. Before weighting, a NaN or
            // NO_ELEVATION_VALUE height takes the previous point's filled height, and leading
            // missing heights take 0. Example: heights [missing, 10, missing, 20] are weighted as
            // [0, 10, 10, 20], and those filled values become the new Z.
            if (points.Count == 0 || filterwidth == 0)
                return;

            initFilterValues();

            int savedZone = CoordConvert.CurrentUTMZone;

            Type type = points[0].GetType();
            PropertyInfo[] properties = type.GetRuntimeProperties().ToArray();

            PropertyInfo property = null;
            foreach (PropertyInfo propertyinfo in properties)
            {
                if (propertyinfo.Name == point3DMember)
                {
                    property = propertyinfo;
                    break;
                }
            }
            // A missing property returns here, before CurrentUTMZone has been changed.
            if (property == null)
                return;
            
            Point3D firstpoint = (Point3D) property.GetValue(points[0], null);
            int UTMZone = CoordConvert.getZoneFromGeo(new Point2D(firstpoint.X, firstpoint.Y));
            CoordConvert.CurrentUTMZone = UTMZone;

            int pointCount = points.Count;
            TempSatz[] values = new TempSatz[pointCount];

            Point2D coordCur, coordNext;
            double currentDist = 0;                        

            double lastheight=0;
            coordNext = CoordConvert.geoToUTM(new Point2D(firstpoint.X, firstpoint.Y), UTMZone);
            for (int i = 0; i < pointCount; i++)
            {
                coordCur = coordNext;
                Point3D point = (Point3D) property.GetValue(points[i], null);
                coordNext = CoordConvert.geoToUTM(new Point2D(point.X, point.Y), UTMZone);

                currentDist += (coordCur - coordNext).getNorm();

                values[i].dist = currentDist;
                values[i].height = double.IsNaN(point.Z) || point.Z == NO_ELEVATION_VALUE ? lastheight : point.Z;
                lastheight = values[i].height;
            }

            for (int i = 0; i < pointCount; i++)
            {
                int j;
                double newHeight = values[i].height;
                double addforce = filtervalue[0];
                double currentlength = values[i].dist;
                //up
                for (j = i - 1; j >= 0; j--)
                {
                    double dist = currentlength - values[j].dist;
                    if (dist > filterwidth)
                        j = -1;
                    else
                    {
                        double force = getFilterValue(dist / filterwidth);
                        addforce += force;
                        newHeight += values[j].height * force;
                    }

                }
                //down
                for (j = i + 1; j < pointCount; j++)
                {
                    double dist = values[j].dist - currentlength;
                    if (dist > filterwidth)
                        j = pointCount;
                    else
                    {
                        double force = getFilterValue(dist / filterwidth);
                        addforce += force;
                        newHeight += values[j].height * force;
                    }

                }

                newHeight /= addforce;

                Point3D newPoint = (Point3D) property.GetValue(points[i], null);
                newPoint.Z = newHeight;
                // SetValue stores the changed Point3D back into the object.
                property.SetValue(points[i], newPoint, null);
            }   

            CoordConvert.CurrentUTMZone = savedZone;
        }


        /// <summary>
        /// Smooths a double property named heightMember using positions from a Point2D property
        /// named point2DMember, and writes the result back into heightMember. No NaN or
        /// NO_ELEVATION_VALUE substitution is done here. Both values are cast on read, so
        /// heightMember must hold a double and point2DMember a Point2D.
        /// </summary>
        public static void heightSmoothing(List<object> points, string point2DMember, string heightMember, double filterwidth)
        {
            if (points.Count == 0 || filterwidth == 0)
                return;

            initFilterValues();

            int savedZone = CoordConvert.CurrentUTMZone;

            Type type = points[0].GetType();
            PropertyInfo[] properties = type.GetRuntimeProperties().ToArray();

            PropertyInfo property = null;
            PropertyInfo propertyHeight = null;
            // Each property is matched in this else-if order. If the two names are equal, only
            // property is set, propertyHeight stays null, and the method returns with nothing
            // changed.
            foreach (PropertyInfo propertyinfo in properties)
            {
                if (propertyinfo.Name == point2DMember)
                    property = propertyinfo;
                else if (propertyinfo.Name == heightMember)
                    propertyHeight = propertyinfo;
            }
            if (property == null || propertyHeight == null)
                return;

            Point2D firstpoint = (Point2D)property.GetValue(points[0], null);
            double lastheight = (double)propertyHeight.GetValue(points[0], null);
            int UTMZone = CoordConvert.getZoneFromGeo(new Point2D(firstpoint.X, firstpoint.Y));
            CoordConvert.CurrentUTMZone = UTMZone;

            int pointCount = points.Count;
            TempSatz[] values = new TempSatz[pointCount];

            Point2D coordCur, coordNext;
            double currentDist = 0;
            coordNext = CoordConvert.geoToUTM(firstpoint, UTMZone);
            for (int i = 0; i < pointCount; i++)
            {
                coordCur = coordNext;
                Point2D point = (Point2D)property.GetValue(points[i], null);
                double pointHeight = (double)propertyHeight.GetValue(points[i], null);
                coordNext = CoordConvert.geoToUTM(new Point2D(point.X, point.Y), UTMZone);

                currentDist += (coordCur - coordNext).getNorm();

                values[i].dist = currentDist;
                values[i].height = pointHeight;
            }

            for (int i = 0; i < pointCount; i++)
            {
                int j;
                double newHeight = values[i].height;
                double addforce = filtervalue[0];
                double currentlength = values[i].dist;
                //up
                for (j = i - 1; j >= 0; j--)
                {
                    double dist = currentlength - values[j].dist;
                    if (dist > filterwidth)
                        j = -1;
                    else
                    {
                        double force = getFilterValue(dist / filterwidth);
                        addforce += force;
                        newHeight += values[j].height * force;
                    }

                }
                //down
                for (j = i + 1; j < pointCount; j++)
                {
                    double dist = values[j].dist - currentlength;
                    if (dist > filterwidth)
                        j = pointCount;
                    else
                    {
                        double force = getFilterValue(dist / filterwidth);
                        addforce += force;
                        newHeight += values[j].height * force;
                    }

                }

                newHeight /= addforce;

                propertyHeight.SetValue(points[i], newHeight, null);
            }

            CoordConvert.CurrentUTMZone = savedZone;
        }


		/// <summary>
		/// Same as the point2DMember/heightMember overload, but the smoothed value goes into
		/// targetHeightMember while heightMember keeps its input value.
		/// </summary>
		public static void heightSmoothing(List<object> points, 
			                               string point2DMember, string heightMember, string targetHeightMember,
		                                   double filterwidth)
		{
			if (points.Count == 0 || filterwidth == 0)
				return;
			
			initFilterValues();
			
			int savedZone = CoordConvert.CurrentUTMZone;
			
			Type type = points[0].GetType();
			PropertyInfo[] properties = type.GetRuntimeProperties().ToArray();
			
			PropertyInfo property = null;
			PropertyInfo propertyHeight = null;
			PropertyInfo propertyTargeHeight = null;
			// Because of the else-if chain, the three names must differ. A repeated name fills
			// only the first matching slot, another slot stays null, and the method returns with
			// nothing changed.
			foreach (PropertyInfo propertyinfo in properties)
			{
				if (propertyinfo.Name == point2DMember)
					property = propertyinfo;
				else if (propertyinfo.Name == heightMember)
					propertyHeight = propertyinfo;
				else if (propertyinfo.Name == targetHeightMember)
					propertyTargeHeight = propertyinfo;
			}
			if (property == null || propertyHeight == null || propertyTargeHeight == null)
				return;
			
			Point2D firstpoint = (Point2D)property.GetValue(points[0], null);
			double lastheight = (double)propertyHeight.GetValue(points[0], null);
			int UTMZone = CoordConvert.getZoneFromGeo(new Point2D(firstpoint.X, firstpoint.Y));
			CoordConvert.CurrentUTMZone = UTMZone;
			
			int pointCount = points.Count;
			TempSatz[] values = new TempSatz[pointCount];
			
			Point2D coordCur, coordNext;
			double currentDist = 0;
			coordNext = CoordConvert.geoToUTM(firstpoint, UTMZone);
			for (int i = 0; i < pointCount; i++)
			{
				coordCur = coordNext;
				Point2D point = (Point2D)property.GetValue(points[i], null);
				double pointHeight = (double)propertyHeight.GetValue(points[i], null);
				coordNext = CoordConvert.geoToUTM(new Point2D(point.X, point.Y), UTMZone);
				
				currentDist += (coordCur - coordNext).getNorm();
				
				values[i].dist = currentDist;
				values[i].height = pointHeight;
			}
			
			for (int i = 0; i < pointCount; i++)
			{
				int j;
				double newHeight = values[i].height;
				double addforce = filtervalue[0];
				double currentlength = values[i].dist;
				//up
				for (j = i - 1; j >= 0; j--)
				{
					double dist = currentlength - values[j].dist;
					if (dist > filterwidth)
						j = -1;
					else
					{
						double force = getFilterValue(dist / filterwidth);
						addforce += force;
						newHeight += values[j].height * force;
					}
					
				}
				//down
				for (j = i + 1; j < pointCount; j++)
				{
					double dist = values[j].dist - currentlength;
					if (dist > filterwidth)
						j = pointCount;
					else
					{
						double force = getFilterValue(dist / filterwidth);
						addforce += force;
						newHeight += values[j].height * force;
					}
					
				}
				
				newHeight /= addforce;

    			propertyTargeHeight.SetValue(points[i], newHeight, null);
			}
			
			CoordConvert.CurrentUTMZone = savedZone;
		}

        /// <summary>
        /// Even-odd ray test: result is toggled each time the edge from poly[i-1] to poly[i]
        /// crosses the horizontal line through p to the right of p. Edges are taken only between
        /// consecutive entries, so the ring is closed only if the last entry repeats the first.
        /// Each Y range is half-open, so a vertex exactly at py counts for just one of its two
        /// edges. An empty or one-point list returns false.
        /// </summary>
        public static bool pointInPoly(Point2D p,List<Point2D> poly)
        {
            if (poly.Count == 0)
                return false;
            double px = p.X;
            double py = p.Y;
            bool result = false;

            double iprev = poly[0].X;
            double jprev = poly[0].Y;

            for (int i = 1; i < poly.Count; i++)
            {
                double polyXi = poly[i].X;
                double polyYi = poly[i].Y;

                // The straddle test guarantees that jprev and polyYi differ, so the divisor is
                // never zero. The right side is the X where the edge meets y = py.
                if (((polyYi <= py && py < jprev) ||
                   (jprev <= py && py < polyYi)) &&
                   (px < (iprev - polyXi) * (py - polyYi) / (jprev - polyYi) + polyXi))
                {
                    result = !result;
                }

                iprev = polyXi;
                jprev = polyYi;

            }

            return result;
        }
        /// <summary>
        /// Even-odd test that pairs each vertex with the previous one, starting with the last, so
        /// the closing edge is included without repeating the first point. It counts crossings to
        /// the left of the test point, and an empty polygon gives false. Example: for the square
        /// (0,0), (2,0), (2,2), (0,2) and test point (1,1), only the edge from (0,2) to (0,0)
        /// crosses left at X=0, so the result is true.
        /// </summary>
        public static bool pointInPoly2(Point2D testPoint, List<Point2D> polygon)
        {
            bool result = false;
            int j = polygon.Count - 1;

            for (int i = 0; i < polygon.Count; i++)
            {
                if (polygon[i].Y < testPoint.Y && polygon[j].Y >= testPoint.Y || polygon[j].Y < testPoint.Y && polygon[i].Y >= testPoint.Y)
                {
                    if (polygon[i].X + (testPoint.Y - polygon[i].Y) / (polygon[j].Y - polygon[i].Y) * (polygon[j].X - polygon[i].X) < testPoint.X)
                    {
                        result = !result;
                    }
                }
                j = i;
            }
            return result;


        }
        /// <summary>
        /// Per-point scratch record for height smoothing: the path distance from the first point
        /// and the height to be weighted.
        /// </summary>
        private struct TempSatz
        {
            public double dist;
            public double height;
        };

        /// <summary>
        /// Douglas–Peucker-style simplification driven by a queue of segments. Each dequeued
        /// segment with a positive farthest distance is split at that point, which is marked kept,
        /// and its two halves are searched and queued. A segment is split when its farthest
        /// distance exceeds error, and also when it does not but its endpoints are farther apart
        /// than minSegmentLength. Kept points are appended to p2 in input order, importantIndex is
        /// renumbered, and the kept count is returned.
        /// </summary>
        private static int DP_run(List<Point3D> p, List<Point3D> p2, int np, double error, List<int> importantIndex, double minSegmentLength)
        {
            PriorityQueue<DP_Segment> queue = new PriorityQueue<DP_Segment>();

            DP_Segment s = new DP_Segment();

            int k;
            int k_save = 0, ip = 0;
            double priority_save = 0.0;

            // ispoint[k] marks the kept points, and pcount counts them.
            bool[] ispoint = new bool[p.Count];
            int pcount = 0;

            //Set statuses for input points as unused
            for (k = 0; k < p.Count; k++)
                ispoint[k] = false;


            s.p0 = p[0];
            s.p1 = p[p.Count - 1];
            s.n0 = 0;
            s.n1 = p.Count - 1;


            //=== Init first segment ===

            //Searching for the most deviated point                       

            for (k = s.n0 + 1; k < s.n1; k++)        //k - index of current processed point 
            {
                double d = DP_getDistance(s, p[k]);

                if (d > priority_save)
                {
                    priority_save = d;
                    k_save = k;
                }
            }

            s.priority = priority_save;
            s.index = k_save;

            queue.Enqueue(s); //Current longest segment will be processed first as noted

            //*We will ALWAYS save first and last points!
            ispoint[0] = true;
            pcount++;
            ispoint[p.Count - 1] = true;
            pcount++;

            // With error above -1, np is replaced by the point count, so the loop ends only when
            // the queue is empty or every point is kept. Segments never share interior points, so
            // in that case the kept set does not depend on the order in which the queue returns
            // segments.
            if (error > -1)  //reduce to maximum grid size
                np = p.Count;

            //=== Run the main loop ===
            while (pcount < np && queue.Count() > 0)     //Until processed points count < mindist or processed length < minlength
            {
                //* Mark point with maximum error - "we have found one important point from curve with this error" 

                s = queue.Dequeue();  //Get segment                
                priority_save = s.priority;
                k_save = s.index;


                // * && error which we achived is greater than by user given
                if (priority_save <= 0.0 || priority_save <= error)
                {
                    // A priority of 0 means no interior point was found, so index is not one
                    // of this segment's points and there is nothing to split.
                    if (priority_save <= 0.0)
                        continue;
                    // Example: with error 5 and minSegmentLength 100, a 300-long segment whose
                    // farthest point is 2 away is still split. The halves, near 150 long, are
                    // split again until each is at most 100 long or has no interior points. A
                    // negative minSegmentLength splits every segment with any deviating interior
                    // point.
                    Vector2D vec = new Point2D(s.p0.X, s.p0.Y) - new Point2D(s.p1.X, s.p1.Y);
                    if (vec.getNorm() <= minSegmentLength)
                        continue;
                }

                pcount++;
                ispoint[k_save] = true;

                DP_Segment s1 = new DP_Segment();
                //Now we should split current segment on two. The border is maximally indented point
                //so this algorithm is recursive
                s1.n0 = s.n0;
                s1.p0 = s.p0;
                s1.n1 = k_save;
                s1.p1 = p[k_save];


                //=== Recursive step ===
                priority_save = 0.0;

                //Searching for the most deviated point
                for (k = s1.n0 + 1; k < s1.n1; k++)
                {
                    if (ispoint[k])   //if this point already processed previously   
                        continue;

                    double d = DP_getDistance(s1, p[k]);

                    if (d > priority_save)
                    {
                        priority_save = d;
                        ip = k;
                    }
                }

                // If this half has no unmarked interior point, priority stays 0 and index keeps
                // the previous ip. The priority check on dequeue skips such a segment.
                s1.priority = priority_save;
                s1.index = ip;

                queue.Enqueue(s1); //Current longest segment will be processed first as noted



                DP_Segment s2 = new DP_Segment();

                //Recursion step 2
                s2.n0 = k_save;
                s2.p0 = p[k_save];
                s2.n1 = s.n1;
                s2.p1 = s.p1;


                //Searching for the most deviated point
                priority_save = 0.0;
                for (k = s2.n0 + 1; k < s2.n1; k++)
                {
                    if (ispoint[k])   //if this point already processed previously   
                        continue;

                    double d = DP_getDistance(s2, p[k]);

                    if (d > priority_save)
                    {
                        priority_save = d;
                        ip = k;
                    }
                }

                s2.priority = priority_save;
                s2.index = ip;

                queue.Enqueue(s2); //Current longest segment will be processed first as noted



            }

            int realsize = 0;
            // Each removed point shifts the later importantIndex entries down by one. realsize is
            // the kept count so far, so entries above it move. Trace: 5 points with 0, 2 and 4
            // kept and importantIndex [2, 4]. k=1 gives [1, 3], and k=3 gives [1, 2], which are
            // the new positions of those points.
            for (k = 0; k < p.Count; k++)
            {
                if (ispoint[k])
                {
                    p2.Add(p[k]);
					realsize++;
                }
				else
				{
					for(int i=0;i<importantIndex.Count;i++)
					{
						if(importantIndex[i]>realsize)
							importantIndex[i]--;
					}
				}
            }

            // pcount equals the number of points appended to p2, which simplifyShape uses as
            // realsize.
            return pcount;

        }

		/// <summary>
		/// Same splitting as the overload above, but kept indices are appended to p2 instead of
		/// points, and there is no importantIndex to renumber. A minSegmentLength of -1 or less
		/// turns off the length rule, so only error decides.
		/// </summary>
		private static int DP_run(List<Point3D> p, List<int> p2, int np, double error, double minSegmentLength)
		{
			PriorityQueue<DP_Segment> queue = new PriorityQueue<DP_Segment>();
			
			DP_Segment s = new DP_Segment();
			
			int k;
			int k_save = 0, ip = 0;
			double priority_save = 0.0;
			
			bool[] ispoint = new bool[p.Count];
			int pcount = 0;
			
			//Set statuses for input points as unused
			for (k = 0; k < p.Count; k++)
				ispoint[k] = false;
			
			
			s.p0 = p[0];
			s.p1 = p[p.Count - 1];
			s.n0 = 0;
			s.n1 = p.Count - 1;
			
			
			//=== Init first segment ===
			
			//Searching for the most deviated point                       
			
			for (k = s.n0 + 1; k < s.n1; k++)        //k - index of current processed point 
			{
				double d = DP_getDistance(s, p[k]);
				
				if (d > priority_save)
				{
					priority_save = d;
					k_save = k;
				}
			}
			
			s.priority = priority_save;
			s.index = k_save;
			
			queue.Enqueue(s); //Current longest segment will be processed first as noted
			
			//*We will ALWAYS save first and last points!
			ispoint[0] = true;
			pcount++;
			ispoint[p.Count - 1] = true;
			pcount++;
			
			// The callers here pass an error of at least 0.01, so np always becomes p.Count.
			if (error > -1)  //reduce to maximum grid size
				np = p.Count;
			
			//=== Run the main loop ===
			while (pcount < np && queue.Count() > 0)     //Until processed points count < mindist or processed length < minlength
			{
				//* Mark point with maximum error - "we have found one important point from curve with this error" 
				
				s = queue.Dequeue();  //Get segment                
				priority_save = s.priority;
				k_save = s.index;
				
				
				// * && error which we achived is greater than by user given
				if (priority_save <= 0.0 || priority_save <= error)
				{
					// minSegmentLength <= -1 turns the length rule off, so only the error rule
					// decides; a priority of 0 leaves no interior point to split at.
					if (minSegmentLength <= -1 || priority_save <= 0.0)
						continue;
					Vector2D vec = new Point2D(s.p0.X, s.p0.Y) - new Point2D(s.p1.X, s.p1.Y);
					if (vec.getNorm() <= minSegmentLength)
						continue;
                }
				
				pcount++;
				ispoint[k_save] = true;
				
				DP_Segment s1 = new DP_Segment();
				//Now we should split current segment on two. The border is maximally indented point
				//so this algorithm is recursive
				s1.n0 = s.n0;
				s1.p0 = s.p0;
				s1.n1 = k_save;
				s1.p1 = p[k_save];
				
				
				//=== Recursive step ===
				priority_save = 0.0;
				
				//Searching for the most deviated point
				for (k = s1.n0 + 1; k < s1.n1; k++)
				{
					if (ispoint[k])   //if this point already processed previously   
						continue;
					
					double d = DP_getDistance(s1, p[k]);
					
					if (d > priority_save)
					{
						priority_save = d;
						ip = k;
					}
				}
				
				s1.priority = priority_save;
				s1.index = ip;
				
				queue.Enqueue(s1); //Current longest segment will be processed first as noted
				
				
				
				DP_Segment s2 = new DP_Segment();
				
				//Recursion step 2
				s2.n0 = k_save;
				s2.p0 = p[k_save];
				s2.n1 = s.n1;
				s2.p1 = s.p1;
				
				
				//Searching for the most deviated point
				priority_save = 0.0;
				for (k = s2.n0 + 1; k < s2.n1; k++)
				{
					if (ispoint[k])   //if this point already processed previously   
						continue;
					
					double d = DP_getDistance(s2, p[k]);
					
					if (d > priority_save)
					{
						priority_save = d;
						ip = k;
					}
				}
				
				s2.priority = priority_save;
				s2.index = ip;
				
				queue.Enqueue(s2); //Current longest segment will be processed first as noted
				
				
				
			}
			
			// Indices come out ascending and always include 0 and p.Count-1.
			for (k = 0; k < p.Count; k++)
			{
				if (ispoint[k])
				{
					p2.Add(k);
				}
			}
			
			return pcount;
			
		}
		
		/// <summary>
		/// Returns the X/Y distance from p to the segment from s.p0 to s.p1, not to its infinite
		/// line: beyond either end it is the distance to that end. A segment shorter than 1
		/// coordinate unit is treated as the single point p0. Example: for the segment
		/// (0,0)–(10,0), p = (5,3) gives 3 and p = (13,4) gives 5, measured from (10,0).
		/// </summary>
		private static double DP_getDistance(DP_Segment s, Point3D p)
		{
			//for two points
			Vector2D vs = new Point2D(s.p1.X, s.p1.Y) - new Point2D(s.p0.X, s.p0.Y);
            double cs = vs.getNorm();
			if (cs < 1)	//if too smal difference come from distance claculation
				return (new Point2D(p.X, p.Y) - new Point2D(s.p0.X, s.p0.Y)).getNorm();
            vs.normalize();

            Vector2D ns = new Point2D(p.X, p.Y) - new Point2D(s.p0.X, s.p0.Y);
            // cf is p's position along the segment direction: below 0 lies before p0, and above cs
            // lies beyond p1.
            double cf = ns | vs;
			double d;
            if (cf < 0)
                d = ns.getNorm();
			else if (cf > cs)
				d = (new Point2D(p.X, p.Y) - new Point2D(s.p1.X, s.p1.Y)).getNorm();
			else
				d = (new Point2D(p.X, p.Y) - (new Point2D(s.p0.X, s.p0.Y) + vs * cf)).getNorm();

			return d;
		}
        
        /// <summary>
        /// Table of 101 Gaussian samples filled by initFilterValues. It is null until the first
        /// heightSmoothing call.
        /// </summary>
        private static double[] filtervalue = null;
        /// <summary>
        /// Looks up the weight at |x| by linear interpolation, where x is distance over filter
        /// width, and |x| ≥ 1 gives 0. For |x| &lt; 1, index = floor(100·|x|) is at most 99, so
        /// index + 1 stays inside the 101 entries. Example: x = 0.505 gives index 50 with fraction
        /// 0.5, the mean of entries 50 and 51.
        /// </summary>
        private static double getFilterValue(double x)
        {
            double value = System.Math.Abs(x);
            if (value >= 1.0)
                return 0.0;

            const int filtersize = 100;
            value *= filtersize;
            int index = (int)System.Math.Floor(value);

            value -= index;

            return filtervalue[index] * (1.0 - value) + filtervalue[index + 1] * value;            

        }
        /// <summary>
        /// Fills filtervalue[i] = exp(-(i/25)²/2) for i = 0..100, a Gaussian whose sigma is a
        /// quarter of the filter width. The weight is 1 at distance 0, about 0.61 at a quarter
        /// width (i=25), and about 0.00034 at the edge.
        /// </summary>
        private static void initFilterValues()
        {            
            double scale = 25.0;

            filtervalue = filtervalue = new double[101];          

            for (int i = 0; i <= 100; i++)
            {
                double v = i / scale;
                filtervalue[i] = System.Math.Exp(-(v * v / (2.0)));
            }

        }
        /// <summary>
        /// Axis-aligned box around the X/Y of the points, grown from the first point. An empty list
        /// returns a default-constructed Box2D.
        /// </summary>
        public static Box2D GetBoundingBox(List<Point3D> points)
        {
            Box2D bbox = new Box2D();

            if (points.Count > 0)
            {
                bbox = new Box2D(new Point2D(points[0].X, points[0].Y), new Point2D(points[0].X, points[0].Y));
                for (int i = 1; i < points.Count; i++)
                    bbox.expand(new Point2D(points[i].X, points[i].Y));
            }


            return bbox;
        }
        /// <summary>
        /// Cubic through four equally spaced samples p[0]..p[3], evaluated between p[1] and p[2]. x
        /// = 0 gives p[1] and x = 1 gives p[2], while p[0] and p[3] only shape the slopes. Example:
        /// p = {0, 1, 2, 3} with x = 0.5 gives 1.5.
        /// </summary>
        public static double CubicInterpolate(double[] p, double x)
        {
            return p[1] + 0.5 * x * (p[2] - p[0] + x * (2.0 * p[0] - 5.0 * p[1] + 4.0 * p[2] - p[3] + x * (3.0 * (p[1] - p[2]) + p[3] - p[0])));
        }
        /// <summary>
        /// Copies row line of the 4x4 grid, the entries [line, 0..3].
        /// </summary>
        private static double[] GetLine(double[,] p, int line)
        {
            double[] r = new double[4];
            for (int i = 0; i < 4; i++)
                r[i] = p[line, i];
            return r;
        }

        /// <summary>
        /// Interpolates a 4x4 grid: each row p[r, ·] is interpolated at y, then the four row
        /// results are interpolated at x. The first index therefore runs along x and the second
        /// along y. x and y in [0, 1] span the cell between indices 1 and 2.
        /// </summary>
        public static double BicubicInterpolate(double[,] p, double x, double y)
        {
            double[] col = {
				CubicInterpolate(GetLine(p, 0), y),
				CubicInterpolate(GetLine(p, 1), y),
				CubicInterpolate(GetLine(p, 2), y),
				CubicInterpolate(GetLine(p, 3), y)};

            return CubicInterpolate(col, x);
        }


    }
}
