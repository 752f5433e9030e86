using System.Windows;
using System.Windows.Media;
using WelnoTor;

namespace PELLERIX.Maps
{
	/// <summary>
	/// Applies a WPF transform to a WelnoTor point.
	/// </summary>
	public static class TransformExtend
	{
		public static Point2D Transform(this GeneralTransform transform, Point2D p)
		{
			Point r = transform.Transform(new Point(p.X, p.Y));
			return new Point2D(r.X, r.Y);
		}
	}
}
