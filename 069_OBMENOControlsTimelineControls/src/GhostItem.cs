/*
 * Draws a WPF rectangle for a proposed time span of an item, from NewStart to NewEnd, scaled by
 * the parent rows. Assigning ItemData copies the item's Start, End and LineNumber into dependency
 * properties and subscribes to its PropertyChanged, unsubscribing from the previous item first.
 * MeasureOverride sizes the control from the unsnapped span and the manager's ItemHeight. OnRender
 * snaps both ends before scaling, so the drawn rectangle and the measured width can differ.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace OBMENO.Controls.TimelineControls
{
	/// <summary>
	/// Represents one entity within the row
	/// </summary>
	public class GhostItem : Control
	{
		#region Dependency properties

		/// <summary>
		/// The DateTime.Now defaults are evaluated once, when the static fields are initialised,
		/// and all instances share them.
		/// </summary>
		public static readonly DependencyProperty NewStartProperty = DependencyProperty.Register("NewStart", typeof(DateTime), typeof(GhostItem), new PropertyMetadata(DateTime.Now));
		public static readonly DependencyProperty NewEndProperty = DependencyProperty.Register("NewEnd", typeof(DateTime), typeof(GhostItem), new PropertyMetadata(DateTime.Now));
		public static readonly DependencyProperty NewLineNumberProperty = DependencyProperty.Register("NewLineNumber", typeof(int), typeof(GhostItem), new PropertyMetadata(0));
		#endregion

		#region WPF properties

		ItemData _itemData;

		internal TimelineRow ParentRow
		{
			get;
			set;
		}

		internal ItemData ItemData
		{
			get { return _itemData; }
			set
			{
				// Detaching from the old item keeps it from holding this control through its
				// event.
				if (_itemData != null)
				{
					_itemData.PropertyChanged -= _itemData_PropertyChanged;
				}
				_itemData = value;
				if (_itemData != null)
				{
					NewStart = _itemData.Start.Value;
					NewEnd = _itemData.End.Value;
					NewLineNumber = _itemData.LineNumber;
					_itemData.PropertyChanged += _itemData_PropertyChanged;
				}
			}
		}

		public DateTime NewStart
		{
			get { return (DateTime)GetValue(NewStartProperty); }
			set { SetValue(NewStartProperty, value); }
		}
		
		public DateTime NewEnd
		{
			get { return (DateTime)GetValue(NewEndProperty); }
			set { SetValue(NewEndProperty, value); }
		}
		
		public int NewLineNumber
		{
			get { return (int)GetValue(NewLineNumberProperty); }
			set { SetValue(NewLineNumberProperty, value); }
		}

		#endregion
		
		private void _itemData_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
		}

		#region WPF methods
		protected override void OnRender(DrawingContext dc)
		{
			base.OnRender(dc);

			if (ItemData != null)
			{
				double height = RenderSize.Height;
				double width = RenderSize.Width;

				if (ParentRow != null && ParentRow.ParentRows != null)
				{
					// Each end is snapped separately before the difference is converted to pixels,
					// so the width follows snapped boundaries.
					double renderWidth = ParentRow.ParentRows.ScaleTimespan(ParentRow.ParentRows.Timeline.RaiseSnapEvent(NewEnd) - ParentRow.ParentRows.Timeline.RaiseSnapEvent(NewStart));
					if (renderWidth > 0)
					{
						// The rectangle is inset by half the pen thickness so the centred stroke
						// stays inside the control, and both sides are clamped to at least 3.
						// Example: width 100 with thickness 2 draws at (1,1) with width 98.
						dc.DrawRectangle(Background, new Pen(BorderBrush, BorderThickness.Top),
							new Rect(BorderThickness.Top / 2, BorderThickness.Top / 2, Math.Max(3, renderWidth - BorderThickness.Top), Math.Max(3, height - BorderThickness.Top)));
					}
				}
			}
		}

		protected override Size ArrangeOverride(Size arrangeBounds)
		{
			return base.ArrangeOverride(arrangeBounds);
		}

		protected override Size MeasureOverride(Size constraint)
		{
			if (ParentRow != null && ItemData != null)
			{
				// If the scaled width is zero or negative, measurement falls back to the base
				// control's size.
				double renderWidth = ParentRow.ParentRows.ScaleTimespan(NewEnd - NewStart);
				if (renderWidth > 0)
					return new Size(renderWidth, ParentRow.ParentRows.Manager.ItemHeight);
			}
			return base.MeasureOverride(constraint);
		}
		#endregion

	}
}
