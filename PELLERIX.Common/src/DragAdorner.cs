using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

namespace PELLERIX.Common
{
	/// <summary>
	/// Adorner that paints a brush (typically a VisualBrush of the dragged element) in a
	/// rectangle of the given size, moved by SetOffsets relative to the adorned element. It takes
	/// no hit tests, so drop targets underneath still see the mouse.
	/// </summary>
	public class DragAdorner : Adorner
	{
		readonly Rectangle _child;
		double _left;
		double _top;

		public DragAdorner(UIElement adornedElement, Size size, Brush brush)
			: base(adornedElement)
		{
			_child = new Rectangle { Width = size.Width, Height = size.Height, Fill = brush, IsHitTestVisible = false };
			AddVisualChild(_child);
			IsHitTestVisible = false;
		}

		public void SetOffsets(double left, double top)
		{
			_left = left;
			_top = top;
			(Parent as AdornerLayer)?.Update(AdornedElement);
		}

		protected override Size MeasureOverride(Size constraint)
		{
			_child.Measure(constraint);
			return _child.DesiredSize;
		}

		protected override Size ArrangeOverride(Size finalSize)
		{
			_child.Arrange(new Rect(finalSize));
			return finalSize;
		}

		protected override int VisualChildrenCount => 1;

		protected override Visual GetVisualChild(int index) => _child;

		public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
		{
			GeneralTransformGroup group = new GeneralTransformGroup();
			group.Children.Add(base.GetDesiredTransform(transform));
			group.Children.Add(new TranslateTransform(_left, _top));
			return group;
		}
	}
}
