namespace WelnoTor
{
	/// <summary>
	/// Extent of the Mercator world that CoordConvert.geoToMercator produces: degree units, so
	/// both axes run from -R to R.
	/// </summary>
	public static class Coord2
	{
		public const double R = 180.0;
	}
}
