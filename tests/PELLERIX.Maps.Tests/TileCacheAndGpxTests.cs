/*
 * Tests a disk-backed map tile cache and round-trips a GPX document through XmlSerializer. xUnit
 * makes a new instance of the class for each test, so each test gets its own temp folder, and
 * Dispose deletes that folder afterwards. The cache test stores, misses and replaces tiles keyed
 * by layer, tile id and culture. It then checks that temp files can be read by a second cache over
 * the same folder, and that a disposed cache returns nothing. The GPX test writes metadata bounds,
 * a waypoint and a track with an extension element to a temp file, reads them back, and checks
 * values and the optional-value flags.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Xunit;

namespace PELLERIX.Maps.Tests
{
	public class TileCacheAndGpxTests : IDisposable
	{
		/// <summary>
		/// The "N" format gives 32 hex digits with no hyphens, so each test instance gets a folder
		/// name no other run shares.
		/// </summary>
		readonly string folder = Path.Combine(Path.GetTempPath(), "maps-cache-" + Guid.NewGuid().ToString("N"));

		public void Dispose()
		{
			// The check matters when a test never made the folder, since Directory.Delete throws
			// on a missing path; the recursive flag removes whatever tile and temp files the cache
			// wrote.
			if (Directory.Exists(folder))
				Directory.Delete(folder, true);
		}

		[Fact]
		public void Tiles_are_kept_per_layer_and_culture_and_a_no_tile_replaces_the_tile()
		{
			var cache = new MapCaching(folder);
			bool noTile;
			// A tile that was never stored comes back null with noTile false, which is what tells
			// it apart from a stored no-tile marker later on.
			Assert.Null(cache.GetTile("Aerial", "120", "de-DE", out noTile));
			Assert.False(noTile);

			cache.SetTile("Aerial", "120", "de-DE", new byte[] { 1, 2, 3 }, false);
			Assert.Equal(new byte[] { 1, 2, 3 }, cache.GetTile("Aerial", "120", "de-DE", out noTile));
			// The culture is part of the key: the same layer and tile id under "en-US" misses.
			Assert.Null(cache.GetTile("Aerial", "120", "en-US", out noTile));
			Assert.Null(cache.GetTile("Aerial_overlay", "120", "de-DE", out noTile));

			// Storing null with the flag set replaces the stored bytes, so the next read gives
			// null with noTile true instead of the old three bytes.
			cache.SetTile("Aerial", "120", "de-DE", null, true);
			Assert.Null(cache.GetTile("Aerial", "120", "de-DE", out noTile));
			Assert.True(noTile);

			cache.SetTempFile("Aerial_de-DE.xml", new byte[] { 7 });
			// A fresh MapCaching over the same folder reads the temp file, so temp files are
			// looked up in the folder and not only in the instance that wrote them.
			Assert.Equal(new byte[] { 7 }, new MapCaching(folder).GetTempFile("Aerial_de-DE.xml"));
			cache.Dispose();
			// After Dispose the cache reports itself closed, and GetTempFile returns null instead
			// of throwing.
			Assert.False(cache.IsOpen());
			Assert.Null(cache.GetTempFile("Aerial_de-DE.xml"));
		}

		[Fact]
		public void Gpx_file_with_waypoint_and_track_round_trips()
		{
			var doc = new XmlDocument();
			// The element is created in the map's GPX extension namespace so it travels inside
			// extensions.Any; its text is compared as a plain string after the round trip.
			XmlElement stroke = doc.CreateElement("Stroke", Map.GPXExtensionNamespace);
			stroke.InnerText = "4294901760";
			// XmlSerializer writes an optional value-type member only when its matching Specified
			// flag is true, so the first track point carries a time and the waypoint an elevation,
			// while the second track point leaves both unset.
			var gpx = new gpxType
			{
				creator = "PELLERIX.Maps4",
				metadata = new metadataType { bounds = new boundsType { minlat = 49.6m, minlon = 6.1m, maxlat = 49.8m, maxlon = 6.7m } },
				wpt = new[] { new wptType { lat = 49.6116m, lon = 6.13m, name = "Place d'Armes", ele = 300m, eleSpecified = true } },
				trk = new[] { new trkType { name = "Tour", extensions = new extensionsType { Any = new[] { stroke } },
					trkseg = new[] { new trksegType { trkpt = new[] {
						new wptType { lat = 49.6116m, lon = 6.13m, time = new DateTime(2024, 5, 1, 8, 0, 0, DateTimeKind.Utc), timeSpecified = true },
						new wptType { lat = 49.7566m, lon = 6.6414m } } } } } }
			};
			// The GPX file lives outside the per-test folder, so the finally block deletes it even
			// when an assertion fails.
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".gpx");
			try
			{
				var serializer = new XmlSerializer(typeof(gpxType));
				using (var w = new StreamWriter(file))
					serializer.Serialize(w, gpx);
				// The object never sets a namespace, so the GPX 1.1 default namespace in the
				// output comes from gpxType's own serialization attributes.
				Assert.Contains("xmlns=\"http://www.topografix.com/GPX/1/1\"", File.ReadAllText(file));

				gpxType back;
				using (var r = new StreamReader(file))
					back = (gpxType)serializer.Deserialize(r);
				// version is not set on the object above, so the "1.1" read back comes from
				// gpxType itself.
				Assert.Equal("1.1", back.version);
				Assert.Equal(6.7m, back.metadata.bounds.maxlon);
				Assert.True(back.wpt[0].eleSpecified);
				Assert.Equal(300m, back.wpt[0].ele);
				wptType[] pts = back.trk[0].trkseg[0].trkpt;
				Assert.Equal(2, pts.Length);
				// After reading, a Specified flag is true only where the element was present in
				// the file, so the second point's missing time and elevation come back false.
				Assert.True(pts[0].timeSpecified);
				Assert.False(pts[1].timeSpecified);
				Assert.False(pts[1].eleSpecified);
				Assert.Equal(6.6414m, pts[1].lon);
				// Assert.Single fails on zero or several elements and returns the only one, here
				// the Stroke extension with its text unchanged.
				XmlElement ext = Assert.Single(back.trk[0].extensions.Any);
				Assert.Equal("Stroke", ext.LocalName);
				Assert.Equal("4294901760", ext.InnerText);
			}
			finally
			{
				File.Delete(file);
			}
		}
	}
}
