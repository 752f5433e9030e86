/*
 * Replaces the template's check glyph with one shared circle of radius 4 centred at (5,5). The
 * template's "Glyph" part is tried first, then "GlyphPanel", and it is used only if it is a Path.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace DataExplorer
{
    public class MyMenuItem : MenuItem
    {
	    static MyMenuItem()
	    {
		    Usk = new EllipseGeometry
		    {
			    RadiusX = 4,
			    RadiusY = 4,
			    Center = new Point(5, 5)
		    };
	    }
	    static readonly EllipseGeometry Usk;
	    public override void OnApplyTemplate()
      {
        base.OnApplyTemplate();
        if ((GetTemplateChild("Glyph") ?? GetTemplateChild("GlyphPanel")) is Path image)
          image.Data = Usk;
      }
    }
}
