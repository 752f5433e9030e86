/*
 * Checks CoordConvert against fixed reference values and round trips: geographic to UTM in a given
 * zone and back, zone choice from longitude, the Mercator projection in degree units, and box
 * conversion. Points carry longitude in X and latitude in Y. Assert.Equal with a precision
 * argument compares the values after rounding to that many decimals.
 */
using WelnoTor;
using Xunit;

namespace WelnoTor.Tests
{
    public class CoordConvertTests
    {
        [Fact]
        public void GeoToUtmMatchesReferenceValues()
        {
            // Reference values for ETRS89/GRS80, UTM zone 32 (central meridian 9 E).
            Point2D p = CoordConvert.geoToUTM(new Point2D(10, 50), 32);
            Assert.Equal(571666.448, p.X, 3);
            Assert.Equal(5539109.815, p.Y, 3);
            // 4.4 degrees off the central meridian.
            p = CoordConvert.geoToUTM(new Point2D(13.4, 52.5), 32);
            Assert.Equal(798609.521, p.X, 3);
            Assert.Equal(5825756.242, p.Y, 3);
            // A point on the central meridian at the equator lands on the 500000 m false easting
            // with northing 0.
            Assert.Equal(new Point2D(500000, 0), CoordConvert.geoToUTM(new Point2D(9, 0), 32));
        }

        [Theory]
        [InlineData(10.0, 50.0)]
        [InlineData(6.13, 49.61)]
        [InlineData(-70.5, -33.4)]
        [InlineData(151.2, 70.0)]
        public void UtmRoundTripReturnsTheGeoPoint(double lon, double lat)
        {
            // The zone is chosen per point, so the southern (-33.4) and far northern (70) cases
            // each use their own zone.
            int zone = CoordConvert.getZoneFromGeo(new Point2D(lon, lat));
            Point3D utm = CoordConvert.geoToUTM(new Point3D(lon, lat, 123.4), zone);
            Point3D back = CoordConvert.UTMToGeo(utm, zone);
            Assert.Equal(lon, back.X, 9);
            Assert.Equal(lat, back.Y, 9);
            // Height passes through both conversions unchanged and is compared exactly.
            Assert.Equal(123.4, back.Z);
        }

        [Fact]
        public void ZoneFollowsLongitude()
        {
            // All three cases agree with floor((lon + 180) / 6) + 1: 10 gives floor(190 / 6) + 1 =
            // 32, -180 gives 1, and 5.9 gives floor(185.9 / 6) + 1 = 31.
            Assert.Equal(32, CoordConvert.getZoneFromGeo(new Point2D(10, 50)));
            Assert.Equal(1, CoordConvert.getZoneFromGeo(new Point3D(-180, 0, 0)));
            Assert.Equal(31, CoordConvert.getZoneFromGeo(new Point2D(5.9, 0)));
        }

        [Fact]
        public void MercatorIsInDegreeUnitsAndRoundTrips()
        {
            Point2D m = CoordConvert.geoToMercator(new Point2D(10, 0));
            // X stays the longitude in degrees.
            Assert.Equal(10, m.X, 9);
            Assert.Equal(0, m.Y, 9);
            // The square world: latitude 85.0511 maps to the top edge R.
            Assert.Equal(Coord2.R, CoordConvert.geoToMercator(new Point2D(-30, 85.0511287798)).Y, 6);
            m = CoordConvert.geoToMercator(new Point2D(10, 50));
            // ln(tan(45° + 50° / 2)) = ln(2.7475) = 1.0107 rad, which is 57.908 degrees.
            Assert.Equal(57.9079, m.Y, 4);
            Point2D g = CoordConvert.mercatorToGeo(m);
            Assert.Equal(10, g.X, 9);
            Assert.Equal(50, g.Y, 9);
        }

        [Fact]
        public void BoxConversionKeepsCornersOrdered()
        {
            // The corners are given swapped, and the conversions still return an ordered Min and
            // Max.
            Box2D geo = new Box2D(new Point2D(12, 51), new Point2D(8, 47));
            Box2D back = CoordConvert.mercatorToGeo(CoordConvert.geoToMercator(geo));
            Assert.Equal(new Point2D(8, 47), back.Min);
            Assert.Equal(new Point2D(12, 51), back.Max);
            Box2D utm = CoordConvert.geoToUTM(geo, 32);
            // The box spans 8 to 12 E around the 9 E central meridian, so its eastings fall on
            // both sides of 500000.
            Assert.True(utm.Min.X < 500000 && utm.Max.X > 500000);
            Assert.Equal(new Point2D(8, 47), CoordConvert.UTMToGeo(utm, 32).Min);
        }
    }
}
