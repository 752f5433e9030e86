// The export-region window's editable start, end and duration converters, written from ExportRegionWindow.xaml:
// a date to the millisecond and a duration, each read back from the text the user typed.
namespace DataExplorer
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    public class DateTimeConverter : IValueConverter
    {
        private const string Format = "yyyy-MM-dd HH:mm:ss.FFF";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is DateTime date ? date.ToString(Format, culture) : value?.ToString();

        /// <summary>Text that is no date is a conversion error, which the binding shows as invalid.</summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            DateTime.TryParse(value?.ToString(), culture, DateTimeStyles.None, out var date) ? (object)date : DependencyProperty.UnsetValue;
    }

    public class TimeSpanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is TimeSpan span ? span.ToString(span.Milliseconds == 0 ? @"d\.hh\:mm\:ss" : @"d\.hh\:mm\:ss\.fff", culture) : value?.ToString();

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            TimeSpan.TryParse(value?.ToString(), culture, out var span) ? (object)span : DependencyProperty.UnsetValue;
    }
}
