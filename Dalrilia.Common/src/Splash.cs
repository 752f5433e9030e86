/*
 * Shows a topmost message window as soon as it is constructed, and closes it from a one-shot
 * dispatcher timer or from Dispose, whichever comes first; without a running WPF application
 * nothing is shown.
 */
namespace Dalrilia.Common
{
    using System;
    using System.Windows;
    using System.Windows.Threading;

    /// <summary>
    /// A small message window shown while work runs; it closes when disposed, or, with a
    /// display time, that many milliseconds after it was shown.
    /// </summary>
    public class Splash : IDisposable
    {
        private readonly Window window;

        public Splash(string message, int milliseconds = 0)
        {
            if (Application.Current == null)
            {
                // Returning here leaves window null, which is why Dispose checks it.
                return;
            }

            window = new Window
            {
                Content = message,
                SizeToContent = SizeToContent.WidthAndHeight,
                WindowStyle = WindowStyle.ToolWindow,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                Topmost = true,
                Padding = new Thickness(20),
                ShowInTaskbar = false,
            };
            window.Show();
            // With 0 or a negative time no timer starts, so the window stays until Dispose.
            if (milliseconds > 0)
            {
                DispatcherTimer timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(milliseconds) };
                // Stopping the timer makes it fire once; for example, 1500 closes the window 1.5
                // seconds after Show.
                timer.Tick += (s, e) => { timer.Stop(); window.Close(); };
                timer.Start();
            }
        }

        public void Dispose()
        {
            // The IsVisible check skips a window the timer already closed.
            if (window != null && window.IsVisible)
            {
                window.Close();
            }
        }
    }
}
