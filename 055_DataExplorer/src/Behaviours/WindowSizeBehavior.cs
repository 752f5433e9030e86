/*
 * Keeps a window's size across runs by storing the attached window's width and height in a
 * settings dictionary, keyed by the window's type name. The size is saved when the window closes
 * and applied again in SourceInitialized, before the window is shown, but only if an entry exists
 * for that type. All instances of one window class share a single entry.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Interactivity;

namespace DataExplorer.Behaviours
{
    public class WindowSizeBehavior : Behavior<Window>
    {
        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.SourceInitialized += OnSourceInitialized;
            AssociatedObject.Closing += OnClosing;
        }

        /// <summary>
        /// A NaN width or height is skipped, so NaN is never stored and any earlier entry for this
        /// type stays as it was.
        /// </summary>
        void OnClosing(object sender, CancelEventArgs e)
        {
            if (double.IsNaN(AssociatedObject.Width)) return;
            if (double.IsNaN(AssociatedObject.Height)) return;


            WindowPlacementSettings.Default.Sizes[AssociatedObject.GetType().Name] = new System.Windows.Size(AssociatedObject.Width, AssociatedObject.Height);
            WindowPlacementSettings.Default.Save();
        }

        void OnSourceInitialized(object sender, System.EventArgs e)
        {
            if (WindowPlacementSettings.Default.Sizes.ContainsKey(AssociatedObject.GetType().Name))
            {
                double diffWidth = WindowPlacementSettings.Default.Sizes[AssociatedObject.GetType().Name].Width - AssociatedObject.Width;
                double diffHeight = WindowPlacementSettings.Default.Sizes[AssociatedObject.GetType().Name].Height - AssociatedObject.Height;
                AssociatedObject.Width = WindowPlacementSettings.Default.Sizes[AssociatedObject.GetType().Name].Width;
                AssociatedObject.Height = WindowPlacementSettings.Default.Sizes[AssociatedObject.GetType().Name].Height;
                // For a non-Manual start, the window shifts by half the size change so its centre
                // stays put: a saved width of 1000 against a current 800 gives diffWidth 200 and
                // moves Left 100 to the left. If that pushes Top or Left below 0, that edge is
                // pinned at 0 and the matching dimension is set to the full work area.
                if (AssociatedObject.WindowStartupLocation != WindowStartupLocation.Manual)
                {
                    AssociatedObject.Top -= (diffHeight / 2);
                    AssociatedObject.Left -= (diffWidth / 2);
                    if (AssociatedObject.Top < 0)
                    {
                        AssociatedObject.Top = 0;
                        AssociatedObject.Height = System.Windows.SystemParameters.WorkArea.Height;
                    }
                    if (AssociatedObject.Left < 0)
                    {
                        AssociatedObject.Left = 0;
                        AssociatedObject.Width = System.Windows.SystemParameters.WorkArea.Width;
                    }
                }
            }
        }

        protected override void OnDetaching()
        {
            AssociatedObject.SourceInitialized -= OnSourceInitialized;
            AssociatedObject.Closing -= OnClosing;
            base.OnDetaching();
        }
    }
}
