/*
 * Exercises the track helpers of WelnoTor on small hand-built inputs. simplifyShape and
 * simplifyShapeMark thin out a polyline within a tolerance, rasterize inserts points along a
 * geographic track, heightSmoothing evens out heights, and pointInPoly and pointInPoly2 test
 * whether a point lies inside a polygon. Inputs are either plain Point3D lists or lists of Sample
 * objects whose point the helpers reach through the property name "Point". Where an index list of
 * important points is passed, the helpers rewrite it in place as points are removed or inserted.
 */
using System.Collections.Generic;
using System.Linq;
using WelnoTor;
using Xunit;
using W = WelnoTor.WelnoTor;

namespace WelnoTor.Tests
{
    public class GeometryTests
    {
        // A step: flat at y = 0 up to x = 50, flat at y = 20 from x = 60.
        static List<Point3D> Step() =>
            Enumerable.Range(0, 11).Select(i => new Point3D(i * 10, i <= 5 ? 0 : 20, 0)).ToList();

        public class Sample
        {
            public Point3D Point { get; set; }
        }

        static List<object> Track(params double[] lonLatZ)
        {
            var list = new List<object>();
            for (int i = 0; i < lonLatZ.Length; i += 3)
                list.Add(new Sample { Point = new Point3D(lonLatZ[i], lonLatZ[i + 1], lonLatZ[i + 2]) });
            return list;
        }

        static Point3D P(object o) => ((Sample)o).Point;

        [Fact]
        public void SimplifyKeepsCornersAndFollowsImportantIndex()
        {
            List<Point3D> pts = Step();
            // Index 6 is the point at x 60 and index 10 the one at x 100.
            var important = new List<int> { 6, 10 };
            // minSegmentLength 5 asks to split long segments too; the collinear runs have no
            // point to split at.
            W.simplifyShape(pts, 1.0, important, 5.0);
            // Only the ends and the two corners of the step remain.
            Assert.Equal(new[] { 0.0, 50, 60, 100 }, pts.Select(p => p.X));
            // After removal, x 60 sits at index 2 and x 100 at index 3.
            Assert.Equal(new[] { 2, 3 }, important);
        }

        [Fact]
        public void SimplifySplitsSegmentsLongerThanMinLength()
        {
            // The middle point is 0.5 off the line, inside the tolerance of 1.
            var pts = new List<Point3D> { new Point3D(0, 0, 0), new Point3D(50, 0.5, 0), new Point3D(100, 0, 0) };
            W.simplifyShape(pts, 1.0, new List<int>(), 1000);
            // With a minimum length of 1000 the middle point is dropped.
            Assert.Equal(2, pts.Count);
            pts = new List<Point3D> { new Point3D(0, 0, 0), new Point3D(50, 0.5, 0), new Point3D(100, 0, 0) };
            W.simplifyShape(pts, 1.0, new List<int>(), 10);
            // With a minimum length of 10, the two 50-long halves are kept split at the existing
            // middle point.
            Assert.Equal(3, pts.Count);
            // A track shorter than the tolerance collapses to its ends.
            W.simplifyShape(pts, 500, new List<int>(), 10);
            Assert.Equal(new[] { 0.0, 100 }, pts.Select(p => p.X));
        }

        [Fact]
        public void SimplifyMarkReportsRemovedIndices()
        {
            var removed = new List<int>();
            W.simplifyShapeMark(Step(), 1.0, removed, 30.0);
            // Everything except the ends (0 and 10) and the corners (5 and 6) is reported removed.
            Assert.Equal(new[] { 1, 2, 3, 4, 7, 8, 9 }, removed);
        }

