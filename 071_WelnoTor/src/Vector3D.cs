/*
 * A mutable 3D double vector with operators for sums, differences, negation, scaling by a number
 * on either side, and component-wise multiply and divide. | gives the dot product and ^ the cross
 * product. Equality accepts each coordinate within EPS inclusive. reflect and refract are built on
 * the dot product and give the mirror and Snell's-law directions when the vectors are unit length.
 * Normalization treats any length up to EPS as zero. Helpers convert to Point3D, take absolute
 * values in place or on a copy, and build a vector perpendicular to this one.
 */
using System;

namespace WelnoTor
{
    public struct Vector3D
    {
        private double _x;
        private double _y;
        private double _z;

        /// <summary>
        /// Tolerance for ==, where a difference equal to EPS still counts as equal. It is also the
        /// length at or below which normalization is skipped.
        /// </summary>
        private const double EPS = 1e-06;
        
        public Vector3D(double x,double y,double z)
        {
            _x = x;
            _y = y;
            _z = z;
        }

        public static bool operator==(Vector3D v1,Vector3D v2)
        {
            return Math.Abs(v1._x - v2._x) <= EPS &&
                   Math.Abs(v1._y - v2._y) <= EPS &&
                   Math.Abs(v1._z - v2._z) <= EPS;
        }

        public static bool operator !=(Vector3D v1,Vector3D v2)
        {
            return !(v1 == v2);
        }

        public override bool Equals(Object obj)
        {
            if (!(obj is Vector3D)) return false;
            return this == (Vector3D)obj;
        }

        public override int GetHashCode()
        {
            return ((int) Math.Round(_x*1e6) << 4)^((int) Math.Round(_y*1e6) << 2)^((int) Math.Round(_z));
        }

        public static Vector3D operator +(Vector3D v, Vector3D v2)
        {
            return new Vector3D(v._x + v2._x, v._y + v2._y, v._z + v2._z);
        }

        public static Vector3D operator -(Vector3D v1, Vector3D v2)
        {
            return new Vector3D(v1._x-v2._x,v1._y-v2._y,v1._z-v2._z);
        }

        public static Vector3D operator -(Vector3D v)
        {
            return new Vector3D(-v._x,-v._y,-v._z);
        }

        public static Vector3D operator*(Vector3D v,double a)
        {
            return new Vector3D(a*v._x,a*v._y,a*v._z);
        }

        /// <summary>
        /// Lets the scalar stand on the left, as refract does when it multiplies the normal by a
        /// double.
        /// </summary>
        public static Vector3D operator *(double a,Vector3D v)
        {
            return new Vector3D(a * v._x, a * v._y, a * v._z);
        }

        public static Vector3D operator/(Vector3D v,double a)
        {
            return new Vector3D(v._x/a,v._y/a,v._z/a);
        }

        /// <summary>
        /// Скалярное произведение
        /// </summary>
        public static double operator |(Vector3D v1, Vector3D v2)
        {
            return v1._x*v2._x + v1._y*v2._y + v1._z*v2._z;
        }

        /// <summary>
        /// Векторное произведение
        /// </summary>
        public static Vector3D operator ^(Vector3D v1, Vector3D v2)
        {
            // (1,0,0)^(0,1,0) = (0,0,1); the result is perpendicular to both inputs and is zero
            // when they are parallel.
            return new Vector3D(v1._y*v2._z - v1._z*v2._y,
                                v1._z*v2._x - v1._x*v2._z,
                                v1._x*v2._y - v1._y*v2._x);
        }

        public static Vector3D operator *(Vector3D v1, Vector3D v2)
        {
            // Component-wise product, not a dot or cross product: (1,2,3)*(4,5,6) = (4,10,18).
            return new Vector3D(v1._x*v2._x, v1._y*v2._y, v1._z*v2._z);
        }

        public static Vector3D operator /(Vector3D v1, Vector3D v2)
        {
            // Component-wise division; under IEEE double rules a zero component in v2 gives
            // infinity or NaN in that coordinate.
            return new Vector3D(v1._x / v2._x, v1._y / v2._y, v1._z / v2._z);
        }

