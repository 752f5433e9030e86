using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows;

namespace MELRILIX.CommonUIFramework.Controls.Converters
{
    /// <summary>
    /// A converter that displays an object's text wrapped in a TextBlock limited to a width of 1000
    /// </summary>
    public class ObjectToStringConverter : IValueConverter
    {
        /// <summary>
        /// One value is kept per converter instance, so a converter shared by several bindings
        /// gives back whichever value was converted last.
        /// </summary>
        object _originalValue = null;

        /// <summary>
        /// Change the object to a string to be used in the UI
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if(value!=null)
            {
                // Null and empty text both return null, so an empty TextBlock is never created.
                if (string.IsNullOrEmpty(value.ToString()))
                {
                    value = null;
                    return value;
                }

                _originalValue = value;
                // A new TextBlock is returned on each call, capped at 1000 pixels wide and
                // wrapping past that.
                return new TextBlock { Text = value.ToString(), TextWrapping = TextWrapping.Wrap, MaxWidth=1000 };
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// Change the string back to the original object
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The incoming value is ignored; the last object seen by Convert is returned, or null
            // if none has been converted yet.
            return _originalValue;
        }
    }
}
