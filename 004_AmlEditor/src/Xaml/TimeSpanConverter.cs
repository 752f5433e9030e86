/*
 * Formats a TimeSpan with the constant "c" format, e.g. 1 day 2:03:04 gives "1.02:03:04", and
 * parses exactly that format back; any other value, or text that fails to parse, passes through
 * unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Aml.Editor.Xaml
{
	/// <summary>
	/// IValueConverter.
	/// </summary>
	public class TimeSpanConverter : IValueConverter
	{
		#region IValueConverter Members

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is TimeSpan tspan)
			{
				return $"{tspan:c}";
			}
			return value;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value != null && TimeSpan.TryParseExact(value.ToString(), "c", null, out var tspan))
			{
				return tspan;
			}
			return value;
		}

		#endregion
	}
} 
