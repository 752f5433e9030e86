/*
 * Converts Vector2D, Point2D and Point3D to and from comma-separated text and the matching
 * System.Windows structs. Each converter keeps its logic in context-free methods, and the
 * TypeConverter overrides forward to them. Parsing and formatting always use the invariant
 * culture, so the separator is a comma and the decimal mark a period whatever culture is passed.
 * The two point converters put the first text field into the second constructor argument and write
 * the fields back in the same swapped order, so their text round-trips.
 */
using System;
using System.ComponentModel;
using WelnoTor;
using System.Globalization;

namespace PELLERIX.Maps
{
	public class Vector2DConverter : TypeConverter
	{
		/// <summary>
		/// Accepts only a string or a System.Windows.Vector; null or any other type ends in
		/// NotSupportedException.
		/// </summary>
		public object ConvertFrom(object value) {
			// Any failure inside, such as a non-numeric field or fewer than two fields giving an
			// index error, is swallowed and reported as NotSupportedException. Fields beyond the
			// second are ignored.
			try {
				if (value is string) {
					var v = ((string)value).Split(',');
					// Text fields map in order: "1.5,-2" gives Vector2D(1.5, -2).
					return new Vector2D(Convert.ToDouble(v[0], NumberFormatInfo.InvariantInfo), Convert.ToDouble(v[1], NumberFormatInfo.InvariantInfo));
				}
				if (value is System.Windows.Vector) {
					var v = (System.Windows.Vector)value;
					return new Vector2D(v.X, v.Y);
				}
			} catch (Exception) {
			}
			throw new NotSupportedException();
		}

		/// <summary>
		/// The context and culture are discarded, so the culture passed never affects parsing.
		/// </summary>
		public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) {
			return ConvertFrom(value);
		}
		public object ConvertFromString(string text) {
			return ConvertFrom(text);
		}

		public object ConvertTo(object value, Type destinationType) {
			// The cast runs before the destination check, so a value of another type fails here
			// even when the destination is unsupported.
			var v = (Vector2D)value;
			if (destinationType == typeof(string)) {
				// F6 rounds each component to six decimals, so 1.23456789 is written as "1.234568"
				// and precision beyond that is lost on a round trip.
				return string.Format(NumberFormatInfo.InvariantInfo, "{0:F6},{1:F6}", v.X, v.Y);
			}	
			if (destinationType == typeof(System.Windows.Vector)) {
				return new System.Windows.Vector(v.X, v.Y);
			}
			throw new NotSupportedException();
		}

