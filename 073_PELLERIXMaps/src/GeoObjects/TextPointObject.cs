/*
 * Map points drawn as a text box holding their caption, or, in the two other types, by a template
 * or a host UI element. The text types lay out and draw one box, the caption's size plus 8 by 4
 * pixels. The box is placed so that the Center fraction of it lies on the point's screen position.
 * TextPointObject passes the old value of its three properties to StoreValue on each change, and
 * DoRestore sets them back. SignObject reuses all of this and adds a needle and rounded corners.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using WelnoTor;

namespace PELLERIX.Maps.GeoObjects
{
	/// <summary>
	/// A point shown as its caption. Center is the anchor within the text box (0.5, 0.5 is the
	/// middle); Outline draws a frame, ShowBackground fills the box.
	/// </summary>
	public class TextPointObject : PointObject
	{
		/// <summary>
		/// Each change callback passes the old value to StoreValue under its UndoProperties key,
		/// and DoRestore reads it back.
		/// </summary>
		public static readonly DependencyProperty CenterProperty = DependencyProperty.Register(nameof(Center), typeof(Point2D), typeof(TextPointObject),
			new FrameworkPropertyMetadata(new Point2D(0.5, 0.5), FrameworkPropertyMetadataOptions.AffectsRender, (o, e) => (o as GeoObject).StoreValue(UndoProperties.Center, e.OldValue)));
		public static readonly DependencyProperty OutlineProperty = DependencyProperty.Register(nameof(Outline), typeof(bool), typeof(TextPointObject),
			new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender, (o, e) => (o as GeoObject).StoreValue(UndoProperties.Outline, e.OldValue)));
		public static readonly DependencyProperty ShowBackgroundProperty = DependencyProperty.Register(nameof(ShowBackground), typeof(bool), typeof(TextPointObject),
			new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender, (o, e) => (o as GeoObject).StoreValue(UndoProperties.ShowBackground, e.OldValue)));

		public override string TypeName => "TextPoint";

		public Point2D Center
		{
			get => (Point2D)GetValue(CenterProperty);
			set => SetValue(CenterProperty, value);
		}

		public bool Outline
		{
			get => (bool)GetValue(OutlineProperty);
			set => SetValue(OutlineProperty, value);
		}

		public bool ShowBackground
		{
			get => (bool)GetValue(ShowBackgroundProperty);
			set => SetValue(ShowBackgroundProperty, value);
		}

		internal override void DoRestore(UndoState state)
		{
			base.DoRestore(state);
			// This loop ignores any key other than these three.
			foreach (var kvp in state.Properties)
			{
				switch (kvp.Key)
				{
					case UndoProperties.Center: Center = (Point2D)kvp.Value; break;
					case UndoProperties.Outline: Outline = (bool)kvp.Value; break;
					case UndoProperties.ShowBackground: ShowBackground = (bool)kvp.Value; break;
				}
			}
		}

		protected FormattedText CaptionText()
		{
			// A null caption is drawn as empty text in Segoe UI, size 12, with the Stroke brush.
			// Layout and rendering both call this, so they measure the same text.
			return new FormattedText(Caption ?? "", CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, new Typeface("Segoe UI"), 12, Stroke, 1.0);
		}

		internal override void ArrangeObject()
		{
			if (_map == null || _map.GeneralTransform == null)
				return;
			Point2D v = _map.MercatorToView(PointMercator);
			Point p = _map.GeneralTransform.Transform(new Point(v.X, v.Y));
			FormattedText text = CaptionText();
			double w = text.Width + 8, h = text.Height + 4;
			// With a 60 by 20 box and Center (0.5, 0.5), the box starts 30 left of and 10 above
			// the point, so it is centred on it. Center (0.5, 1.5) puts the box's bottom edge 10
			// above the point.
			Arrange(new Rect(p.X - Center.X * w, p.Y - Center.Y * h, w, h));
			CheckVisibilityNeedRedraw();
		}

		protected override void OnRender(DrawingContext dc)
		{
			if (!NeedToDraw())
				return;
			FormattedText text = CaptionText();
			Rect box = new Rect(0, 0, text.Width + 8, text.Height + 4);
			// A null brush skips the fill and a null pen skips the frame. The frame uses
			// SelectedStroke while the object is selected.
			dc.DrawRectangle(ShowBackground ? Fill : null, Outline ? new Pen(Selected ? SelectedStroke : Stroke, StrokeThickness) : null, box);
			dc.DrawText(text, new Point(4, 2));
		}
	}

	/// <summary>
	/// A text point drawn as a sign: rounded corners, and with Needle a pointer from the box to
	/// the position.
	/// </summary>
	public class SignObject : TextPointObject
	{
		/// <summary>
		/// These two properties have no change callback, so their changes are not passed to
		/// StoreValue.
		/// </summary>
		public static readonly DependencyProperty NeedleProperty = DependencyProperty.Register(nameof(Needle), typeof(bool), typeof(SignObject),
			new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));
		public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register(nameof(CornerRadius), typeof(double), typeof(SignObject),
			new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

		public SignObject()
		{
			// The default anchor lies below the box, which leaves half a box height free for the
			// needle.
			Center = new Point2D(0.5, 1.5);
			Outline = true;
		}

		public override string TypeName => "Sign";

		public bool Needle
		{
			get => (bool)GetValue(NeedleProperty);
			set => SetValue(NeedleProperty, value);
		}

		public double CornerRadius
		{
			get => (double)GetValue(CornerRadiusProperty);
			set => SetValue(CornerRadiusProperty, value);
		}

		protected override void OnRender(DrawingContext dc)
		{
			if (!NeedToDraw())
				return;
			FormattedText text = CaptionText();
			Rect box = new Rect(0, 0, text.Width + 8, text.Height + 4);
			Pen pen = Outline ? new Pen(Selected ? SelectedStroke : Stroke, StrokeThickness) : null;
			dc.DrawRoundedRectangle(ShowBackground ? Fill : null, pen, box, CornerRadius, CornerRadius);
			// The needle is drawn with the frame's pen, so it appears only when Outline is on. For
			// a 60 by 20 box with Center (0.5, 1.5), it runs from (30, 20) to (30, 30), which is
			// the point's position in box coordinates.
			if (Needle && pen != null)
				dc.DrawLine(pen, new Point(Center.X * box.Width, box.Height), new Point(Center.X * box.Width, Center.Y * box.Height));
			dc.DrawText(text, new Point(4, 2));
		}
	}

	/// <summary>
	/// A point drawn by its control template (the map's coordinate text uses the "MapCoordText"
	/// resource).
	/// </summary>
	public class TemplatedPointObject : PointObject
	{
		public override string TypeName => "TemplatedPoint";

		/// <summary>
		/// Placed at its size just below and right of its position.
		/// </summary>
		internal override void ArrangeObject()
		{
			if (_map == null || _map.GeneralTransform == null)
				return;
			Point2D v = _map.MercatorToView(PointMercator);
			Point p = _map.GeneralTransform.Transform(new Point(v.X, v.Y));
			// Measuring with unlimited space lets DesiredSize be the template's natural size, and
			// Arrange then uses that size as is.
			Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
			Arrange(new Rect(new Point(p.X + 8, p.Y + 8), DesiredSize));
		}
	}

	/// <summary>
	/// A point that shows a UI element of the host at its position.
	/// </summary>
	public class UIElementPointObject : PointObject
	{
		public override string TypeName => "UIElementPoint";
	}
}