        public double getNorm()
        {
            return Math.Sqrt(_x*_x + _y*_y + _z*_z);
        }

        public Vector3D getNormalized()
        {
            double len = getNorm();
            // Lengths up to EPS return the zero vector rather than scaling by a huge factor.
            if(len <= EPS) return new Vector3D();
            double len1 = 1/len;
            return new Vector3D(len1*_x, len1*_y, len1*_z);
        }

        /// <summary>
        /// Нормализация
        /// </summary>
        /// <returns>Модуль вектора до нормализации</returns>
        public double normalize()
        {
            double len = getNorm();
            // A length up to EPS leaves the vector unchanged, and that small length is still
            // returned so callers can detect the degenerate case.
            if (len <= EPS) return len;
            double len1 = 1/len;
            _x *= len1;
            _y *= len1;
            _z *= len1;
            return len;
        }

        /// <summary>
        /// Отражение относительно нормали
        /// </summary>
        /// <param name="normal">Нормаль</param>
        /// <returns>Отражённый вектор</returns>
        public Vector3D reflect(Vector3D normal)
        {
            // Computes v - 2(v·n)n, which flips the component along the normal and keeps the rest.
            // With n = (0,0,1), (1,0,-1) becomes (1,0,1). n must be unit length for the result to
            // keep the input's length.
            return this - normal*(this|normal)*2;
        }

        /// <summary>
        /// Обычное преломление, когда из материала вылетает единичный вектор
        /// </summary>
        /// <param name="normal">Нормаль, исходящая из того же материала</param>
        /// <param name="refr_index">Коэффициент преломления (перед /после)</param>
        /// <param name="result">Выходной вектор</param>
        /// <returns>0 в случае успеха</returns>
        public int refract(Vector3D normal, float refr_index,out Vector3D result)
        {
            result = new Vector3D();
            int error = 0;
            // cs is the cosine of the angle between this and the normal when both are unit
            // vectors.
            double cs = this|normal;
            // d is the squared cosine of the refraction angle, 1 - η²(1 - cs²). With η = 1.5 and
            // cs = 0.5, d = 1 - 2.25*0.75 = -0.6875, so there is no refracted direction.
            double d = 1 + refr_index*refr_index*(cs*cs - 1);
            // Any d below EPS, including negative values, counts as total internal reflection:
            // result stays the zero vector and 1 is returned.
            if (d < EPS)
            {
                error = 1;
            }
            else
            {
                // With η = 1 and cs > 0, d = cs², so the normal term cancels and the result is
                // -this, an undeviated direction pointing opposite to this.
                result = (refr_index*cs - Math.Sqrt(d))*normal - ((double)refr_index)*this;
            }
            return error;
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
        public double Z
        {
            get
            {
                return _z;
            }
            set
            {
                _z = value;
            }
        }

        public void setCoord(double x,double y,double z)
        {
            _x = x;
            _y = y;
            _z = z;
        }

        /// <summary>
        /// Replaces each coordinate by its absolute value in place; getVabs applies the same step
        /// to a copy.
        /// </summary>
        public void vabs()
        {
            _x = Math.Abs(_x);
            _y = Math.Abs(_y);
            _z = Math.Abs(_z);
        }

        public Vector3D getVabs()
        {
            // Assigning a struct copies it, so vabs below changes only v and leaves this
            // untouched.
            Vector3D v = this;
            v.vabs();
            return v;
        }

        public Vector3D getOrthogonalVector()
        {
            // The first nonzero coordinate is used as the divisor so that the dot product with
            // this is zero. For (2,4,0) the result is (-2,1,0), and 2*-2 + 4*1 = 0. The result is
            // not normalized.
            if (_x != 0)
                return new Vector3D(-_y/_x, 1, 0);
            if (_y != 0)
                return new Vector3D(1, -_x/_y, 0);
            if (_z != 0)
                return new Vector3D(1, 0, -_x/_z);
            // The zero vector has no defined perpendicular direction, so zero is returned.
            return new Vector3D(0, 0, 0);
        }

        public Point3D getPoint3D()
        {
            return new Point3D(_x,_y,_z);
        }
    }
}
