/*
 * XmlSerializer classes for reading and writing GPX files. A document holds metadata bounds, way
 * points and tracks, and each track holds segments of track points. Way points and track points
 * share one type. Extension elements are kept as raw XML.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace PELLERIX.Maps
{
	// GPX 1.1 document classes (namespace http://www.topografix.com/GPX/1/1, in the schema's
	// element order) with the members that LoadGPXFiles and SaveGPXFile use; fixType beside
	// them is in Map.xaml.cs.

	[XmlType(Namespace = "http://www.topografix.com/GPX/1/1")]
	[XmlRoot("gpx", Namespace = "http://www.topografix.com/GPX/1/1", IsNullable = false)]
	public class gpxType
	{
		public metadataType metadata;

		/// <summary>
		/// XmlElement on an array writes each entry as a repeated element directly under its
		/// parent, with no wrapper element.
		/// </summary>
		[XmlElement("wpt")]
		public wptType[] wpt;

		[XmlElement("trk")]
		public trkType[] trk;

		[XmlAttribute]
		public string version = "1.1";

		[XmlAttribute]
		public string creator;
	}

	[XmlType(Namespace = "http://www.topografix.com/GPX/1/1")]
	public class metadataType
	{
		public boundsType bounds;
	}

	[XmlType(Namespace = "http://www.topografix.com/GPX/1/1")]
	public class boundsType
	{
		[XmlAttribute]
		public decimal minlat;
		[XmlAttribute]
		public decimal minlon;
		[XmlAttribute]
		public decimal maxlat;
		[XmlAttribute]
		public decimal maxlon;
	}

	[XmlType(Namespace = "http://www.topografix.com/GPX/1/1")]
	public class wptType
	{
		public decimal ele;
		/// <summary>
		/// XmlSerializer writes ele only while eleSpecified is true, and sets eleSpecified when
		/// reading finds ele; time works the same way.
		/// </summary>
		[XmlIgnore]
		public bool eleSpecified;

		public DateTime time;
		[XmlIgnore]
		public bool timeSpecified;

		public string name;

		public extensionsType extensions;

		[XmlAttribute]
		public decimal lat;
		[XmlAttribute]
		public decimal lon;
	}

	[XmlType(Namespace = "http://www.topografix.com/GPX/1/1")]
	public class trkType
	{
		public string name;

		public extensionsType extensions;

		[XmlElement("trkseg")]
		public trksegType[] trkseg;
	}

	[XmlType(Namespace = "http://www.topografix.com/GPX/1/1")]
	public class trksegType
	{
		[XmlElement("trkpt")]
		public wptType[] trkpt;

		public extensionsType extensions;
	}

	/// <summary>
	/// Elements of other namespaces (the map's own GPX extension values).
	/// </summary>
	[XmlType(Namespace = "http://www.topografix.com/GPX/1/1")]
	public class extensionsType
	{
		/// <summary>
		/// Collects every child element that no member maps, so the extension values survive
		/// reading.
		/// </summary>
		[XmlAnyElement]
		public XmlElement[] Any;
	}
}
