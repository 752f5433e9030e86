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
}
