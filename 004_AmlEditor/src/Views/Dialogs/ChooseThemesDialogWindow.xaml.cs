/*
 * Lets the user pick an application look and applies it across the editor. A list selection
 * supplies an integer index taken from the item's Tag. SetTheme maps that index to an Infragistics
 * theme, a light or dark skin for the whole application and title bar brushes for the owner
 * window, then ChangeThemeForPlugIn notifies the loaded plugins that support themes. The chosen
 * ApplicationTheme is kept in the static SelectedTheme, which IsDarkMode reads, so this state is
 * shared by every caller rather than tied to one dialog instance.
 */
using MahApps.Metro.Controls;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Infragistics.Themes;
using Infragistics.Windows.DockManager;
using Aml.Editor.Plugin.Contracts;
using Aml.Editor.Util;
using Aml.Skins;

namespace Aml.Editor.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for ChooseThemesDialogWindow.xaml
    /// </summary>
    public partial class ChooseThemesDialogWindow : MetroWindow
    {
        /// <summary>
        /// Indices matched by SetTheme and by the stored-setting switch in ChangeThemeForPlugIn.
        /// The values are not contiguous, so an index such as 4 or 7 falls into the default branch
        /// of both switches.
        /// </summary>
        public const int DEFAULT_THEME = 0;
        public const int IG = 5;
        public const int METRO_THEME = 1;
        public const int OFFICE_2010_BLUE_THEME = 2;
        public const int OFFICE_2013 = 3;
        public const int ROYAL = 10;
        public const int METRO_DARK = 11;
        public const int ROYAL_DARK = 12;

        public ChooseThemesDialogWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each case sets ThemeManager.ApplicationTheme, applies the light or dark skin, adjusts
        /// the window's title bar brushes where the theme needs it, notifies plugins and finally
        /// records SelectedTheme. Because SelectedTheme is written last, IsDarkMode still reports
        /// the previous theme while plugins run OnThemeChanged. An exception from any step ends the
        /// switch without reaching the caller, and the steps already done stay in place.
        /// </summary>
        public static void SetTheme(MetroWindow window, int themeIndex, bool changed)
        {
            try
            {
                switch(themeIndex)
                {
                    // Dark themes pair the dark skin with a black title bar and white title text
                    // and window command buttons.
                    case METRO_DARK:
                        {
                            ThemeManager.ApplicationTheme = new MetroDarkTheme();
                            AMLApp.ApplySkin(Application.Current, SkinSource.DarkSkin);
                            window.WindowTitleBrush = Brushes.Black;
                            window.TitleForeground = Brushes.White;
                            window.OverrideDefaultWindowCommandsBrush = Brushes.White;

                            ChangeThemeForPlugIn(ApplicationTheme.MetroDark);

                            SelectedTheme = ApplicationTheme.MetroDark;
                        }break;
                    case ROYAL_DARK:
                        {
                            ThemeManager.ApplicationTheme = new RoyalDarkTheme();
                            AMLApp.ApplySkin(Application.Current, SkinSource.DarkSkin);
                            window.WindowTitleBrush = Brushes.Black;
                            window.TitleForeground = Brushes.White;
                            window.OverrideDefaultWindowCommandsBrush = Brushes.White;

                            ChangeThemeForPlugIn(ApplicationTheme.RoyalDark);

                            SelectedTheme = ApplicationTheme.RoyalDark;
                        }break;
                    // Metro changes no window brushes, so the title bar keeps whatever the
                    // previous theme set.
                    case METRO_THEME:
                        {
                            ThemeManager.ApplicationTheme = new MetroTheme();
                            AMLApp.ApplySkin(Application.Current, SkinSource.LightSkin);

                            ChangeThemeForPlugIn(ApplicationTheme.Metro);

                            SelectedTheme = ApplicationTheme.Metro;
                        }break;
                    case OFFICE_2010_BLUE_THEME:
                        {
                            ThemeManager.ApplicationTheme = new Office2010BlueTheme();
                            window.WindowTitleBrush = new SolidColorBrush(Color.FromRgb(0xCB, 0xDB, 0xEF));
                            window.OverrideDefaultWindowCommandsBrush = Brushes.Black;
                            window.TitleForeground = Brushes.Black;
                            AMLApp.ApplySkin(Application.Current, SkinSource.LightSkin);

                            ChangeThemeForPlugIn(ApplicationTheme.Office_2010BLUE);

                            SelectedTheme = ApplicationTheme.Office_2010BLUE;
                        }break;
                    case OFFICE_2013:
                        {
                            ThemeManager.ApplicationTheme = new Office2013Theme();
                            AMLApp.ApplySkin(Application.Current, SkinSource.LightSkin);
                            window.WindowTitleBrush = Brushes.White;
                            window.TitleForeground = Brushes.Black;
                            window.OverrideDefaultWindowCommandsBrush = Brushes.Black;

                            ChangeThemeForPlugIn(ApplicationTheme.Office_2013);

                            SelectedTheme = ApplicationTheme.Office_2013;
                        }break;
                    // Like Metro, IG leaves the window brushes unchanged.
                    case IG:
                        {
                            ThemeManager.ApplicationTheme = new IgTheme();
                            AMLApp.ApplySkin(Application.Current, SkinSource.LightSkin);

                            ChangeThemeForPlugIn(ApplicationTheme.IG);

                            SelectedTheme = ApplicationTheme.IG;
                        }break;
                    case ROYAL:
                    {
                        ThemeManager.ApplicationTheme = new RoyalLightTheme();
                        AMLApp.ApplySkin(Application.Current, SkinSource.LightSkin);
                        window.OverrideDefaultWindowCommandsBrush = Brushes.Black;
                        window.TitleForeground = Brushes.Black;
                        window.WindowTitleBrush = Brushes.White;

                        ChangeThemeForPlugIn(ApplicationTheme.Royal);

                        SelectedTheme = ApplicationTheme.Royal;
                    }
                    break;
                    // Any unmatched index, for example 0 or 4, clears the Infragistics theme, uses
                    // the light skin and sends Default to plugins.
                    default:
                        {
                            ThemeManager.ApplicationTheme = null;
                            AMLApp.ApplySkin(Application.Current, SkinSource.LightSkin);

                            ChangeThemeForPlugIn(ApplicationTheme.Default);

                            SelectedTheme = ApplicationTheme.IG;
                        }break;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// True only for RoyalDark and MetroDark. Until SetTheme has run, SelectedTheme holds the
        /// default value of ApplicationTheme.
        /// </summary>
        public static bool IsDarkMode
        {
            get
            {
                return SelectedTheme == ApplicationTheme.RoyalDark 
                    || SelectedTheme == ApplicationTheme.MetroDark;
            }
        }

        /// <summary>
        /// With no view, broadcasts name to every plugin whose Plugin object implements
        /// ISupportsThemes, and OfType skips the others. With a single view, the theme sent comes
        /// from the persisted integer SelectedTheme setting, mapped through the same index
        /// constants, and name plays no part.
        /// </summary>
        internal static void ChangeThemeForPlugIn(ApplicationTheme name, ISupportsThemes view = null)
        {
            if (view == null)
            {
                foreach (ISupportsThemes plugin
                    in PlugInManager.ViewModels.PluginManagerViewModel.Instance.Plugins
                    .Select(p => p.Plugin)
                    .OfType<ISupportsThemes>())
                {
                    plugin.OnThemeChanged(name);
                }
            }
            else
            {
                // The cast expects the setting to be stored as SettingsObject<int>; any other type
                // throws InvalidCastException here.
                switch (((SettingsObject<int>)AMLConfig.Instance.GetProperty("SelectedTheme")).PropertyValue)
                {
                    case METRO_THEME:
                        view.OnThemeChanged(ApplicationTheme.Metro);
                        break;
                    case METRO_DARK:
                        view.OnThemeChanged(ApplicationTheme.MetroDark);
                        break;
                    case ROYAL_DARK:
                        view.OnThemeChanged(ApplicationTheme.RoyalDark);
                        break;
                    case OFFICE_2010_BLUE_THEME:
                        view.OnThemeChanged(ApplicationTheme.Office_2010BLUE);
                        break;
                    case OFFICE_2013:
                        view.OnThemeChanged(ApplicationTheme.Office_2013);
                        break;
                    case IG:
                        view.OnThemeChanged(ApplicationTheme.IG);
                        break;
                    case ROYAL:
                        view.OnThemeChanged(ApplicationTheme.Royal);
                        break;
                    default:
                        view.OnThemeChanged(ApplicationTheme.Default);
                        break;
                }
                
            }
        }

        /// <summary>
        /// Closes the window when the storyboard this handler is attached to completes.
        /// </summary>
        private void ClonedStoryboard_Completed(object sender, EventArgs e)
        {
            this.Close();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        public XamDockManager DockManager { get; set; }


        /// <summary>
        /// Parses the selected ListBoxItem's Tag as a theme index, and -1 means no choice. A
        /// missing selection, a non-ListBoxItem item or a non-numeric Tag throws, which closes the
        /// dialog and shows the message. If Owner is not a MetroWindow, SetTheme gets null and
        /// stops quietly at its first brush assignment.
        /// </summary>
        private void ThemesListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                int index = int.Parse((string)(((sender as ListBox).SelectedItem as ListBoxItem).Tag));
                if (index == -1)
                {
                    return;
                }

                ChooseThemesDialogWindow.SetTheme(Owner as MetroWindow, index, true);
                // Set after SetTheme returns, and because SetTheme does not rethrow, this also
                // happens when applying the theme stopped partway.
                SelectedThemeIndex = index;
            }
            catch(Exception ex)
            {
                Close();
                MessageBox.Show("Unable to change theme!\n" + ex.Message);
            }
        }
        /// <summary>
        /// Last index applied through this dialog instance, unlike the static SelectedTheme, which
        /// is shared.
        /// </summary>
        public int SelectedThemeIndex { get;  private set; }

        public static ApplicationTheme SelectedTheme { get; private set; }
    }
}
