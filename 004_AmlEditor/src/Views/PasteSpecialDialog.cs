using System.Runtime.InteropServices;
using System.Windows;

namespace Aml.Editor.Views
{
    /// <summary>
    /// Where the paste dialogs open: at the mouse position, in device pixels.
    /// </summary>
    public static class PasteSpecialDialog
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct NativePoint
        {
            public int X;
            public int Y;
        }

        [DllImport("user32.dll")]
        private static extern bool GetCursorPos(out NativePoint point);

        public static Point GetMousePosition()
        {
            GetCursorPos(out var point);
            return new Point(point.X, point.Y);
        }
    }
}
