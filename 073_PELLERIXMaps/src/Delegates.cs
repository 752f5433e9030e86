/*
 * Callback signatures for elevation results; two of them deliver WelnoTor.Point3D lists along with
 * a state object.
 */
using System.Collections.Generic;
using WelnoTor;

namespace PELLERIX.Maps
{
    public delegate void ElevationRequestDone(ElevationRequestDoneArgs e);
    public delegate void GetElevationResultHandler(object state, List<WelnoTor.Point3D> points);
    public delegate void GetHeightValuesCallback(List<WelnoTor.Point3D> points, object state);
}
