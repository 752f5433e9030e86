// Stand-in for the Infragistics WPF dock manager: the tab header, the
// navigator title and the image of a pane.
using System.Windows;
using System.Windows.Media;

namespace Infragistics.Windows.DockManager
{
    public partial class ContentPane
    {
        public static readonly DependencyProperty TabHeaderProperty = DependencyProperty.Register(nameof(TabHeader), typeof(object), typeof(ContentPane));
        public static readonly DependencyProperty NavigatorTitleProperty = DependencyProperty.Register(nameof(NavigatorTitle), typeof(object), typeof(ContentPane));
        public static readonly DependencyProperty ImageProperty = DependencyProperty.Register(nameof(Image), typeof(ImageSource), typeof(ContentPane));

        public object TabHeader
        {
            get => GetValue(TabHeaderProperty);
            set => SetValue(TabHeaderProperty, value);
        }

        public object NavigatorTitle
        {
            get => GetValue(NavigatorTitleProperty);
            set => SetValue(NavigatorTitleProperty, value);
        }

        public ImageSource Image
        {
            get => (ImageSource)GetValue(ImageProperty);
            set => SetValue(ImageProperty, value);
        }
    }
}
