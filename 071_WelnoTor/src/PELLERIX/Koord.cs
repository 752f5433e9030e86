using System;

namespace PELLERIX
{
	/// <summary>
	/// Geodetic conversions used by WelnoTor.CoordConvert: ellipsoidal latitude/longitude (degrees)
	/// to transverse Mercator (UTM, metres) and back with the Krueger series to n^4, and the
	/// spherical Mercator in degree units (X = longitude, Y = 180/pi * ln tan(45 + lat/2); the
	/// world spans +/-180 on both axes).
	/// </summary>
	class Koord
	{
		const double k0 = 0.9996, E0 = 500000, NSouth = 10000000;
		double a = 6378137, f = 1 / 298.257222101;   // GRS80
		double A, e;
		double[] alpha, beta, delta;

		public Koord( )
		{
			Init( );
		}

		/// <summary>
		/// Both datums are GRS80 (ETRS89 / WGS84 to UTM), so no datum shift is applied.
		/// </summary>
		public void Grs80toGrs80( )
		{
			a = 6378137;
			f = 1 / 298.257222101;
			Init( );
		}

		void Init( )
		{
			double n = f / ( 2 - f ), n2 = n * n, n3 = n2 * n, n4 = n3 * n;
			e = Math.Sqrt( f * ( 2 - f ) );
			A = a / ( 1 + n ) * ( 1 + n2 / 4 + n4 / 64 );
			alpha = new[] { 0, n / 2 - 2 * n2 / 3 + 5 * n3 / 16 + 41 * n4 / 180, 13 * n2 / 48 - 3 * n3 / 5 + 557 * n4 / 1440,
				61 * n3 / 240 - 103 * n4 / 140, 49561 * n4 / 161280 };
			beta = new[] { 0, n / 2 - 2 * n2 / 3 + 37 * n3 / 96 - n4 / 360, n2 / 48 + n3 / 15 - 437 * n4 / 1440,
				17 * n3 / 480 - 37 * n4 / 840, 4397 * n4 / 161280 };
			delta = new[] { 0, 2 * n - 2 * n2 / 3 - 2 * n3 + 116 * n4 / 45, 7 * n2 / 3 - 8 * n3 / 5 - 227 * n4 / 45,
				56 * n3 / 15 - 136 * n4 / 35, 4279 * n4 / 630 };
		}

		static double Atanh( double x ) { return 0.5 * Math.Log( ( 1 + x ) / ( 1 - x ) ); }

		/// <summary>
		/// Latitude/longitude in degrees to easting x and northing y in metres for the central
		/// meridian L0deg. south != 0 adds the southern false northing of 10 000 km.
		/// </summary>
		public void elliPoint2Dutm( double L0deg, double lat, double lon, out double x, out double y, int south )
		{
			double phi = lat * Math.PI / 180, lam = ( lon - L0deg ) * Math.PI / 180;
			double s = Math.Sin( phi );
			double t = Math.Sinh( Atanh( s ) - e * Atanh( e * s ) );
			double xi = Math.Atan2( t, Math.Cos( lam ) );
			double eta = Atanh( Math.Sin( lam ) / Math.Sqrt( 1 + t * t ) );
			double xs = xi, es = eta;
			for ( int j = 1; j <= 4; j++ )
			{
				xs += alpha[j] * Math.Sin( 2 * j * xi ) * Math.Cosh( 2 * j * eta );
				es += alpha[j] * Math.Cos( 2 * j * xi ) * Math.Sinh( 2 * j * eta );
			}
			x = E0 + k0 * A * es;
			y = k0 * A * xs + ( south != 0 ? NSouth : 0 );
		}

		/// <summary>
		/// Easting x and northing y in metres to latitude/longitude in degrees; the inverse of
		/// elliPoint2Dutm with the same L0deg and south.
		/// </summary>
		public void utm2ellip( double L0deg, double x, double y, out double lat, out double lon, int south )
		{
			double xi = ( y - ( south != 0 ? NSouth : 0 ) ) / ( k0 * A ), eta = ( x - E0 ) / ( k0 * A );
			double xs = xi, es = eta;
			for ( int j = 1; j <= 4; j++ )
			{
				xs -= beta[j] * Math.Sin( 2 * j * xi ) * Math.Cosh( 2 * j * eta );
				es -= beta[j] * Math.Cos( 2 * j * xi ) * Math.Sinh( 2 * j * eta );
			}
			double chi = Math.Asin( Math.Sin( xs ) / Math.Cosh( es ) );
			double phi = chi;
			for ( int j = 1; j <= 4; j++ )
				phi += delta[j] * Math.Sin( 2 * j * chi );
			lat = phi * 180 / Math.PI;
			lon = L0deg + Math.Atan2( Math.Sinh( es ), Math.Cos( xs ) ) * 180 / Math.PI;
		}

		/// <summary>
		/// Latitude/longitude in degrees to spherical Mercator northing y and easting x, both in
		/// degree units.
		/// </summary>
		public void elliPoint2Dmercator( double lat, double lon, out double y, out double x )
		{
			x = lon;
			y = 180 / Math.PI * Math.Log( Math.Tan( Math.PI / 4 + lat * Math.PI / 360 ) );
		}

		/// <summary>
		/// Spherical Mercator northing y and easting x (degree units) to latitude/longitude.
		/// </summary>
		public void mercator2ellip( double y, double x, out double lat, out double lon )
		{
			lon = x;
			lat = 360 / Math.PI * Math.Atan( Math.Exp( y * Math.PI / 180 ) ) - 90;
		}
	}
}