		public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) {
			return ConvertTo(value, destinationType);
		}
		public string ConvertToString(object value) {
			return (string)ConvertTo(value, typeof(string));
		}

		/// <summary>
		/// Only the exact types string and System.Windows.Vector are reported as convertible,
		/// matching the branches in ConvertFrom.
		/// </summary>
		public bool CanConvertFrom(Type sourceType) {
			if (sourceType == typeof(string) || sourceType == typeof(System.Windows.Vector)) {
				return true;
			}
			return false;
		}
		public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType) {
			return CanConvertFrom(sourceType);
		}

		public bool CanConvertTo(Type destinationType) {
			if (destinationType == typeof(string) || destinationType == typeof(System.Windows.Vector)) {
				return true;
			}
			return false;
		}
		public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type destinationType) {
			return CanConvertTo(destinationType);
		}
	}

	public class Point2DConverter : TypeConverter
	{
		public object ConvertFrom(object value) {
			try {
				if (value is string) {
					var v = ((string)value).Split(',');
					// The fields are swapped: "10.5,20.25" gives Point2D(20.25, 10.5), with the
					// first text field becoming Y.
					return new Point2D(Convert.ToDouble(v[1], NumberFormatInfo.InvariantInfo), Convert.ToDouble(v[0], NumberFormatInfo.InvariantInfo));
				}
				if (value is System.Windows.Point) {
					var v = (System.Windows.Point)value;
					// No swap here: the struct's X and Y map directly.
					return new Point2D(v.X, v.Y);
				}
			} catch (Exception) {
			}
			throw new NotSupportedException();
		}

		public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) {
			return ConvertFrom(value);
		}
		public object ConvertFromString(string text) {
			return ConvertFrom(text);
		}

		public object ConvertTo(object value, Type destinationType) {
			var v = (Point2D)value;
			if (destinationType == typeof(string)) {
				// Y is written first to mirror the parse, so Point2D(20.25, 10.5) becomes
				// "10.500000,20.250000" and parses back to the same point.
				return string.Format(NumberFormatInfo.InvariantInfo, "{0:F6},{1:F6}", v.Y, v.X);
			}
			if (destinationType == typeof(System.Windows.Point)) {
				return new System.Windows.Point(v.X, v.Y);
			}
			throw new NotSupportedException();
		}

		public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) {
			return ConvertTo(value, destinationType);
		}
		public string ConvertToString(object value) {
			return (string)ConvertTo(value, typeof(string));
		}

		public bool CanConvertFrom(Type sourceType) {
			if (sourceType == typeof(string) || sourceType == typeof(System.Windows.Point)) {
				return true;
			}
			return false;
		}
		public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType) {
			return CanConvertFrom(sourceType);
		}

		public bool CanConvertTo(Type destinationType) {
			if (destinationType == typeof(string) || destinationType == typeof(System.Windows.Point)) {
				return true;
			}
			return false;
		}
		public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type destinationType) {
			return CanConvertTo(destinationType);
		}
	}

	public class Point3DConverter : TypeConverter
	{
		public object ConvertFrom(object value) {
			try {
				if (value is string) {
					var v = ((string)value).Split(',');
					// Needs at least three fields: "a,b,c" gives Point3D(b, a, c), with the third
					// field as Z.
					return new Point3D(Convert.ToDouble(v[1], NumberFormatInfo.InvariantInfo), Convert.ToDouble(v[0], NumberFormatInfo.InvariantInfo), Convert.ToDouble(v[2], NumberFormatInfo.InvariantInfo));
				}
				if (value is System.Windows.Point) {
					var v = (System.Windows.Point)value;
					// A System.Windows.Point has no third component, so Z starts at 0.
					return new Point3D(v.X, v.Y, 0);
				}
			} catch (Exception) {
			}
			throw new NotSupportedException();
		}

		public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) {
			return ConvertFrom(value);
		}
		public object ConvertFromString(string text) {
			return ConvertFrom(text);
		}

		public object ConvertTo(object value, Type destinationType) {
			var v = (Point3D)value;
			if (destinationType == typeof(string)) {
				// Z gets only three decimals, so Point3D(2, 1, 12.34567) becomes
				// "1.000000,2.000000,12.346".
				return string.Format(NumberFormatInfo.InvariantInfo, "{0:F6},{1:F6},{2:F3}", v.Y, v.X, v.Z);
			}
			if (destinationType == typeof(System.Windows.Point)) {
				// Z is dropped, so converting to a Point and back yields Z = 0.
				return new System.Windows.Point(v.X, v.Y);
			}
			throw new NotSupportedException();
		}

		public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) {
			return ConvertTo(value, destinationType);
		}
		public string ConvertToString(object value) {
			return (string)ConvertTo(value, typeof(string));
		}

		public bool CanConvertFrom(Type sourceType) {
			if (sourceType == typeof(string) || sourceType == typeof(System.Windows.Point)) {
				return true;
			}
			return false;
		}
		public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType) {
			return CanConvertFrom(sourceType);
		}

		public bool CanConvertTo(Type destinationType) {
			if (destinationType == typeof(string) || destinationType == typeof(System.Windows.Point)) {
				return true;
			}
			return false;
		}
		public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type destinationType) {
			return CanConvertTo(destinationType);
		}
	}

}
