namespace Aml.Editor.Xaml
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    using Aml.Editor.Tools.Events;

    using Infragistics.Windows.Editors;

    /// <summary>
    ///     The attribute value editor converter.
    /// </summary>
    public class AttributeValueEditorConverter : IValueConverter
    {
        /// <summary>
        ///     The is number (to be used in converter for editor selection).
        /// </summary>
        /// <param name="value">
        ///     The value.
        /// </param>
        /// <returns>
        ///     The <see cref="bool" />.
        /// </returns>
        public static bool IsNumber(object value)
        {
            // Only the built-in numeric primitives and decimal count as numbers. Boxed values must
            // match exactly, so char, enums and nullable-wrapped types are not included.
            return value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint
                   || value is long || value is ulong || value is float || value is double || value is decimal;
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.  If the method returns null, the valid null value is used.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A new template is built on every conversion. The branches are tried in order:
            // string, number, DateTime, bool.
            DataTemplate dataTemplate = new DataTemplate();

            if (value is string)
            {
                dataTemplate.DataType = typeof(XamTextEditor);

                var factory = new FrameworkElementFactory(typeof(XamTextEditor));
                // Every editor binds to "Value" on its own data context, so the templated item
                // must expose a Value property.
                factory.SetBinding(ValueEditor.ValueProperty, new Binding("Value"));
                // A zero border lets the editor blend into the property grid cell.
                factory.SetValue(Control.BorderThicknessProperty, new Thickness(0));
                dataTemplate.VisualTree = factory;

                return dataTemplate;
            }

            if (IsNumber(value))
            {
                dataTemplate.DataType = typeof(XamNumericEditor);

                var factory = new FrameworkElementFactory(typeof(XamNumericEditor));
                factory.SetBinding(ValueEditor.ValueProperty, new Binding("Value"));
                factory.SetValue(Control.BorderThicknessProperty, new Thickness(0));
                dataTemplate.VisualTree = factory;

                return dataTemplate;
            }

            if (value is DateTime)
            {
                dataTemplate.DataType = typeof(XamDateTimeEditor);
                var factory = new FrameworkElementFactory(typeof(XamDateTimeEditor));
                factory.SetBinding(ValueEditor.ValueProperty, new Binding("Value"));
                factory.SetValue(Control.BorderThicknessProperty, new Thickness(0));
                dataTemplate.VisualTree = factory;

                return dataTemplate;
            }

            if (value is bool)
            {
                dataTemplate.DataType = typeof(XamCheckEditor);
                var factory = new FrameworkElementFactory(typeof(XamCheckEditor));
                factory.SetBinding(ValueEditor.ValueProperty, new Binding("Value"));
                factory.SetValue(Control.BorderThicknessProperty, new Thickness(0));
                dataTemplate.VisualTree = factory;

                return dataTemplate;
            }

            // Null and any other type return Binding.DoNothing. The target keeps its current
            // template and no editor is chosen here.
            return Binding.DoNothing;
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.  If the method returns null, the valid null value is used.</returns>
        /// <exception cref="NotImplementedException">Converting back is not supported.</exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only. A TwoWay binding would throw here.
            throw new NotImplementedException();
        }
    }

}
