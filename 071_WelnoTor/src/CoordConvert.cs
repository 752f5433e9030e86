using System;
using PELLERIX;

using System.Linq;

namespace WelnoTor
{
	/// <summary>
	/// Convert Coords
	/// </summary>
	public class CoordConvert
	{
		// The user must set this one
		static int currentUTMZone;
		public static int CurrentUTMZone
		{
			get { return currentUTMZone; }
			set { currentUTMZone = value; }
		}
		
		/// <summary>
		/// Convert from geo - to UTM coords
		/// </summary> 
		public static Point2D geoToUTM( Point2D p, int zone )
		{
			// A new Koord is built on each call, so no conversion state is kept between calls.
			Koord k = new Koord( );
			k.Grs80toGrs80( );
            double x, y;
			// The central meridian of a zone is (zone - 31) * 6 + 3 degrees; zone 32 gives 9
			// degrees. The coordinates are passed latitude first (p.Y), then longitude (p.X).
			k.elliPoint2Dutm( ( zone - 31 ) * 6 + 3, p.Y, p.X, out x, out y, 0 );
			return new Point2D( x, y );
		}

		/// <summary>
		/// Convert from geo- to UTM coords, z value is unchanged
		/// </summary>
     
		public static Point3D geoToUTM( Point3D p, int zone )
		{
            Point2D pp = geoToUTM( new Point2D(p.X, p.Y), zone ); 
			return new Point3D( pp.X, pp.Y, p.Z );
		}
		/// <summary>
		/// Get UTM zone for given longitude (geo!)
		/// </summary> 
		public static int getZoneFromGeo( Point2D p )
		{
			// The cast happens before the division, so longitude 10 gives (190)/6 + 1 = 32.
			// Longitude 180 gives zone 61, because it is not clamped.
			return (int)( p.X + 180 ) / 6 + 1;
		}
		/// <summary>
		/// Get UTM zone for given longitude (geo!) of Point3D
		/// </summary> 
		public static int getZoneFromGeo(Point3D p)
		{
			return (int)(p.X + 180) / 6 + 1;
		}

		/// <summary>
		/// Convert from UTM to geo-, z value is unchanged
		/// </summary> 
		public static Point2D UTMToGeo( Point2D p, int zone )
		{
			Koord k = new Koord( );
			k.Grs80toGrs80( );
            double x, y;
			// The outputs are received as latitude into y and longitude into x, so the result is
			// again X = longitude and Y = latitude.
			k.utm2ellip( ( zone - 31 ) * 6 + 3, p.X, p.Y,   out y, out  x, 0 );
			return new Point2D( x, y );
        }
        public static Point3D UTMToGeo( Point3D p, int zone )
        {
            Point2D pp = UTMToGeo( new Point2D(p.X, p.Y), zone);
            return new Point3D(pp.X, pp.Y, p.Z);
        }
        public static Point2D geoToMercator(Point2D p)
		{
			Koord k = new Koord();
      double x, y;
			// Latitude goes in first and the outputs are swapped back so that X is easting.
			k.elliPoint2Dmercator( p.Y, p.X, out y, out x );
			return new Point2D( x, y );
		}
		/// <summary>
		/// Convert mercator coords to geocoords
		/// </summary>
		public static Point2D mercatorToGeo( Point2D p )
		{
			Koord k = new Koord( );
			double x, y;
			k.mercator2ellip( p.Y, p.X, out y, out x );
			return new Point2D( x, y );
		}
		// Convert a Box 
		public static Box2D mercatorToGeo( Box2D box )
		{
			// Only the two extreme corners are converted; new Box2D reorders them in case the
			// projection flips an axis.
			return new Box2D( mercatorToGeo( box.Min ), mercatorToGeo( box.Max ) );
		}
        // Convert a Box 
        public static Box2D geoToMercator( Box2D box )
        {
            return new Box2D( geoToMercator( box.Min ), geoToMercator( box.Max ) );
        }
        // Convert a Box 
        public static Box2D geoToUTM(Box2D box, int zone)
        {
            return new Box2D(geoToUTM(box.Min, zone), geoToUTM(box.Max, zone));
        }
        // Convert a Box 
        public static Box2D UTMToGeo(Box2D box, int zone)
        {
            return new Box2D( UTMToGeo( box.Min, zone ), UTMToGeo( box.Max, zone ) );
        }
    }
}
