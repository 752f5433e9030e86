/*
 * Multi-value converter that supplies the nominal values of an attribute editor. It expects
 * exactly two values: a non-empty string first and a CAEXCustomTypeAttributeEditor second. The
 * local function GetNominalValues checks both and asks the editor for its collection. A wrong
 * count, an empty or missing string, a wrong editor type, or an empty collection all give null.
 */
namespace Aml.Editor.Xaml
{
    using System;
    using System.Collections.ObjectModel;
    using System.Windows.Data;
    using System.Windows.Markup;

    using Aml.Editor.ViewModels.PropertyEditor;

    public class NominalSourceConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns before values is indexed, so fewer than two entries cannot go out of range.
            if (values.Length != 2)
            {
                return null;
            }

            var collection = GetNominalValues();
            // An empty collection is reported as null, the same as no collection.
            if (collection == null || collection.Count <= 0)
            {
                return null;
            }

            return collection;

            ObservableCollection<Aml.Engine.CAEX.Extensions.CaexValue> GetNominalValues()
            {
                // The string is only checked for content. Its text is not passed to the editor.
                if (values[0] is string location && !string.IsNullOrEmpty(location))
                {
                    var targetEditor = values[1] as CAEXCustomTypeAttributeEditor;
                    if (targetEditor != null)
                    {
                        return targetEditor.GetNominalValues();
                    }
                }

                return null;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter,
                                    System.Globalization.CultureInfo culture)
        {
            // One-way only: converting back always throws.
            throw new NotImplementedException();
        }
    }
}
