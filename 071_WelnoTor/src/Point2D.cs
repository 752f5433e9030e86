/*
 * A mutable 2D point of doubles that is compared with an absolute tolerance, combined with
 * Vector2D through componentwise operators, and ordered per axis by Min and Max. Subtracting two
 * points yields a Vector2D, while adding or subtracting a vector yields a point.
 */
using System;

namespace WelnoTor
{
	public struct Point2D
	{
		public const double EPS = 1e-6;
		private double _x;
		private double _y;
		
		
		public Point2D (double x, double y) {
			_x = x;
			_y = y;
		}
		
		
		/// <summary>
		/// Both axes must differ by strictly less than EPS, so (1, 1) equals (1.0000005, 1) but not
		/// (1.00001, 1).
		/// </summary>
		public static bool operator == (Point2D p1, Point2D p2) {
			return Math.Abs(p1._x - p2._x) < EPS && Math.Abs(p1._y - p2._y) < EPS;
		}
		
		
		public static bool operator != (Point2D p1, Point2D p2) {
			return !(p1 == p2);
		}
		
		
		public override bool Equals (object obj) {
			if (!(obj is Point2D)) {
				return false;
			}
			return this == (Point2D)obj; 
		}
		
		
		public override int GetHashCode () {
			return ((int)Math.Round(_x*1.0e6) << 4) ^ ((int)Math.Round(_y*1.0e6));
		}
		
		
		public static Point2D operator + (Point2D p, Vector2D v) {
			return new Point2D(p._x + v.X, p._y + v.Y);
		}
		
		
		public static Vector2D operator - (Point2D p1, Point2D p2) {
			return new Vector2D(p1._x-p2._x, p1._y-p2._y);
		}
		
		
		public static Point2D operator - (Point2D p1, Vector2D v2) {
			return new Point2D(p1._x-v2.X, p1.Y-v2.Y);
		}
		
		
		/// <summary>
		/// Scales each axis separately: (2, 3) * (4, 0.5) gives (8, 1.5).
		/// </summary>
		public static Point2D operator * (Point2D p, Vector2D v) {
			return new Point2D(p._x * v.X, p._y * v.Y);
		}
		
		
		public static Point2D operator * (Point2D p, Double a) {
			return new Point2D(p._x * a, p._y * a);
		}
		
		
		public static Point2D operator / (Point2D p, Vector2D v) {
			return new Point2D(p._x / v.X, p._y / v.Y);
		}
		
		
		public static Point2D operator / (Point2D p, double a) {
			return new Point2D(p._x / a, p._y / a);
		}
		
		
		public double X {
			get {
				return _x;
			}
			set {
				_x = value;
			}
		}
		
		
		public double Y {
			get {
				return _y;
			}
			set {
				_y = value;
			}
		}
		
		
		public void setCoord(double x, double y) {
			_x = x;
			_y = y;
		}

		
		public Vector2D getVector2D () {
			return new Vector2D(_x, _y);
		}

		
		/// <summary>
		/// Picks each axis independently, so the result need not be either input: Min((1, 5), (3,
		/// 2)) is (1, 2).
		/// </summary>
		public static Point2D Min (Point2D p1, Point2D p2) {
			return new Point2D((p1._x<p2._x?p1._x:p2._x), (p1._y<p2._y?p1._y:p2._y));
		}
		
		
		public static Point2D Max (Point2D p1, Point2D p2) {
			return new Point2D((p1._x>p2._x?p1._x:p2._x), (p1._y>p2._y?p1._y:p2._y));
		}

		/// <summary>
		/// Fixed five decimals per axis, with the axes separated by " | ".
		/// </summary>
		public override string ToString() {
			return string.Format ("{0:F5} | {1:F5}", _x, _y);
		}

	}
}
