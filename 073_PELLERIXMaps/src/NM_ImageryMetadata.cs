/*
 * Plain data holders for imagery metadata: a tile URL with its subdomains, tile pixel size and
 * zoom range, plus providers whose attribution text comes with coverage areas that each pair a
 * zoom range with a bounding box.
 */
using PELLERIX.Http;

namespace PELLERIX.Maps
{
	public class CoverageArea
	{
		public int ZoomMin { get; set; }
		public int ZoomMax { get; set; }
		public BoundingBox BoundingBox { get; set; }
	}

	public class ImageryProvider
	{
		public string Attribution { get; set; }
		public CoverageArea[] CoverageAreas { get; set; }
	}

	public class ImageryMetadata
	{
		public string BrandLogoUri { get; set; }
		public string ImageUrl { get; set; }
		public string[] ImageUrlSubdomains { get; set; }
		public int ImageWidth { get; set; }
		public int ImageHeight { get; set; }
		public int ZoomMin { get; set; }
		public int ZoomMax { get; set; }
		public ImageryProvider[] ImageryProviders { get; set; }
	}

}
