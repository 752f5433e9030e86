// Stand-in for Aml.Skins (not served): applies a light or dark skin, as a resource dictionary of the
// window brushes, to the application's merged dictionaries (replacing the skin applied before).
using System.Windows;
using System.Windows.Media;

namespace Aml.Skins
{
    /// <summary>The skins that can be applied.</summary>
    public enum SkinSource
    {
        LightSkin,
        DarkSkin
    }

    /// <summary>Applies skins to an application.</summary>
    public static class AMLApp
    {
        private static ResourceDictionary _applied;

        public static void ApplySkin(Application app, SkinSource skin)
        {
            if (app == null)
                return;
            var dark = skin == SkinSource.DarkSkin;
            var dictionary = new ResourceDictionary
            {
                [SystemColors.WindowBrushKey] = dark ? Brushes.Black : Brushes.White,
                [SystemColors.WindowTextBrushKey] = dark ? Brushes.White : Brushes.Black,
                [SystemColors.ControlBrushKey] = dark ? Brushes.DimGray : Brushes.WhiteSmoke
            };
            if (_applied != null)
                app.Resources.MergedDictionaries.Remove(_applied);
            app.Resources.MergedDictionaries.Add(dictionary);
            _applied = dictionary;
        }
    }
}
