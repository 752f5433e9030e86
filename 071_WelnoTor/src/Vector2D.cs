/*
 * A mutable 2D double vector with operator arithmetic. + and - combine vectors, * and / scale by a
 * number, ^ gives the scalar cross product and | the dot product. Equality compares each
 * coordinate within EPS rather than exactly, and Equals uses the same test. Rotation converts
 * degrees to radians through DegToRad and applies the 2D rotation matrix. Adding a Vector2D to a
 * Point2D gives a translated Point2D.
 */
using System;

namespace WelnoTor
{
    public struct Vector2D
    {
        private double _x;
        private double _y;

        /// <summary>
        /// Tolerance per coordinate for == and !=; the difference must be strictly below it, so
        /// coordinates 0.0000005 apart count as equal.
        /// </summary>
        private const double EPS = 1e-06;

        public Vector2D(double x, double y)
        {
            _x = x;
            _y = y;
        }

        /// <summary>
        /// Rotates vector by angle in degrees
        /// </summary>
        /// <param name="degrees">angle in degrees</param>
        /// <returns>rotated vector</returns>
        public Vector2D Rotate(double degrees)
        {
            return RotateRadians(degrees * DegToRad);
        }

        /// <summary>
        /// Rotates vector by angle in radians
        /// </summary>
        /// <param name="radians">angle in radians</param>
        /// <returns>rotated vector</returns>
        public Vector2D RotateRadians(double radians)
        {
            double cosa = Math.Cos(radians);
            double sina = Math.Sin(radians);
            // Counter-clockwise rotation matrix applied to (x, y); (1, 0) rotated by 90 degrees
            // gives about (0, 1), with a residue near 1e-16 left in x by cos(π/2).
            return new Vector2D(cosa * _x - sina * _y, sina * _x + cosa * _y);
        }

        public static Vector2D operator +(Vector2D v1, Vector2D v2)
        {
            return new Vector2D(v1._x + v2._x, v1._y + v2._y);
        }

        public static Vector2D operator -(Vector2D v1, Vector2D v2)
        {
            return new Vector2D(v1._x - v2._x, v1._y - v2._y);
        }

        public static bool operator ==(Vector2D v1, Vector2D v2)
        {
            return Math.Abs(v1._x - v2._x) < EPS && Math.Abs(v1._y - v2._y) < EPS;
        }

        public static bool operator !=(Vector2D v1, Vector2D v2)
        {
            return !(v1 == v2);
        }

        public override bool Equals(Object obj)
        {
            if (!(obj is Vector2D)) return false;
            return this == (Vector2D)obj;
        }

        public override int GetHashCode()
        {
            // Each coordinate is scaled by 1e6 and rounded to an int before mixing, with x shifted
            // left 4 bits and XORed with y.
            return ((int)Math.Round(_x * 1e6) << 4) ^ ((int)Math.Round(_y * 1e6));
        }

        public static Point2D operator +(Vector2D v, Point2D p)
        {
            return new Point2D(v._x + p.X, v._y + p.Y);
        }

        public static Vector2D operator *(Vector2D v, Double a)
        {
            return new Vector2D(v._x * a, v._y * a);
        }

        /// <summary>
        /// Векторное произведение
        /// </summary>
        public static double operator ^(Vector2D v, Vector2D v2)
        {
            // Z component of the 3D cross product of the two plane vectors. It is positive when v2
            // lies counter-clockwise from v and zero when they are parallel, e.g. (1,0)^(0,1) = 1.
            return (v._x * v2._y - v._y * v2._x);
        }

        public static Vector2D operator /(Vector2D v, Double a)
        {
            return new Vector2D(v._x / a, v._y / a);
        }

        public static double operator |(Vector2D v1, Vector2D v2)
        {
            // Dot product, e.g. (1,2)|(3,4) = 3 + 8 = 11.
            return v1._x * v2._x + v1._y * v2._y;
        }

        public double getNorm()
        {
            return Math.Sqrt(_x * _x + _y * _y);
        }

        public Vector2D getNormalized()
        {
            double len = getNorm();
            // Only an exactly zero length takes this branch; it returns the zero vector instead of
            // dividing by zero.
            if (len == 0) return new Vector2D(0, 0);
            double len1 = 1 / len;
            return this * len1;
        }

        public void normalize()
        {
            double len = getNorm();
            // Changes this instance in place, unlike getNormalized; a zero vector stays zero.
            if (len == 0)
            {
                _x = 0;
                _y = 0;
            }
            else
            {
                double len1 = 1 / len;
                _x *= len1;
                _y *= len1;
            }
        }


        public double X
        {
            get
            {
                return _x;
            }
            set
            {
                _x = value;
            }
        }

        public double Y
        {
            get
            {
                return _y;
            }
            set
            {
                _y = value;
            }
        }

        public void setCoord(double x, double y)
        {
            _x = x;
            _y = y;
        }

        public Point2D getPoint2D()
        {
            return new Point2D(_x, _y);
        }

        /// <summary>
        /// Multiplier from degrees to radians used by Rotate, so 180 degrees becomes π.
        /// </summary>
        private const double DegToRad = Math.PI / 180;
        
    }
}
