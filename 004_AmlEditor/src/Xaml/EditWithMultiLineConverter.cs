/*
 * Multi-value converter that reads the multi-line settings of the attribute behind a property grid
 * item and turns them into binding values, chosen by the converter parameter. Only values[0] is
 * used. If that value is not a PropertyGridPropertyItem, its source is not a
 * CAEXCustomTypeAttributeEditor, or no string parameter is given, the input comes back unchanged.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Infragistics.Controls.Editors;
using Aml.Editor.ViewModels.PropertyEditor;

namespace Aml.Editor.Xaml
{

    public class EditWithMultiLineConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            object val = values[0];

            var qualifiedEditor = val as PropertyGridPropertyItem;
            if (qualifiedEditor == null)
            {
                return val;
            }

            var prop = Views.PropertyEditor.SourceObject(qualifiedEditor);
            var targetEditor = prop as CAEXCustomTypeAttributeEditor;
            if (targetEditor == null)
            {
                return val;
            }

            // The settings are looked up by the grid item's PropertyName.
            var multiline = targetEditor.PropertyWithName(qualifiedEditor.PropertyName).MultiLineEditor;


            // A etc.
            if (parameter is string pa)
            {
                // Any parameter starting with "A" returns the bool flag itself, before the switch
                // is reached.
                if (pa.StartsWith("A"))
                {
                    return multiline;
                }

                switch (pa)

                {
                    case "MinLines":
                        // Gives 1 line for single-line and 4 lines for multi-line.
                        return !multiline ? 1 : 4;

                    case "Visibility":
                        // Collapsed when HasMultilines is true, otherwise visible.
                        return targetEditor.PropertyWithName(qualifiedEditor.PropertyName).HasMultilines ? Visibility.Collapsed : Visibility.Visible;
                    default:
                        // Any other parameter is treated as a scroll bar request: Visible for
                        // multi-line, Auto otherwise.
                        return multiline ? ScrollBarVisibility.Visible : ScrollBarVisibility.Auto;
                }
            }

            return val;

        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
