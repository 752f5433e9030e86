using WelnoTor;

namespace PELLERIX.Maps
{
	/// <summary>
	/// A geocoding result as RestServices reads it from the services' replies. Point is
	/// longitude (X) and latitude (Y).
	/// </summary>
	public class Location
	{
		public string Name { get; set; }
		public Point2D Point { get; set; }
		public BoundingBox BoundingBox { get; set; }
		public string EntityType { get; set; }
		public string AddressLine { get; set; }
		public string AdminDistrict { get; set; }
		public string AdminDistrict2 { get; set; }
		public string CountryRegion { get; set; }
		public string FormattedAddress { get; set; }
		public string Locality { get; set; }
		public string PostalCode { get; set; }
		public string Confidence { get; set; }
		public string Suburb { get; set; }
		public string Village { get; set; }
		public string Town { get; set; }
		public string City { get; set; }
		public string Municipality { get; set; }
	}

	public class BoundingBox
	{
		public double SouthLatitude { get; set; }
		public double WestLongitude { get; set; }
		public double NorthLatitude { get; set; }
		public double EastLongitude { get; set; }
	}

	/// <summary>
	/// A calculated route: its box, the path points and the travel distance and durations in
	/// the units the service names.
	/// </summary>
	public class Route
	{
		public string Id { get; set; }
		public BoundingBox BoundingBox { get; set; }
		public string DistanceUnit { get; set; }
		public string DurationUnit { get; set; }
		public double TravelDistance { get; set; }
		public int TravelDuration { get; set; }
		public int TravelDurationTraffic { get; set; }
		public RoutePath RoutePath { get; set; }
	}

	/// <summary>
	/// The tile session that the map tile service creates (its JSON reply); expiry is in Unix
	/// seconds.
	/// </summary>
	public class GoogleSession
	{
		public string session { get; set; }
		public long expiry { get; set; }
	}
}
