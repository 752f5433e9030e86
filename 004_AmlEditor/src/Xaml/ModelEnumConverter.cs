namespace Aml.Editor.Xaml
{
using System;
using System.Globalization;
using System.Windows.Data;

using Aml.Editor.ViewModels;
using Aml.Editor.ViewModels.Configuration;

/// <summary>
    /// Implements Converter for Enums.
    /// </summary>
    public class ModelEnumConverter : IValueConverter
    {
        #region Public Methods and Operators

        /// <summary>
        /// The convert.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">The targetType.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>The <see cref="object" />.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var s = value as string;
            if (s == null)
            {
                return null;
            }

            // Maps a category name string to its description. Non-string values give null.
            return StartPageViewModel.CategoryDescription(s);
        }

        /// <summary>
        /// The convert back.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>The <see cref="object" />.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Non-strings pass through unchanged.
            var s = value as string;
            if (s == null)
            {
                return value;
            }

            ModelTypeEnum modelType;
            // The parse result is ignored. An unknown name yields default(ModelTypeEnum), the enum
            // member with value 0, and no error is raised.
            Enum.TryParse(s, out modelType);
            return modelType;
        }

        #endregion
    }
}
