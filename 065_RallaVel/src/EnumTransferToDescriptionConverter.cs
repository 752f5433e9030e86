/*
 * Turns the ClearDCR transfer value into a readable label for WPF bindings and passes every other
 * value through unchanged.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace RallaVel
{
    /// <summary>
    /// Converts a transfer type to its display description.
    /// </summary>
    [ValueConversion(typeof(PDOTransfer.EnumTransfer), typeof(String))]
    class EnumTransferToDescriptionConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-enum or null value gives null here, so the comparison below fails and the
            // input is returned as is.
            PDOTransfer.EnumTransfer? d = value as PDOTransfer.EnumTransfer?;
            if (d == PDOTransfer.EnumTransfer.ClearDCR)
            {
                return "Clear DCR Error";
            }
            else
            {
                return value;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returning Binding.DoNothing means edits in the view never write back to the bound
            // source.
            return Binding.DoNothing; ;
        }

        #endregion
    }
}
