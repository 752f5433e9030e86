using System.Windows;

namespace Aml.Editor
{
    /// <summary>
    /// Keeps windows on the screen.
    /// </summary>
    internal static class ScreenOperations
    {
        /// <summary>
        /// True when a window of the given size at the window's place lies on the virtual screen;
        /// with move, a window that does not is moved back onto it.
        /// </summary>
        internal static bool IsWindowOnAnyScreen(Window window, double width, double height, bool move)
        {
            var left = SystemParameters.VirtualScreenLeft;
            var top = SystemParameters.VirtualScreenTop;
            var right = left + SystemParameters.VirtualScreenWidth;
            var bottom = top + SystemParameters.VirtualScreenHeight;
            var onScreen = window.Left >= left && window.Top >= top && window.Left + width <= right && window.Top + height <= bottom;
            if (!onScreen && move)
            {
                window.Left = System.Math.Max(left, System.Math.Min(window.Left, right - width));
                window.Top = System.Math.Max(top, System.Math.Min(window.Top, bottom - height));
            }

            return onScreen;
        }
    }
}
