/*
 * Declares enums for undo bookkeeping and shape styles. UndoProperties names the keys under which
 * geo objects record earlier property values with StoreValue and read them back in DoRestore, as
 * PointObject does for Fill, HoverFill and Point.
 */
namespace PELLERIX.Maps
{
    /// <summary>
    /// Kinds of operation on object lists, named for undo handling.
    /// </summary>
    internal enum UndoObjectListOperation
    {
        Add,
        Insert,
        Remove,
        Changed,
        ReplacedList
    }

    internal enum UndoProperties
    {
        Caption,
        Stroke,
        StrokeThickness,
        SelectedStroke,
        SelectedStrokeThickness,
        Fill,
        HoverFill,
        SelectedFill,
        POISize,
        Point,
        Time,
        ShapeType,
        Distance,
        Speed,
        Source,
        ImageSize,
        Scale,
        Center,
        Outline,
        ShowBackground,
        StartPointID,
        EndPointID,
        LineRangeStrokeThickness,
        ShowStartAndEndPoints,
        EditPointStroke,
        EditPointStrokeThickness,
        EditPointSelectedStroke,
        EditPointSelectedFill,
        EditPointSelectedStrokeThickness,
        EditPointFill,
        EditPointHoverFill,
        Start,
        End,
        Type,
        MarkerColor,
        Radius,
        ShowCenter
    }
}

namespace PELLERIX.Maps.GeoObjects
{
    public enum ShapeTypes
    {
        Square,
        Circle,
        Star,
        Triangle,
        Octagon
    }
}
