/*
 * Finds a path between two vertices of a graph held in two dictionaries keyed by ID: vertices list
 * the IDs of their edges, and edges name both endpoints. Calculate runs A*, ordering a list kept
 * sorted as the priority queue by the cost so far plus the straight-line distance from a vertex's
 * Coordinate to the target. Per-vertex VertexInfo records the best cost, parent and incoming edge.
 * The answer is the list of edge IDs from start to end, rebuilt by following parents back from
 * end.
 */
using System.Collections.Generic;
using System.Linq;
using WelnoTor;

namespace WelnoTor
{
    public class Route
    {
        public Dictionary<int, RouteVertex> Vertices
        {
            get
            {
                return _vertices;
            }
            set
            {
                this._vertices = value;
            }
        }

        public Dictionary<int, RouteEdge> Edges
        { get { return _edges; } set { this._edges = value; } }

        private Dictionary<int, RouteVertex> _vertices = new Dictionary<int, RouteVertex>();
        private Dictionary<int, RouteEdge> _edges = new Dictionary<int, RouteEdge>();
        public Route()
        {
        }

        /// <summary>
        /// Resolves the vertex's edge IDs to edges, skipping IDs not present in Edges. An unknown
        /// vertex gives an empty list.
        /// </summary>
        private List<RouteEdge> GetOutEdges(int vID)
        {
            List<RouteEdge> list = new List<RouteEdge>();
            if (_vertices.ContainsKey(vID))
            {
                RouteVertex rv = _vertices[vID];
                foreach (int id in rv.OutEdges)
                {
                    if (_edges.ContainsKey(id))
                    {
                        list.Add(_edges[id]);
                    }
                }
            }
            return list;
        }

        private double GetDistance(Point2D p1, Point2D p2)
        {
            return (p2 - p1).getNorm();
        }

        /// <summary>
        /// Returns edge IDs in travel order, or an empty list when either vertex is missing, end
        /// cannot be reached, or start equals end. Every endpoint of a followed edge must be a key
        /// in Vertices, because its Coordinate is read through the indexer.
        /// </summary>
        public List<int> Calculate(int start, int end)
        {
            if (_vertices.ContainsKey(end) && _vertices.ContainsKey(start))
            {
                Point2D ep = _vertices[end].Coordinate;
                Dictionary<int, VertexInfo> vInfo = new Dictionary<int, VertexInfo>();
                vInfo[start] = new VertexInfo() { Satisfaction = 0.0, SatisfactionQueue = 0.0, Parent = start, VertexInHeap = true };
                List<VertexHeapValue> pq = new List<VertexHeapValue>();
                // The start's queue value is never compared, since it is the only entry.
                pq.Add(new VertexHeapValue() { ID = start, SatisfactionQueue = double.MaxValue });
                while (pq.Count() > 0)
                {
                    // The list is kept sorted, so index 0 holds the lowest cost plus distance.
                    VertexHeapValue h = pq[0];
                    pq.RemoveAt(0);
                    int i = h.ID;
                    vInfo[i].VertexInHeap = false;
                    if (i == end)
                    {
                        break;
                    }
                    foreach (RouteEdge e in GetOutEdges(i))
                    {
                        int ni;
                        // Edges are followed in either direction: the neighbor is whichever end is
                        // not the current vertex.
                        if (e.Start == i)
                        {
                            ni = e.End;
                        }
                        else
                        {
                            ni = e.Start;
                        }
                        Point2D vp = _vertices[ni].Coordinate;
                        double length = e.Length;
                        double newSatisfaction = vInfo[i].Satisfaction + length;
                        // A new VertexInfo starts at cost double.MaxValue, so the first path found
                        // to a vertex always counts as an improvement.
                        if (!vInfo.ContainsKey(ni))
                        {
                            vInfo[ni] = new VertexInfo();
                        }
                        if (newSatisfaction < vInfo[ni].Satisfaction)
                        {
                            double distance = GetDistance(vp, ep);
                            vInfo[ni].Satisfaction = newSatisfaction;
                            vInfo[ni].DistanceToTarget = distance;
                            double satisfactionQueue = newSatisfaction + distance;
                            vInfo[ni].SatisfactionQueue = satisfactionQueue;
                            // VertexHeapValue is a class, so changing the found entry updates the
                            // queued item itself before the list is re-sorted. A vertex already
                            // taken from the queue is added again when a cheaper path reaches it.
                            if (vInfo[ni].VertexInHeap)
                            {
                                foreach (VertexHeapValue vh in pq)
                                {
                                    if (vh.ID == ni)
                                    {
                                        vh.SatisfactionQueue = satisfactionQueue;
                                        break;
                                    }
                                }
                                pq.Sort();
                            }
                            else
                            {
                                h = new VertexHeapValue();
                                h.ID = ni;
                                h.SatisfactionQueue = satisfactionQueue;
                                pq.Add(h);
                                pq.Sort();
                                vInfo[ni].VertexInHeap = true;
                            }
                            vInfo[ni].Parent = i;
                            vInfo[ni].Edge = e.ID;
                        }
                    }
                }
                if (!vInfo.ContainsKey(end))
                {
                    return new List<int>();
                }
                List<int> vList = new List<int>();
                int ID = end;
                // Walks parents from end until it reaches start, whose parent is itself; start is
                // not added. When start equals end the list holds only start, whose Edge is -1, so
                // no edge is returned.
                do
                {
                    vList.Add(ID);
                    ID = vInfo[ID].Parent;
                } while (vInfo[ID].Parent != ID);
                List<int> ret = new List<int>();
                for (int i = vList.Count - 1; i >= 0; i--)
                {
                    // Skips entries with no incoming edge.
                    if (vInfo[vList[i]].Edge > -1)
                    {
                        ret.Add(vInfo[vList[i]].Edge);
                    }
                }
                return ret;
            }
            return new List<int>();
        }
        /// <summary>
        /// Queue entry ordered by SatisfactionQueue through CompareTo, which List.Sort uses.
        /// </summary>
        private class VertexHeapValue : System.IComparable<VertexHeapValue>
        {
            public int ID { get; set; }
            public double SatisfactionQueue { get; set; }

            public int CompareTo(VertexHeapValue b)
            {
                return SatisfactionQueue.CompareTo(b.SatisfactionQueue);
            }
        }
        /// <summary>
        /// The defaults mark a vertex as unreached: Parent and Edge are -1 and the costs are
        /// double.MaxValue.
        /// </summary>
        private class VertexInfo
        {
            public bool VertexInHeap { get; set; }
            public int Parent { get; set; } = -1;
            public double Satisfaction { get; set; } = double.MaxValue;
            public double SatisfactionQueue { get; set; } = double.MaxValue;
            public int Edge { get; set; } = -1;
            public double DistanceToTarget { get; set; } = double.MaxValue;
        }
    }
}
