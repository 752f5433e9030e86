/*
 * Declares callback signatures for geocoding, reverse geocoding and route calculation, each
 * passing back a state object, and the contract for elevation providers. PointObject calls a
 * provider's GetHeightValue with a level to set the height of a dropped point.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using PELLERIX.Maps.GeoObjects;
using WelnoTor;

namespace PELLERIX.Maps
{
    public delegate void GeocodeResultHandler(Object state, List<Location> location);
    public delegate void ReverseGeocodeResultHandler(Object state, Location location);
    public delegate void CalculateRouteResultHandler(Object state, Route route);

    /// <summary>
    /// Heights can be requested per point or per list, in synchronous, Task-based and callback
    /// forms, some with a level.
    /// </summary>
    public interface IElevationProvider
    {
        double GetHeightValue(WelnoTor.Point2D p);
        Task<double> GetHeightValueAsync(WelnoTor.Point2D p);
        double GetHeightValue(WelnoTor.Point3D p);
        Task<double> GetHeightValueAsync(WelnoTor.Point3D p);
        double GetHeightValue(WelnoTor.Point2D p, int level);
        double GetHeightValue(WelnoTor.Point3D p, int level);
        void GetHeightValues(ref List<WelnoTor.Point3D> points);
        void GetHeightValuesAsync(List<WelnoTor.Point3D> points, Object state, GetHeightValuesCallback callback);
        Task<List<WelnoTor.Point3D>> GetHeightValuesAsync2(List<WelnoTor.Point3D> points);
        int GetLevel(WelnoTor.Point2D p);
        int GetLevel(WelnoTor.Point3D p);
    }
}
