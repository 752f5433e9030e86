using System.Configuration;

namespace PELLERIX.Maps
{
	/// <summary>
	/// Base addresses of the REST services that RestServices calls, from the app settings
	/// BingRestServer, MapQuestRestServer, GeofabrikGeocodingServer and GoogleTileServer; without
	/// a setting the service's public address is used.
	/// </summary>
	internal static class RestServers
	{
		internal static string Bing => Setting("BingRestServer", "http://dev.virtualearth.net");
		internal static string MapQuest => Setting("MapQuestRestServer", "http://www.mapquestapi.com");
		internal static string Geofabrik => Setting("GeofabrikGeocodingServer", "https://geocoding.geofabrik.de");
		internal static string GoogleTiles => Setting("GoogleTileServer", "https://tile.googleapis.com");

		static string Setting(string key, string defaultValue)
		{
			return (ConfigurationManager.AppSettings[key] ?? defaultValue).TrimEnd('/');
		}
	}
}
