/*
 * One-way WPF converter that maps a NodeType to a tree icon. It switches on the category that
 * EntityFactory.GetCategory returns rather than on the value itself. Model and Consolidation share
 * one image, and any other category falls back to the Close icon.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows;
using System.Windows.Media.Imaging;
using Dalrilia.Common;

namespace Dalrilia.View
{
    [ValueConversion(typeof(NodeType), typeof(BitmapImage))]
    public class NodeTypeToIcon : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is unboxed straight to NodeType, so a null or a value of another type
            // throws.
            switch (Dalrilia.Model.EntityFactory.GetCategory((NodeType)value))
            {
                case NodeType.Model:
                case NodeType.Consolidation: return new BitmapImage(new Uri("/Icons/Consolidation.png", UriKind.Relative));
                case NodeType.Department: return new BitmapImage(new Uri("/Icons/Department.png", UriKind.Relative));
                case NodeType.Section: return new BitmapImage(new Uri("/Icons/Section.png", UriKind.Relative));
                case NodeType.Folder: return new BitmapImage(new Uri("/Icons/Folder.png", UriKind.Relative));
                case NodeType.Record: return new BitmapImage(new Uri("/Icons/Record.png", UriKind.Relative));
                default: return new BitmapImage(new Uri("/Icons/Close.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// Only source-to-target conversion is supported, so bindings that use this converter must
        /// be one-way.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
