/*
 * Plain settable holder for one header column's display position, visibility and width.
 */
namespace DataExplorer
{
    public class HeaderColumnInfo
    {
        public int ViewOrder { get; set; }
        public bool IsVisible { get; set; }
        public double Width { get; set; }
    }
}
