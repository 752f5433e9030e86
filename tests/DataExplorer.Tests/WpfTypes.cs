// The WPF types that 055's view models and converters use, for the tests only: Mono has no
// PresentationCore or PresentationFramework. DependencyProperty and Size come from Mono's WindowsBase.
using System.Globalization;

namespace System.Windows
{
	/// <summary>
	/// Visible comes first, so it is the default value of a Visibility field.
	/// </summary>
	public enum Visibility { Visible, Hidden, Collapsed }

	public enum FlowDirection { LeftToRight, RightToLeft }

	public class Application
	{
		/// <summary>
		/// One shared instance is created with the type, so Application.Current is never null.
		/// </summary>
		public static Application Current { get; } = new Application();

		/// <summary>
		/// Returns the key itself, so a resource lookup yields its key rather than a styled object
		/// and does not fail for a missing one.
		/// </summary>
		public object FindResource(object key) => key;
	}
}

namespace System.Windows.Data
{
	public interface IValueConverter
	{
		object Convert(object value, Type targetType, object parameter, CultureInfo culture);
		object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
	}

	public interface IMultiValueConverter
	{
		object Convert(object[] values, Type targetType, object parameter, CultureInfo culture);
		object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture);
	}

	public static class Binding
	{
		/// <summary>
		/// A single object compared by reference, so a converter can return it as a marker value.
		/// </summary>
		public static readonly object DoNothing = new object();
	}
}

namespace System.Windows.Media
{
	public struct Color
	{
		public byte A, R, G, B;

		/// <summary>
		/// FromRgb sets the alpha to 255, fully opaque, whereas FromArgb takes the alpha as given.
		/// </summary>
		public static Color FromRgb(byte r, byte g, byte b) => new Color { A = 255, R = r, G = g, B = b };
		public static Color FromArgb(byte a, byte r, byte g, byte b) => new Color { A = a, R = r, G = g, B = b };
	}

	public static class Colors
	{
		public static Color DarkSlateGray => Color.FromRgb(47, 79, 79);
	}

	public class Brush
	{
	}

	public class SolidColorBrush : Brush
	{
		public SolidColorBrush() { }

		public SolidColorBrush(Color color) { Color = color; }

		public Color Color { get; set; }
	}

	public static class Brushes
	{
		/// <summary>
		/// Black is one brush, built once with an opaque black color and shared by every use.
		/// </summary>
		public static readonly Brush Black = new SolidColorBrush(Color.FromRgb(0, 0, 0));
	}

	public class Typeface
	{
		/// <summary>
		/// The family is ignored, and FormattedText does not read the typeface it is given.
		/// </summary>
		public Typeface(string family) { }
	}

	/// <summary>Measures a text as 6 by 16 units a character (the tests assert no widths).</summary>
	public class FormattedText
	{
		public FormattedText(string text, CultureInfo culture, FlowDirection flow, Typeface typeface, double size, Brush brush, double pixelsPerDip)
		{
			// Only the text's length is used; culture, typeface, size and the rest are ignored, so
			// a ten-character text is 60 wide at any size.
			Width = text.Length * 6;
			Height = 16;
		}

		public double Width { get; }

		public double Height { get; }
	}
}
