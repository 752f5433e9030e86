// The few WPF types that the exporter and the grid stand-in use, for the tests only: Mono has no
// PresentationCore or PresentationFramework. DependencyObject comes from Mono's WindowsBase.
namespace System.Windows
{
    public enum Visibility { Visible, Hidden, Collapsed }
}

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A, R, G, B;

        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color { A = a, R = r, G = g, B = b };
        }
    }

    public static class Colors
    {
        public static Color Black { get { return Color.FromArgb(255, 0, 0, 0); } }
        public static Color LightGray { get { return Color.FromArgb(255, 211, 211, 211); } }
        public static Color LightBlue { get { return Color.FromArgb(255, 173, 216, 230); } }
    }
}

namespace System.Windows.Controls
{
    public class Control : DependencyObject
    {
    }
}
