using System.Collections.Generic;
using WelnoTor;

namespace PELLERIX.Maps
{
	/// <summary>
	/// The layers the map can show; ExecuteInitialization fills it.
	/// </summary>
	public class MapLayerConfig
	{
		public List<MapLayer> Layers { get; set; } = new List<MapLayer>();
	}

	/// <summary>
	/// One tile layer: its tile address template, tile servers, zoom range and the providers
	/// shown as copyright. Stored as XML in the cache (Timestamp in UTC ticks).
	/// </summary>
	public class MapLayer
	{
		public string Key { get; set; }
		public string Name { get; set; }
		public string InfoImageName { get; set; }
		public string BrandLogoUri { get; set; }
		/// <summary>
		/// Template with the placeholders {subdomain}, {quadkey}, {culture}, {x}, {y}, {z} and
		/// {key}.
		/// </summary>
		public string Uri { get; set; }
		public string OverlayUri { get; set; }
		public string[] SubDomains { get; set; }
		public int MinZoom { get; set; }
		public int MaxZoom { get; set; }
		public long Timestamp { get; set; }
		public List<LayerImageryProvider> Providers { get; set; } = new List<LayerImageryProvider>();

		public bool HasOverlay => !string.IsNullOrEmpty(OverlayUri);

		public string GetUri(int subDomain, string quadKey, string culture, string key, int x, int y, int z)
		{
			return Fill(Uri, subDomain, quadKey, culture, key, x, y, z);
		}

		public string GetOverlayUri(int subDomain, string quadKey, string culture, string key, int x, int y, int z)
		{
			return Fill(OverlayUri, subDomain, quadKey, culture, key, x, y, z);
		}

		string Fill(string template, int subDomain, string quadKey, string culture, string key, int x, int y, int z)
		{
			return template
				.Replace("{subdomain}", SubDomains != null && SubDomains.Length > 0 ? SubDomains[subDomain % SubDomains.Length] : "")
				.Replace("{quadkey}", quadKey)
				.Replace("{culture}", culture)
				.Replace("{key}", key)
				.Replace("{x}", x.ToString())
				.Replace("{y}", y.ToString())
				.Replace("{z}", z.ToString());
		}
	}

	public class LayerImageryProvider
	{
		public string Name { get; set; }
		public List<LayerImageryProviderCoverage> Coverage { get; set; } = new List<LayerImageryProviderCoverage>();
	}

	public class LayerImageryProviderCoverage
	{
		public int ZoomFrom { get; set; }
		public int ZoomTo { get; set; }
		public Box2D CoverageArea { get; set; }
	}

	/// <summary>
	/// A tile address template with its style code; the first one is the primary style.
	/// </summary>
	public class MapTileStyle
	{
		public MapTileStyle(string code, string uriFormat, bool primary = false)
		{
			Code = code;
			UriFormat = uriFormat;
			Primary = primary;
		}

		public string Code { get; }
		public string UriFormat { get; }
		public bool Primary { get; }
	}
}
