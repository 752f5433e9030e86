/*
 * Tests the geocoding, reverse geocoding, routing, elevation and imagery-metadata calls of
 * RestServices end to end against StandInMapServices, a local HTTP listener. xUnit makes a new
 * instance for each test, so each test gets its own listener, stopped in Dispose, and the
 * constructor resets the static Backend to rsbBing. A backend switched in one test therefore does
 * not reach the next. The listener records the last query string, which lets tests check the
 * parameters the client sent, and its fixed answers let coordinates, distances and heights be
 * asserted exactly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelnoTor;
using Xunit;

namespace PELLERIX.Maps.Tests
{
	// The REST jobs of the map (search, reverse search, routing, heights, imagery metadata) through
	// RestServices against the stand-in services on 127.0.0.1 (App.config's BingRestServer).
	public class RestServicesTests : IDisposable
	{
		/// <summary>
		/// The listener's prefix is fixed, so two instances must never be alive at the same time.
		/// </summary>
		readonly StandInMapServices services = new StandInMapServices();

		public RestServicesTests()
		{
			RestServices.Backend = RestServiceBackend.rsbBing;
		}

		public void Dispose()
		{
			services.Dispose();
		}

		[Fact]
		public void Geocode_then_reverse_geocode_finds_the_same_place()
		{
			List<Location> found = RestServices.Geocode("key", "de-DE", "Trier");
			Location trier = Assert.Single(found);
			Assert.Equal("Trier", trier.Locality);
			// X is longitude and Y is latitude, matching the gazetteer entry for Trier to four
			// places.
			Assert.Equal(6.6414, trier.Point.X, 4);
			Assert.Equal(49.7566, trier.Point.Y, 4);
			Assert.True(trier.BoundingBox.NorthLatitude > trier.BoundingBox.SouthLatitude);

			// This point is nearest the Trier entry, which the listener picks by squared distance.
			Location back = RestServices.ReverseGeocode("key", "de-DE", new Point2D(6.64, 49.75));
			Assert.Equal("Marktplatz, Trier", back.Name);
			Assert.Contains("c=de-DE", services.LastQuery);
		}

		[Fact]
		public void Other_geocoding_backends_fill_the_location_from_their_own_fields()
		{
			// The other backends read the listener's search and address answers, which carry no
			// village or country fields, so Village and CountryRegion are expected to stay null.
			RestServices.Backend = RestServiceBackend.rsbGeofabrik;
			Location nancy = Assert.Single(RestServices.Geocode("gfkey", "fr", "Nancy"));
			Assert.Equal("Place Stanislas, Nancy", nancy.Name);
			Assert.Equal("Place Stanislas", nancy.AddressLine);
			Assert.Equal("Nancy", nancy.Locality);
			Assert.Equal("Nancy", nancy.City);
			Assert.Null(nancy.Village);
			Assert.Null(nancy.CountryRegion);
			Assert.Equal(48.6936, nancy.Point.Y, 4);
			Assert.Contains("accept-language=fr", services.LastQuery);

			RestServices.Backend = RestServiceBackend.rsbMapQuest;
			// An empty culture is still accepted, and the trailing "EU" comes from the listener's
			// adminArea1.
			Location lux = Assert.Single(RestServices.Geocode("mqkey", "", "Luxembourg"));
			Assert.Equal("Place d'Armes, Luxembourg, EU", lux.Name);
			Assert.Equal(6.13, lux.Point.X, 4);
		}

		[Fact]
		public void Route_runs_from_start_to_end_as_longitude_latitude_points()
		{
			var start = new Point2D(6.13, 49.6116);
			var end = new Point2D(6.6414, 49.7566);
			// Judging by the assertions, the first flag selects walking and the second adds
			// optmz=distance to the query.
			Route route = RestServices.CalculateRoute("key", "de-DE", start, end, false, true);

			Assert.Equal("route-1", route.Id);
			// Five points come back because the listener splits the straight line into four steps.
			Assert.Equal(5, route.RoutePath.Line.Count);
			Assert.Equal(start.X, route.RoutePath.Line[0].X, 6);
			Assert.Equal(end.Y, route.RoutePath.Line[4].Y, 6);
			// The great-circle distance between these points is about 40.2 km, hence the range.
			Assert.InRange(route.TravelDistance, 38, 42);
			Assert.Contains("optmz=distance", services.LastQuery);

			Route walking = RestServices.CalculateRouteAsync2("key", "de-DE", start, end, true, false).Result;
			Assert.Equal(route.TravelDistance, walking.TravelDistance, 6);
			// At 5 km/h instead of 60 the trip takes 12 times as long, and > 10 leaves room for
			// whole-second rounding.
			Assert.True(walking.TravelDuration > 10 * route.TravelDuration);
			Assert.DoesNotContain("optmz", services.LastQuery);
		}

		[Fact]
		public void Routes_come_only_from_the_bing_backend()
		{
			RestServices.Backend = RestServiceBackend.rsbGeofabrik;
			Assert.Null(RestServices.CalculateRoute("key", "de-DE", new Point2D(6, 49), new Point2D(7, 50), false, false));
		}

		[Fact]
		public void A_refused_key_gives_no_result()
		{
			// The listener answers the key "bad" with status 401, and each call reports this as
			// empty, null or false instead of throwing.
			Assert.Empty(RestServices.Geocode("bad", "de-DE", "Trier"));
			Assert.Null(RestServices.ReverseGeocode("bad", "de-DE", new Point2D(6.64, 49.75)));
			Assert.Null(RestServices.CalculateRoute("bad", "de-DE", new Point2D(6, 49), new Point2D(7, 50), false, false));
			Assert.Null(RestServices.GetImageryMetadata("bad", "de-DE", "Aerial", false));
			var points = new List<Point3D> { new Point3D(6, 49, 1) };
			Assert.False(RestServices.GetElevation("bad", ref points));
			// A failed elevation call leaves the existing Z values untouched.
			Assert.Equal(1, points[0].Z);
		}

		[Fact]
		public void Elevation_along_a_line_fills_each_point_in_order()
		{
			var line = new List<Point3D> { new Point3D(6.13, 49.61, 0), new Point3D(6.64, 49.75, 0), new Point3D(6.18, 48.69, 0) };
			Assert.True(RestServices.GetElevation("key", ref line));
			// The expected heights take latitude first, so the client must send each point as
			// latitude,longitude even though Point3D holds longitude as X. The results must come
			// back in the order the points were sent.
			Assert.Equal(new[] { StandInMapServices.Height(49.61, 6.13), StandInMapServices.Height(49.75, 6.64), StandInMapServices.Height(48.69, 6.18) },
				line.Select(p => p.Z).ToArray());

			var again = new List<Point3D> { new Point3D(6.13, 49.61, 0) };
			List<Point3D> result = RestServices.GetElevationAsync2("key", again).Result;
			// The async form fills and returns the very list it was given.
			Assert.Same(again, result);
			Assert.Equal(StandInMapServices.Height(49.61, 6.13), result[0].Z);
		}

		[Fact]
		public void Imagery_metadata_brings_the_tile_address_and_providers_only_when_asked()
		{
			ImageryMetadata plain = RestServices.GetImageryMetadata("key", "de-DE", "Aerial", false);
			Assert.Equal(new[] { "t0", "t1" }, plain.ImageUrlSubdomains);
			Assert.Equal(19, plain.ZoomMax);
			// Without the providers flag the listener adds no provider element, so the list stays
			// null.
			Assert.Null(plain.ImageryProviders);

			ImageryMetadata full = RestServices.GetImageryMetadataAsync("key", "de-DE", "Aerial", true).Result;
			Assert.Equal("http://127.0.0.1/logo.png", full.BrandLogoUri);
			CoverageArea area = Assert.Single(Assert.Single(full.ImageryProviders).CoverageAreas);
			// The coverage box spans the whole globe.
			Assert.Equal(180, area.BoundingBox.EastLongitude);

			var layer = new MapLayer { Uri = full.ImageUrl, SubDomains = full.ImageUrlSubdomains };
			// GetUri fills the subdomain, quadkey and culture into the template, and the expected
			// host shows that t1 is chosen for these arguments.
			Assert.Equal("http://t1.tiles.example/aerial/120.jpeg?mkt=de-DE", layer.GetUri(3, "120", "de-DE", "key", 0, 0, 3));
		}
	}
}
