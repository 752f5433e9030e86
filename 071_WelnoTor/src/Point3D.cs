/*
 * A mutable 3D point of doubles with tolerance-based equality and componentwise arithmetic against
 * Vector3D and other points. An explicit conversion divides x and y by z to produce a Point2D, and
 * ToString omits z when it is NaN.
 */
using System;

namespace WelnoTor
{

	public struct Point3D
	{
		private const Double EPS = 1e-6;
		private Double _x;
		private Double _y;
		private Double _z;


		public Point3D(double x, double y, double z)
		{
			_x = x;
			_y = y;
			_z = z;
		}


		/// <summary>
		/// Unlike Point2D, a difference of exactly EPS still counts as equal; all three axes must
		/// pass.
		/// </summary>
		public static bool operator == (Point3D p1, Point3D p2) {
			return Math.Abs(p1._x - p2._x) <= EPS && Math.Abs(p1._y - p2._y) <= EPS && Math.Abs(p1._z - p2._z) <= EPS;
		}


		public static bool operator != (Point3D p1, Point3D p2) {
			return !(p1 == p2);
		}


		public override bool Equals (Object obj) {
			if (!(obj is Point3D)) {
				return false;
			}
			return this == (Point3D)obj; 
		}


		public override int GetHashCode () {
			return ((int)Math.Round(_x*1.0e6) << 4) ^ ((int)Math.Round(_y*1.0e6) << 2) ^ ((int)Math.Round(_z));
		}


		public Vector3D getVector3D() {
			return new Vector3D(_x, _y,_z);
		}


		public static Point3D operator + (Point3D p, Vector3D v) {
			return new Point3D(p._x + v.X, p._y + v.Y, p._z + v.Z);
		}


		public static Point3D operator - (Point3D p, Vector3D v) {
			return new Point3D(p._x - v.X, p._y - v.Y, p._z - v.Z);
		}


		public static Vector3D operator - (Point3D p1, Point3D p2) {
			return new Vector3D(p1._x - p2._x, p1._y - p2._y, p1._z - p2._z);
		}
		
	
		/// <summary>
		/// Adding two points sums their coordinates directly, with no vector in between.
		/// </summary>
		public static Point3D operator + (Point3D p1, Point3D p2) {
			return new Point3D(p1._x + p2._x, p1._y + p2._y, p1._z + p2._z);
		}
		
		
		/// <summary>
		/// Treats z as a divisor: (4, 6, 2) becomes (2, 3). When |z| is below EPS the division is
		/// skipped and the default Point2D, (0, 0), is returned.
		/// </summary>
		public static explicit operator Point2D(Point3D p) {
			if(Math.Abs(p._z) < EPS) return new Point2D();
			return new Point2D(p._x / p._z, p._y / p._z);
		}


		public static Point3D operator * (Point3D p, Vector3D v) {
			return new Point3D(p._x * v.X, p._y * v.Y, p._z * v.Z);
		}
		
		
		public static Point3D operator * (Point3D p, Double a) {
			return new Point3D(p._x * a, p._y * a, p._z * a);
		}
		
		
		public static Point3D operator / (Point3D p, Vector3D v) {
			return new Point3D(p._x / v.X, p._y / v.Y, p._z / v.Z);
		}
		
		
		public static Point3D operator / (Point3D p, double a) {
			return new Point3D(p._x / a, p._y / a, p._z / a);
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
		
		
		public double Z {
			get {
				return _z;
			}
			set {
				_z = value;
			}
		}
		
		
		public void setCoord(double x, double y, double z) {
			_x = x;
			_y = y;
			_z = z;
		}

		/// <summary>
		/// x and y print with five decimals; z, when not NaN, is appended with one decimal, e.g.
		/// "1.00000 | 2.00000 | 3.0" in a culture using a dot separator.
		/// </summary>
		public override string ToString() {
			return string.Format ("{0:F5} | {1:F5}", _x, _y) + (!Double.IsNaN(_z) ? " | " + _z.ToString("F1") : "");
		}
	}
}
