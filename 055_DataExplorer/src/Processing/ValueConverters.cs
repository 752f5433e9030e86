using System;
using System.Globalization;

namespace DataExplorer
{
	/// <summary>Shows a result's date and time in the format the project chose.</summary>
	public class ResultsDateTimeValueConverter
	{
		public static string Format { get; set; } = "yyyy-MM-dd HH:mm:ss";

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value is DateTime date ? date.ToString(Format, culture) : value?.ToString();
		}
	}

	/// <summary>Shows a duration as [d.]hh:mm:ss.</summary>
	public class TimeSpanValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (!(value is TimeSpan span))
				return value?.ToString();
			string time = span.ToString(@"hh\:mm\:ss", culture);
			return span.Days > 0 ? span.Days.ToString(culture) + "." + time : time;
		}
	}

	/// <summary>Shows a date with its time to the millisecond.</summary>
	public class FullDateTimeValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value is DateTime date ? date.ToString("yyyy-MM-dd HH:mm:ss.FFF", culture) : value?.ToString();
		}
	}

	/// <summary>Shows a level to one decimal; no value shows as empty.</summary>
	public class FloatValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value is IFormattable number ? number.ToString("0.0", culture) : value?.ToString() ?? string.Empty;
		}
	}
}
