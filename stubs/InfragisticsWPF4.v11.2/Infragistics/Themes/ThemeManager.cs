// Stand-in for the Infragistics WPF themes (Infragistics.Themes), which no served package provides: the
// application's theme, one of the named themes, or null for the default look. Themes are resource sets that a
// renderer would apply; here they are named placeholders and nothing is restyled.
namespace Infragistics.Themes
{
    public abstract class ThemeBase
    {
    }

    public static class ThemeManager
    {
        public static ThemeBase ApplicationTheme { get; set; }
    }

    public class IgTheme : ThemeBase
    {
    }

    public class MetroTheme : ThemeBase
    {
    }

    public class MetroDarkTheme : ThemeBase
    {
    }

    public class Office2010BlueTheme : ThemeBase
    {
    }

    public class Office2013Theme : ThemeBase
    {
    }

    public class RoyalLightTheme : ThemeBase
    {
    }

    public class RoyalDarkTheme : ThemeBase
    {
    }
}
