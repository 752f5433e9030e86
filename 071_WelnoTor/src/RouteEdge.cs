/*
 * An edge between the vertex IDs Start and End, whose Length is the cost Calculate adds.
 */
using WelnoTor;

namespace WelnoTor
{
    public struct RouteEdge
    {
        public int ID { get; set; }
        public int Start { get; set; }
        public int End { get; set; }
        public double Length { get; set; }
    }
}
