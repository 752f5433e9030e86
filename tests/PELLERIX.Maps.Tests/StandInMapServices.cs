// Stand-in for the map REST services (locations, routes, elevations, imagery metadata; also the
// place searches of the two other geocoding back ends), which are not here. It answers in their XML form on the loopback address that App.config names: places
// come from a small gazetteer, a route is the straight line between the way points with its
// great-circle length, a height is worked out from the position, and a key "bad" is refused.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace PELLERIX.Maps.Tests
{
	/// <summary>
	/// The constructor opens the listener, and a background thread then serves one request at a
	/// time until Dispose stops it.
	/// </summary>
	public sealed class StandInMapServices : IDisposable
	{
		/// <summary>
		/// This must match the server address the client reads from App.config, and HttpListener
		/// requires the trailing slash on a prefix.
		/// </summary>
		public const string Prefix = "http://127.0.0.1:48611/";
		/// <summary>
		/// All replies use this XML namespace except the search and address answers for the other
		/// backends, which carry none.
		/// </summary>
		static readonly XNamespace ns = "http://schemas.microsoft.com/search/local/ws/rest/v1";

		/// <summary>
		/// Forward searches match a name substring regardless of case, and reverse searches pick
		/// the nearest entry by squared degree distance.
		/// </summary>
		public static readonly (string Name, string Locality, double Lat, double Lon)[] Places =
		{
			("Place d'Armes, Luxembourg", "Luxembourg", 49.6116, 6.1300),
			("Marktplatz, Trier", "Trier", 49.7566, 6.6414),
			("Place Stanislas, Nancy", "Nancy", 48.6936, 6.1832),
		};

		readonly HttpListener listener = new HttpListener();
		readonly Thread worker;
		/// <summary>
		/// The worker thread writes this and tests read it after a call returns. It keeps the raw
		/// query string with its leading '?'.
		/// </summary>
		public string LastQuery;

		public StandInMapServices()
		{
			listener.Prefixes.Add(Prefix);
			listener.Start();
			// As a background thread it cannot keep the process alive if Dispose is never called.
			worker = new Thread(Serve) { IsBackground = true };
			worker.Start();
		}

		public static double Height(double lat, double lon)
		{
			// For example, latitude 49.61 and longitude 6.13 give round(4961 + 61.3) = 5022.
			return Math.Round(100 * lat + 10 * lon);
		}

		void Serve()
		{
			// Stop makes GetContext throw, and the catch turns that into the end of the loop.
			while (listener.IsListening)
			{
				HttpListenerContext c;
				try { c = listener.GetContext(); }
				catch (Exception) { return; }
				// It is recorded before answering, so it is set even for requests that end in an
				// error reply.
				LastQuery = c.Request.Url.Query;
				// The body is read for every request, but only the elevation list uses it.
				string body = new StreamReader(c.Request.InputStream).ReadToEnd();
				XElement answer;
				// Any failure while building the answer, such as a missing parameter, a bad number
				// or a short path, becomes a reply with status 400 rather than ending the thread.
				try { answer = Answer(c.Request.Url.AbsolutePath, c.Request.QueryString, body); }
				catch (Exception) { answer = Reply(400); }
				// The HTTP status stays at its default of 200, so success or failure is shown only
				// in the StatusCode element.
				byte[] data = Encoding.UTF8.GetBytes(answer.ToString());
				c.Response.ContentType = "application/xml";
				c.Response.OutputStream.Write(data, 0, data.Length);
				c.Response.Close();
			}
		}

		XElement Answer(string path, System.Collections.Specialized.NameValueCollection q, string body)
		{
			// The key is checked first, so a refused key gets 401 on every path.
			if (q["key"] == "bad")
				return Reply(401);
			string[] parts = path.Trim('/').Split('/');
			// When neither q nor location is given, found is null and the two search branches
			// below throw, which the caller turns into 400.
			var matches = q["q"] ?? q["location"];
			var found = matches == null ? null : Places.Where(p => p.Name.IndexOf(matches, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
			// EndsWith lets any path ending in /search get this answer.
			if (path.EndsWith("/search"))
				return new XElement("searchresults", found.Select(p => new XElement("place",
					new XAttribute("lat", p.Lat), new XAttribute("lon", p.Lon), new XAttribute("display_name", p.Name),
					new XElement("road", p.Name.Split(',')[0]), new XElement("city", p.Locality))));
			if (path == "/geocoding/v1/address")
				return new XElement("response", new XElement("info", new XElement("statusCode", 0)),
					new XElement("results", new XElement("result", new XElement("locations", found.Select(p => new XElement("location",
						new XElement("street", p.Name.Split(',')[0]), new XElement("adminArea5", p.Locality), new XElement("adminArea1", "EU"),
						new XElement("latLng", new XElement("lat", p.Lat), new XElement("lng", p.Lon))))))));
			if (path.StartsWith("/REST/v1/Locations/"))
			{
				// The fourth path part is "lat,lon", so Locations/49.75,6.64 picks Trier as the
				// nearest entry.
				double[] ll = parts[3].Split(',').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
				var p = Places.OrderBy(x => Math.Pow(x.Lat - ll[0], 2) + Math.Pow(x.Lon - ll[1], 2)).First();
				return Reply(200, Location(p));
			}
			if (path == "/REST/v1/Locations")
				return Reply(200, Places.Where(p => p.Name.IndexOf(q["q"], StringComparison.OrdinalIgnoreCase) >= 0).Select(Location).ToArray());
			// The comparison is ordinal, so the client must request exactly this path, with the
			// capital V.
			if (path == "/REST/V1/Routes/Driving")
				return Reply(200, Route(Pos(q["wp.0"]), Pos(q["wp.1"]), q["travelMode"]));
			if (path == "/REST/v1/Elevation/List")
			{
				// The body must start with points= and then flat latitude,longitude pairs. For
				// example, points=49.61,6.13,49.75,6.64 yields two heights, and integer division
				// drops an odd trailing number.
				double[] v = body.Substring("points=".Length).Split(',').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
				var heights = Enumerable.Range(0, v.Length / 2).Select(i => new XElement(ns + "int", Height(v[2 * i], v[2 * i + 1])));
				return Reply(200, new XElement(ns + "ElevationData", new XElement(ns + "Elevations", heights)));
			}
			if (path.StartsWith("/REST/v1/Imagery/Metadata/"))
			{
				var md = new XElement(ns + "ImageryMetadata",
					new XElement(ns + "ImageUrl", "http://{subdomain}.tiles.example/" + parts[4].ToLowerInvariant() + "/{quadkey}.jpeg?mkt={culture}"),
					new XElement(ns + "ImageUrlSubdomains", new XElement(ns + "string", "t0"), new XElement(ns + "string", "t1")),
					new XElement(ns + "ImageWidth", 256), new XElement(ns + "ImageHeight", 256),
					new XElement(ns + "ZoomMin", 1), new XElement(ns + "ZoomMax", 19));
				// Providers are added only when include equals ImageryProviders in exactly this
				// case.
				if (q["include"] == "ImageryProviders")
					md.Add(new XElement(ns + "ImageryProvider", new XElement(ns + "Attribution", "© Stand-in"),
						new XElement(ns + "CoverageArea", new XElement(ns + "ZoomMin", 1), new XElement(ns + "ZoomMax", 19), Box(-90, -180, 90, 180))));
				return Reply(200, md);
			}
			return Reply(404);
		}

		static (double Lat, double Lon) Pos(string s)
		{
			var v = s.Split(',').Select(x => double.Parse(x, CultureInfo.InvariantCulture)).ToArray();
			return (v[0], v[1]);
		}

		static XElement Route((double Lat, double Lon) a, (double Lat, double Lon) b, string mode)
		{
			const int steps = 4;
			// This is the spherical law of cosines on a 6371 km radius. Math.Min clamps rounding
			// that lands just above 1, where Acos would return NaN, as for identical way points.
			double km = 6371 * Math.Acos(Math.Min(1, Math.Sin(Rad(a.Lat)) * Math.Sin(Rad(b.Lat)) + Math.Cos(Rad(a.Lat)) * Math.Cos(Rad(b.Lat)) * Math.Cos(Rad(b.Lon - a.Lon))));
			// Any mode other than Walking, including none, travels at 60 km/h.
			double speed = mode == "Walking" ? 5 : 60;
			// Linear interpolation in degrees gives steps + 1 points, with both ends included.
			var points = Enumerable.Range(0, steps + 1).Select(i => new XElement(ns + "Point",
				new XElement(ns + "Latitude", a.Lat + (b.Lat - a.Lat) * i / steps), new XElement(ns + "Longitude", a.Lon + (b.Lon - a.Lon) * i / steps)));
			return new XElement(ns + "Route", new XElement(ns + "Id", "route-1"),
				Box(Math.Min(a.Lat, b.Lat), Math.Min(a.Lon, b.Lon), Math.Max(a.Lat, b.Lat), Math.Max(a.Lon, b.Lon)),
				new XElement(ns + "DistanceUnit", "Kilometer"), new XElement(ns + "DurationUnit", "Second"),
				new XElement(ns + "TravelDistance", km), new XElement(ns + "TravelDuration", (int)(km / speed * 3600)),
				new XElement(ns + "TravelDurationTraffic", (int)(km / speed * 3600)),
				new XElement(ns + "RoutePath", new XElement(ns + "Line", points)));
		}

		static double Rad(double d) => d * Math.PI / 180;

		static XElement Location((string Name, string Locality, double Lat, double Lon) p)
		{
			// The bounding box reaches 0.01 degree on each side of the place.
			return new XElement(ns + "Location", new XElement(ns + "Name", p.Name),
				new XElement(ns + "Point", new XElement(ns + "Latitude", p.Lat), new XElement(ns + "Longitude", p.Lon)),
				Box(p.Lat - 0.01, p.Lon - 0.01, p.Lat + 0.01, p.Lon + 0.01),
				new XElement(ns + "EntityType", "Address"),
				new XElement(ns + "Address", new XElement(ns + "FormattedAddress", p.Name), new XElement(ns + "Locality", p.Locality)),
				new XElement(ns + "Confidence", "High"));
		}

		static XElement Box(double s, double w, double n, double e)
		{
			return new XElement(ns + "BoundingBox", new XElement(ns + "SouthLatitude", s), new XElement(ns + "WestLongitude", w),
				new XElement(ns + "NorthLatitude", n), new XElement(ns + "EastLongitude", e));
		}

		static XElement Reply(int status, params XElement[] resources)
		{
			// Every reply, including an error reply with no resources, gets the same logo URI and
			// this Response/ResourceSets/ResourceSet/Resources nesting.
			return new XElement(ns + "Response", new XElement(ns + "BrandLogoUri", "http://127.0.0.1/logo.png"),
				new XElement(ns + "StatusCode", status),
				new XElement(ns + "ResourceSets", new XElement(ns + "ResourceSet", new XElement(ns + "Resources", resources))));
		}

		public void Dispose()
		{
			// Stop ends the worker's GetContext, and Close then releases the listener.
			listener.Stop();
			listener.Close();
		}
	}
}
