/*
 * Shows the bound element when the first of exactly two bool values is true and the second false,
 * and hides it otherwise. A null array, a wrong count or a non-bool value leaves the target
 * unchanged.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace DataExplorer
{
	public sealed class ShowCursorUnlockConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (values == null)
				return Binding.DoNothing;
			if (values.Count() != 2)
				return Binding.DoNothing;
			try
			{
				var b0 = (bool)values[0];
				var b1 = (bool)values[1];
				return b0 && !b1 ? Visibility.Visible : Visibility.Hidden;
			} catch (Exception)
			{
				return Binding.DoNothing;
			}

		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
		{
			// Only one-way bindings are supported.
			throw new NotSupportedException();
		}
	}
}
