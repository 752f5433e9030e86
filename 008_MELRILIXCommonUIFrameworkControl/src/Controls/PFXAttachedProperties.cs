/*
 * Adds two attached properties for XAML. ToolTip passes each new value on to ToolTipService.
 * UseAccessKey, when turned off, replaces a string content with a TextBlock so that its
 * underscores are shown rather than taken as access keys.
 */
using System.Windows;
using System.Windows.Controls;

namespace MELRILIX.CommonUIFramework.Controls
{
    /// <summary>Sets an element's tooltip from XAML (PFXToolTipHelper.ToolTip="…").</summary>
    public static class PFXToolTipHelper
    {
        public static readonly DependencyProperty ToolTipProperty = DependencyProperty.RegisterAttached(
            "ToolTip", typeof(string), typeof(PFXToolTipHelper), new PropertyMetadata(null, (d, e) => ToolTipService.SetToolTip(d, e.NewValue)));

        public static string GetToolTip(DependencyObject element) { return (string)element.GetValue(ToolTipProperty); }

        public static void SetToolTip(DependencyObject element, string value) { element.SetValue(ToolTipProperty, value); }
    }

    public partial class PFXButton
    {
        /// <summary>Whether an underscore in a button's text marks its access key (the default), or is shown as it is.</summary>
        public static readonly DependencyProperty UseAccessKeyProperty = DependencyProperty.RegisterAttached(
            "UseAccessKey", typeof(bool), typeof(PFXButton), new PropertyMetadata(true, (d, e) =>
            {
                var button = d as ContentControl;
                // Runs only on a change to false and only for content that is already a string;
                // turning the flag back on does not restore the string, and text set afterwards is
                // not wrapped.
                if (button != null && !(bool)e.NewValue && button.Content is string)
                {
                    button.Content = new TextBlock { Text = (string)button.Content };
                }
            }));

        public static bool GetUseAccessKey(DependencyObject element) { return (bool)element.GetValue(UseAccessKeyProperty); }

        public static void SetUseAccessKey(DependencyObject element, bool value) { element.SetValue(UseAccessKeyProperty, value); }
    }
}
