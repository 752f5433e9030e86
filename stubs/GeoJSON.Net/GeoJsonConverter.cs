// Stand-in for the GeoJSON.Net library (not served): writes and reads its objects as GeoJSON
// text through Newtonsoft.Json. A text whose "type" is not the one asked for is refused.
using System;
using System.Collections.Generic;
using System.Linq;
using GeoJSON.Net.Feature;
using GeoJSON.Net.Geometry;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GeoJSON.Net.Converters
{
	public class GeoJsonConverter : JsonConverter
	{
		public override bool CanConvert(Type objectType)
		{
			return typeof(GeoJSONObject).IsAssignableFrom(objectType) || objectType == typeof(IGeometryObject);
		}

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			ToToken((GeoJSONObject)value, serializer).WriteTo(writer);
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			if (reader.TokenType == JsonToken.Null)
				return null;
			object result = FromToken(JObject.Load(reader));
			if (!objectType.IsInstanceOfType(result))
				throw new JsonSerializationException("GeoJSON object of type " + ((GeoJSONObject)result).Type + " is no " + objectType.Name + ".");
			return result;
		}

		static JToken ToToken(GeoJSONObject value, JsonSerializer serializer)
		{
			if (value == null)
				return JValue.CreateNull();
			var o = new JObject { ["type"] = value.Type.ToString() };
			switch (value)
			{
				case Geometry.Point p:
					o["coordinates"] = Write(p.Coordinates);
					break;
				case MultiPoint mp:
					o["coordinates"] = new JArray(mp.Coordinates.Select(p => Write(p.Coordinates)));
					break;
				case LineString ls:
					o["coordinates"] = new JArray(ls.Coordinates.Select(Write));
					break;
				case Polygon pg:
					o["coordinates"] = new JArray(pg.Coordinates.Select(r => new JArray(r.Coordinates.Select(Write))));
					break;
				case Feature.Feature f:
					if (f.Id != null)
						o["id"] = f.Id;
					o["geometry"] = ToToken((GeoJSONObject)f.Geometry, serializer);
					o["properties"] = JObject.FromObject(f.Properties, serializer);
					break;
				case FeatureCollection fc:
					o["features"] = new JArray(fc.Features.Select(f => ToToken(f, serializer)));
					break;
			}
			return o;
		}

		static JArray Write(IPosition p)
		{
			var a = new JArray(p.Longitude, p.Latitude);
			if (p.Altitude.HasValue)
				a.Add(p.Altitude.Value);
			return a;
		}

		static IPosition ReadPosition(JToken t)
		{
			var a = (JArray)t;
			if (a.Count < 2)
				throw new JsonSerializationException("A GeoJSON position needs two or three numbers.");
			return new Position((double)a[1], (double)a[0], a.Count > 2 ? (double?)a[2] : null);
		}

		static GeoJSONObject FromToken(JObject o)
		{
			string type = (string)o["type"];
			JToken c = o["coordinates"];
			switch (type)
			{
				case "Point":
					return new Geometry.Point(ReadPosition(c));
				case "MultiPoint":
					return new MultiPoint(c.Select(p => new Geometry.Point(ReadPosition(p))));
				case "LineString":
					return new LineString(c.Select(ReadPosition));
				case "Polygon":
					return new Polygon(c.Select(r => new LineString(r.Select(ReadPosition))));
				case "Feature":
					JToken g = o["geometry"];
					var props = new Dictionary<string, object>();
					if (o["properties"] is JObject po)
						foreach (var kv in po)
							props[kv.Key] = kv.Value is JValue v ? v.Value : (object)kv.Value;
					return new Feature.Feature(g is JObject go ? (IGeometryObject)FromToken(go) : null, props, (string)o["id"]);
				case "FeatureCollection":
					return new FeatureCollection(((JArray)o["features"]).Select(f => (Feature.Feature)FromToken((JObject)f)).ToList());
				// Only the six types modelled here can be read. MultiLineString, MultiPolygon and
				// GeometryCollection end here with an exception, while GeoJSON.Net reads them.
				default:
					throw new JsonSerializationException("Unknown GeoJSON type '" + type + "'.");
			}
		}
	}
}
