/*
 * Value converter that returns Visible for any input and parameter, so bound fields are always
 * shown; converting back is not supported and throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows;

namespace Aml.Editor.Xaml
{
	public class TabularAttributeFieldVisibilityConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return Visibility.Visible;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
