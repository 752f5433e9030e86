/*
 * A graph vertex: Coordinate feeds the distance estimate, and OutEdges holds the IDs of edges to
 * follow.
 */
using System.Collections.Generic;

namespace WelnoTor
{
    public struct RouteVertex
    {
        public int ID { get; set; }
        public Point2D Coordinate { get; set; }
        public HashSet<int> OutEdges { get; set; }
    }
}
