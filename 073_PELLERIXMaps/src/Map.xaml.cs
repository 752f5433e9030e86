namespace PELLERIX.Maps
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.topografix.com/GPX/1/1")]
    public enum fixType
    {
        /// <remarks/>
        none,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2d")]
        Item2d,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3d")]
        Item3d,

        /// <remarks/>
        dgps,

        /// <remarks/>
        pps,
    }

    public enum MouseAction { MoveMap, AddPointBegin, AddPointEnd, AddPointBetween, NewPoint, NewTextPoint, AddRoutePoint, RangeSelection, NewSign, NewCircle, SetPosition, NewLine, NewPolygon, NewPushpin, NewRouteNetwork, NewImagePoint, None = MoveMap };
    public enum MapStyle { Aerial, AerialWithLabels, Birdseye, BirdseyeWithLabels, Road, AerialWithLabelsOnDemand, RoadOnDemand };
}
