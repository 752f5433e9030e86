/*
 * Keeps a GridView column from being narrower than a minimum width attached to its header. Setting
 * MinWidth on a GridViewColumnHeader subscribes the header to SizeChanged. From then on, any
 * resize that reaches or goes below that value pushes the owning column's width back to the
 * minimum.
 */
using System.Windows;
using System.Windows.Controls;
using DataExplorer;
using System.Windows.Controls.Primitives;

namespace DataExplorer
{
    public class GridViewColumnHeaderManager
    {
        /// <summary>
        /// The default is 0.0, and the change callback only runs when a value is set, so headers
        /// without an explicit MinWidth are never hooked.
        /// </summary>
        public static readonly DependencyProperty MinWidthProperty =
            DependencyProperty.RegisterAttached("MinWidth", typeof(double), typeof(GridViewColumnManager),
            new UIPropertyMetadata(0.0, OnMinWidthChanged));
        //------------------------------------------------------------
        public static double GetMinWidth(DependencyObject obj)
        {
            return (double)obj.GetValue(MinWidthProperty);
        }
        //------------------------------------------------------------
        public static void SetMinWidth(DependencyObject obj, double value)
        {
            obj.SetValue(MinWidthProperty, value);
        }
        //------------------------------------------------------------
        /// <summary>
        /// Used to keep the column at its minimum width
        /// </summary>
        //------------------------------------------------------------
        static void OnMinWidthChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is GridViewColumnHeader gvh)) return;
            // Detaching before attaching keeps exactly one subscription per header, however many
            // times the value changes.
            gvh.SizeChanged -= GridViewColumnHeader_SizeChanged;
            gvh.SizeChanged += GridViewColumnHeader_SizeChanged;
        }
        //------------------------------------------------------------
        static void GridViewColumnHeader_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (!(sender is GridViewColumnHeader gvh)) return;
            // The comparison is inclusive. With MinWidth 40, dragging to 35 sets the column width
            // back to 40, and landing exactly on 40 reassigns the same width.
            if (e.NewSize.Width <= GetMinWidth(gvh))
            {
                e.Handled = true;
                gvh.Column.Width = GetMinWidth(gvh);
            }
        }
    }
}
