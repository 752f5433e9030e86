using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media;

namespace PELLERIX.Common
{
	public static class MouseUtilities
	{
		[StructLayout(LayoutKind.Sequential)]
		struct CursorPoint
		{
			public int X;
			public int Y;
		}

		[DllImport("user32.dll")]
		static extern bool GetCursorPos(out CursorPoint point);

		/// <summary>
		/// Cursor position relative to the visual, read from the system cursor, so it stays current
		/// during a drag-and-drop operation, when WPF mouse events do not arrive.
		/// </summary>
		public static Point GetMousePosition(Visual relativeTo)
		{
			GetCursorPos(out CursorPoint p);
			return relativeTo.PointFromScreen(new Point(p.X, p.Y));
		}
	}
}
