// Stand-in for the GeoJSON.Net library (not served): the GeoJSON objects that 073 builds and
// reads (Point, MultiPoint, LineString, Polygon, Feature, FeatureCollection). They are written
// and read as GeoJSON text (RFC 7946: positions are longitude, latitude[, altitude]) through
// Newtonsoft.Json by GeoJsonConverter.
using System;
using System.Collections.Generic;
using System.Linq;
using GeoJSON.Net.Converters;
using GeoJSON.Net.Geometry;
using Newtonsoft.Json;

namespace GeoJSON.Net
{
	public enum GeoJSONObjectType
	{
		Point,
		MultiPoint,
		LineString,
		MultiLineString,
		Polygon,
		MultiPolygon,
		GeometryCollection,
		Feature,
		FeatureCollection
	}

	/// <summary>
	/// GeoJSON.Net's GeoJSONObject also carries bounding boxes and a coordinate reference system.
	/// This stub has only Type.
	/// </summary>
	public abstract class GeoJSONObject
	{
		public abstract GeoJSONObjectType Type { get; }
	}
}

namespace GeoJSON.Net.Geometry
{
	public interface IPosition
	{
		double Latitude { get; }
		double Longitude { get; }
		double? Altitude { get; }
	}

	public class Position : IPosition
	{
		public Position(double latitude, double longitude, double? altitude = null)
		{
			Latitude = latitude;
			Longitude = longitude;
			Altitude = altitude;
		}

		public double Latitude { get; }
		public double Longitude { get; }
		public double? Altitude { get; }
	}

	public interface IGeometryObject
	{
		GeoJSONObjectType Type { get; }
	}

	[JsonConverter(typeof(GeoJsonConverter))]
	public class Point : GeoJSONObject, IGeometryObject
	{
		public Point(IPosition coordinates)
		{
			Coordinates = coordinates ?? throw new ArgumentNullException(nameof(coordinates));
		}

		public override GeoJSONObjectType Type => GeoJSONObjectType.Point;
		public IPosition Coordinates { get; }
	}

	[JsonConverter(typeof(GeoJsonConverter))]
	public class MultiPoint : GeoJSONObject, IGeometryObject
	{
		public MultiPoint(IEnumerable<Point> coordinates)
		{
			Coordinates = coordinates.ToList().AsReadOnly();
		}

		public override GeoJSONObjectType Type => GeoJSONObjectType.MultiPoint;
		public IReadOnlyList<Point> Coordinates { get; }
	}

	[JsonConverter(typeof(GeoJsonConverter))]
	public class LineString : GeoJSONObject, IGeometryObject
	{
		public LineString(IEnumerable<IPosition> coordinates)
		{
			Coordinates = coordinates.ToList().AsReadOnly();
			if (Coordinates.Count < 2)
				throw new ArgumentOutOfRangeException(nameof(coordinates), "A LineString needs two or more positions.");
		}

		public override GeoJSONObjectType Type => GeoJSONObjectType.LineString;
		public IReadOnlyList<IPosition> Coordinates { get; }
	}

	[JsonConverter(typeof(GeoJsonConverter))]
	public class Polygon : GeoJSONObject, IGeometryObject
	{
		/// <summary>
		/// GeoJSON.Net's Polygon throws ArgumentException unless every ring is a closed LineString
		/// of four or more positions. This stub accepts any rings, so an open or short ring passes
		/// and is written out as given.
		/// </summary>
		public Polygon(IEnumerable<LineString> coordinates)
		{
			Coordinates = coordinates.ToList().AsReadOnly();
		}

		public override GeoJSONObjectType Type => GeoJSONObjectType.Polygon;
		public IReadOnlyList<LineString> Coordinates { get; }
	}
}

namespace GeoJSON.Net.Feature
{
	[JsonConverter(typeof(GeoJsonConverter))]
	public class Feature : GeoJSONObject
	{
		public Feature(IGeometryObject geometry, IDictionary<string, object> properties = null, string id = null)
		{
			Geometry = geometry;
			Properties = properties != null ? new Dictionary<string, object>(properties) : new Dictionary<string, object>();
			Id = id;
		}

		public override GeoJSONObjectType Type => GeoJSONObjectType.Feature;
		public IGeometryObject Geometry { get; }
		public IDictionary<string, object> Properties { get; }
		public string Id { get; }
	}

	[JsonConverter(typeof(GeoJsonConverter))]
	public class FeatureCollection : GeoJSONObject
	{
		public FeatureCollection() : this(new List<Feature>())
		{
		}

		public FeatureCollection(List<Feature> features)
		{
			Features = features ?? throw new ArgumentNullException(nameof(features));
		}

		public override GeoJSONObjectType Type => GeoJSONObjectType.FeatureCollection;
		public List<Feature> Features { get; }
	}
}

namespace GeoJSON.Net.Geometry.Extensions
{
	/// <summary>Holds the namespace that 073 imports; it calls nothing of it.</summary>
	public static class GeometryExtensions
	{
	}
}
