/*
 * Picks between two templates set from XAML by a boolean item: FileFoundTemplate for true,
 * FileNotFoundTemplate for false, and the base selector's result for null.
 */
using Aml.Editor.Resources;

using Infragistics.Windows.Editors;

namespace Aml.Editor.Xaml
{
    using System.Windows;
    using System.Windows.Controls;

    public class FileLoaderTemplateSelector : DataTemplateSelector
    {
        public DataTemplate FileFoundTemplate { get; set; }

        public DataTemplate FileNotFoundTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            TemplateEditor editor = Infragistics.Windows.Editors.TemplateEditor.GetEditor(container);


            if (item == null)
            {
                return base.SelectTemplate(null, container);
            }

            // A non-null item that is not a bool throws InvalidCastException on this unboxing
            // cast.
            if ((bool)item)
            {
                return FileFoundTemplate;
            }

            return FileNotFoundTemplate;
        }
    }

}
