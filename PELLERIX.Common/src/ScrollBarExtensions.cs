using System.Windows.Controls.Primitives;

namespace PELLERIX.Common
{
	public static class ScrollBarExtensions
	{
		/// <summary>
		/// Sets the thumb length in scroll units (the visible page), which is also the step of a
		/// page click. A missing scroll bar is skipped, and a length that is not a finite positive
		/// number (as when nothing can scroll) gives the smallest thumb.
		/// </summary>
		public static void SetThumbLength(this ScrollBar scrollBar, double length)
		{
			if (scrollBar == null)
				return;
			if (double.IsNaN(length) || double.IsInfinity(length) || length < 0)
				length = 0;
			scrollBar.ViewportSize = length;
			scrollBar.LargeChange = length;
		}
	}
}
