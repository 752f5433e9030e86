// The time-span converter that shows milliseconds when the project's interval is under a second, written from MainView's call.
namespace DataExplorer
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    public class TimeSpanValueConverter2 : IValueConverter
    {
        /// <summary>Set by the main view from the project's interval.</summary>
        public static bool ShowMilliseconds { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is TimeSpan span))
                return value?.ToString();
            return span.ToString(ShowMilliseconds ? @"hh\:mm\:ss\.fff" : @"hh\:mm\:ss", culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            TimeSpan.TryParse(value?.ToString(), culture, out var span) ? (object)span : null;
    }
}
