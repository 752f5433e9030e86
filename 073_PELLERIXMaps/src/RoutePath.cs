/*
 * Holds a route as a list of Point2D values in Line.
 */
using System.Collections.Generic;
using PELLERIX.Http;
using PELLERIX.Utility;
using PELLERIX.NMLocations;
using WelnoTor;

namespace PELLERIX.Maps
{
	public class RoutePath
	{
		public List<Point2D> Line { get; set; }
	}
}