        [Fact]
        public void RasterizeInsertsPointsAndTracksImportantIndex()
        {
            // About 716 m east, then 222 m north (zone 32).
            List<object> pts = Track(10.0, 50.0, 100, 10.01, 50.0, 200, 10.01, 50.002, 300);
            object b = pts[1], c = pts[2];
            var important = new List<int> { 1, 2 };
            // A 100 m step gives 8 segments of about 89.5 m on the 716 m leg (7 new points) and 3
            // of about 74 m on the 222 m leg (2 new points), for 3 + 7 + 2 = 12 points.
            W.rasterize(pts, "Point", 100, true, important);
            Assert.Equal(8 + 3 + 1, pts.Count);
            // The original objects keep their identity, and the important indices follow them to 8
            // and 11.
            Assert.Same(b, pts[important[0]]);
            Assert.Same(c, pts[important[1]]);
            Assert.Equal(new Point3D(10.01, 50.0, 200), P(b));
            for (int i = 1; i < pts.Count; i++)
            {
                Point2D p = CoordConvert.geoToUTM(new Point2D(P(pts[i]).X, P(pts[i]).Y), 32);
                Point2D q = CoordConvert.geoToUTM(new Point2D(P(pts[i - 1]).X, P(pts[i - 1]).Y), 32);
                Assert.InRange((p - q).getNorm(), 70, 100);
            }
            // Point 4 is halfway along the first leg's 8 segments, so its height lies halfway
            // between 100 and 200.
            Assert.Equal(150, P(pts[4]).Z, 6);
        }

        [Fact]
        public void RasterizeMarksMissingHeights()
        {
            // 0.002° of longitude at 50° is about 143 m, so a 50 m step adds 2 points, moving the
            // end from index 1 to 3.
            var pts = new List<Point3D> { new Point3D(10, 50, 100), new Point3D(10.002, 50, W.NO_ELEVATION_VALUE) };
            var important = new List<int> { 1 };
            W.rasterize(pts, 50, true, important);
            Assert.Equal(4, pts.Count);
            Assert.Equal(3, important[0]);
            Assert.Equal(new Point3D(10.002, 50, W.NO_ELEVATION_VALUE), pts[3]);
            // Points inserted towards an end without a height get no height either, instead of an
            // interpolated one.
            Assert.All(pts.Skip(1), p => Assert.Equal(W.NO_ELEVATION_VALUE, p.Z));
        }

        [Fact]
        public void HeightSmoothingFlattensSpikeAndBridgesGaps()
        {
            // 21 points about 11 m apart; a spike at 10, a missing height at 15.
            var flat = new List<double>();
            for (int i = 0; i <= 20; i++)
                flat.AddRange(new[] { 10.0, 50 + i * 0.0001, i == 10 ? 200 : i == 15 ? W.NO_ELEVATION_VALUE : 100 });
            List<object> pts = Track(flat.ToArray());
            W.heightSmoothing(pts, "Point", 30);
            // The spike is lowered but not flattened to 100, and its neighbour rises towards it.
            Assert.InRange(P(pts[10]).Z, 155, 165);
            Assert.InRange(P(pts[9]).Z, 100.5, P(pts[10]).Z);
            Assert.Equal(100, P(pts[0]).Z, 9);
            // The missing height is filled from the surrounding 100s.
            Assert.Equal(100, P(pts[15]).Z, 9);
            // Smoothing changes only the height, not the position.
            Assert.Equal(50.001, P(pts[10]).Y, 9);
        }

        [Fact]
        public void PointInPolygon()
        {
            // A U shape, open ring.
            var u = new List<Point2D> { new Point2D(0, 0), new Point2D(30, 0), new Point2D(30, 30), new Point2D(20, 30),
                new Point2D(20, 10), new Point2D(10, 10), new Point2D(10, 30), new Point2D(0, 30) };
            // Both arms of the U are inside; the notch between them at x 15 and anything left of x
            // 0 are outside.
            Assert.True(W.pointInPoly2(new Point2D(5, 20), u));
            Assert.True(W.pointInPoly2(new Point2D(25, 20), u));
            Assert.False(W.pointInPoly2(new Point2D(15, 20), u));
            Assert.False(W.pointInPoly2(new Point2D(-5, 20), u));
            // pointInPoly wants the ring closed.
            var closed = new List<Point2D>(u) { u[0] };
            Assert.True(W.pointInPoly(new Point2D(5, 20), closed));
            Assert.False(W.pointInPoly(new Point2D(15, 20), closed));
            Assert.False(W.pointInPoly(new Point2D(-5, 20), closed));
            // An empty polygon contains nothing.
            Assert.False(W.pointInPoly(new Point2D(5, 5), new List<Point2D>()));
        }
    }
}
