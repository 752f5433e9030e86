/*
 * QuadTileTests check QuadTile64 on a square world from -R to R in Mercator degree units, where a
 * tile is named by one digit from 0 to 3 per level. They cover finding a point's tile and the
 * tile's box, parent and children, 64-bit handles and their ranges, neighbours, key formats, and
 * the handles that cover a box. RouteTests build a small graph by hand and check that
 * Route.Calculate returns the edge IDs of the shortest path in walking order, or an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using WelnoTor;
using Xunit;

namespace WelnoTor.Tests
{
    public class QuadTileTests
    {
        static readonly Box2D World = new Box2D(-Coord2.R, -Coord2.R, Coord2.R, Coord2.R);

        [Fact]
        public void TileOfAPointAndItsBox()
        {
            Point2D merc = CoordConvert.geoToMercator(new Point2D(10, 50));
            QuadTile64 t = QuadTile64.getSet(World, merc, 3);
            // Mercator (10, 57.9): level 1 is east and north, digit 1; within 0..180 it is west
            // and south of 90, digit 2; within 0..90 it is west and north of 45, digit 0, giving
            // "120".
            Assert.Equal("120", t.Name);
            Box2D b = QuadTile64.getBBox(World, t);
            // Level 3 tiles are 2R / 8 wide; the 45-unit box shows R is 180.
            Assert.Equal(new Point2D(0, 45), b.Min);
            Assert.Equal(new Point2D(45, 90), b.Max);
            Assert.True(b.isContaining(merc));
            // x 200 is outside the world, so no valid tile is found.
            Assert.False(QuadTile64.getSet(World, new Point2D(200, 0), 3).Valid);
        }

        [Fact]
        public void HierarchyAndHandleRange()
        {
            QuadTile64 t = new QuadTile64("031");
            // Level is the digit count and Number the last digit.
            Assert.Equal(3u, t.Level);
            Assert.Equal(1, t.Number);
            Assert.Equal("03", t.Parent.Name);
            Assert.Equal("0312", t.Childs[2].Name);
            Assert.Equal("4", QuadTile64.Root.Name);
            // A tile built from its handle has the same handle.
            Assert.Equal(t.UInt, new QuadTile64(t.UInt).UInt);
            Assert.False(new QuadTile64(QuadTile64.Root.UInt | 2).Valid);
            ulong child = t.Childs[3].Childs[0].UInt;
            // The handle of any descendant lies within the tile's MinUInt..MaxUInt, and a
            // sibling's does not.
            Assert.InRange(child, t.MinUInt, t.MaxUInt);
            Assert.NotInRange(new QuadTile64("032").UInt, t.MinUInt, t.MaxUInt);
        }

        [Fact]
        public void NeighboursCrossParentBorders()
        {
            QuadTile64 t = new QuadTile64("03");
            // Going east from "03" crosses from parent 0 into parent 1 and turns the last digit 3
            // into 2; going south crosses into parent 2 and turns 3 into 1.
            Assert.Equal("12", t.East.Name);
            Assert.Equal("21", t.South.Name);
            Assert.Equal("03", t.East.West.Name);
            Assert.Equal("03", t.South.North.Name);
            // "13" is the east child of the east parent, so nothing lies beyond it.
            Assert.True(new QuadTile64("13").IsEastest);
            Assert.False(t.IsEastest);
            Assert.True(new QuadTile64("23").IsSouthest);
            Assert.True(new QuadTile64("20").IsWestest);
            Assert.False(t.IsWestest);
        }

        [Fact]
        public void KeyFormatsConvert()
        {
            long id = QuadTile64.convertBing2ID("03");
            Assert.Equal("03", QuadTile64.getBingStringFromID(id));
            // Digit 0 adds nothing and digit 3 adds 1 to both x and y, giving x 1 and y 1 at zoom
            // 2.
            Assert.Equal("2/1/1", QuadTile64.getOSMStringFromID(id));
            QuadTile64.ToTileXY(new QuadTile64("03"), out int x, out int y, out int level);
            Assert.Equal(new[] { 1, 1, 2 }, new[] { x, y, level });
            Assert.Equal(3, QuadTile64.convertBing2ID("05"));
        }

        [Fact]
        public void HandlesFromBoxCoverTheBox()
        {
            ulong[] handles = QuadTile64.getHandlesFromBox(World, new Box2D(-10, -10, 10, 10), 1);
            // A ±10 box around the origin touches all four level-1 tiles.
            Assert.Equal(new[] { "0", "1", "2", "3" }, handles.Select(QuadTile64.GetName).OrderBy(s => s));
        }
    }

    public class RouteTests
    {
        static Route Graph()
        {
            Route r = new Route();
            void V(int id, double x, double y, params int[] edges) =>
                r.Vertices[id] = new RouteVertex { ID = id, Coordinate = new Point2D(x, y), OutEdges = new HashSet<int>(edges) };
            void E(int id, int s, int e, double len) => r.Edges[id] = new RouteEdge { ID = id, Start = s, End = e, Length = len };
            // Edges 10 (1 to 3, length 10), 12 (1 to 2, 1.5), 23 (2 to 3, 1.5), 14 (1 to 4, 1) and
            // 43 (4 to 3, 10); vertex 5 has no edges.
            V(1, 0, 0, 10, 12, 14); V(2, 1, 1, 12, 23); V(3, 2, 0, 10, 23, 43); V(4, 1, -5, 14, 43); V(5, 9, 9);
            E(10, 1, 3, 10); E(12, 1, 2, 1.5); E(23, 2, 3, 1.5); E(14, 1, 4, 1); E(43, 4, 3, 10);
            return r;
        }

        [Fact]
        public void ShortestRouteReturnsEdgesInOrder()
        {
            Route r = Graph();
            // Via vertex 2 costs 1.5 + 1.5 = 3, against 10 direct and 11 via vertex 4.
            Assert.Equal(new[] { 12, 23 }, r.Calculate(1, 3));
            // Edges are walked against their direction too.
            Assert.Equal(new[] { 23, 12 }, r.Calculate(3, 1));
            Assert.Equal(new[] { 14 }, r.Calculate(1, 4));
        }

        [Fact]
        public void NoRouteGivesEmptyList()
        {
            Route r = Graph();
            // Vertex 5 is unreachable and 99 does not exist; a route from a vertex to itself also
            // comes back empty.
            Assert.Empty(r.Calculate(1, 5));
            Assert.Empty(r.Calculate(1, 99));
            Assert.Empty(r.Calculate(1, 1));
        }
    }
}
