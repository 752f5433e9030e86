using System.Windows.Controls;
using System.Windows.Data;

namespace DataExplorer.DAL
{
	// The converter the windows' XAML takes from Const (ExportRegionWindow); WPF, so apart from the data layer's part of Const.
	public static partial class Const
	{
		/// <summary>True shows the element, false collapses it.</summary>
		public static IValueConverter BoolToVisibilityConverter => new BooleanToVisibilityConverter();
	}
}
