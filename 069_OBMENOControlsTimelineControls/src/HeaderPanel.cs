/*
 * Lays out column headers in one row: a field-chooser header first, then a ColumnHeader for each
 * visible DataColumn of the Manager, with SplitterWidth gaps between them. It listens to the
 * column collection and to each column's PropertyChanged. Width changes remeasure the panel, while
 * visibility or collection changes rebuild the children. Hovering near a header's right edge
 * selects a splitter, and dragging there resizes that column. Dragging elsewhere starts a
 * drag-and-drop of the header, shown with an adorner, and dropping it on another header moves the
 * column within Manager.Columns. Manager must be set before the first measure, because
 * MeasureOverride reads its columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using PELLERIX.Common;
using System.Windows.Input;

namespace OBMENO.Controls.TimelineControls
{
	public class HeaderPanel : Panel
	{
		public static readonly DependencyProperty SplitterBrushProperty = DependencyProperty.Register("SplitterBrush",
			typeof(Brush), typeof(HeaderPanel), new PropertyMetadata(Brushes.Black));
		public static readonly DependencyProperty SplitterHoverBrushProperty = DependencyProperty.Register("SplitterHoverBrush",
			typeof(Brush), typeof(HeaderPanel), new PropertyMetadata(Brushes.Red));
		public static readonly DependencyProperty SplitterWidthProperty = DependencyProperty.Register("SplitterWidth",
			typeof(double), typeof(HeaderPanel), new PropertyMetadata(2.0));

		/// <summary>
		/// Bound two-way to the field chooser header in UpdateHeaders, so either side can open or
		/// close the chooser.
		/// </summary>
		public static readonly DependencyProperty IsFieldChooserOpenProperty = DependencyProperty.Register("IsFieldChooserOpen",
			typeof(bool), typeof(HeaderPanel), new PropertyMetadata(false));
		


		/// <summary>
		/// Children live in this VisualCollection instead of Panel.Children. Index 0 is always the
		/// field chooser, and the visible columns follow in collection order.
		/// </summary>
		VisualCollection _visualChildren;
		/// <summary>
		/// Caches one header per column so that rebuilds reuse header instances, including for
		/// hidden columns.
		/// </summary>
		Dictionary<DataColumn, ColumnHeader> _headers = new Dictionary<DataColumn, ColumnHeader>();

		DataManager _dataManager;

		/// <summary>
		/// Header that is the field chooser
		/// </summary>
		ColumnHeader fieldChooser;

		public Brush SplitterBrush
		{
			get { return (Brush)GetValue(SplitterBrushProperty); }
			set { SetValue(SplitterBrushProperty, value); }
		}
		public Brush SplitterHoverBrush
		{
			get { return (Brush)GetValue(SplitterHoverBrushProperty); }
			set { SetValue(SplitterHoverBrushProperty, value); }
		}
		public double SplitterWidth
		{
			get { return (double)GetValue(SplitterWidthProperty); }
			set { SetValue(SplitterWidthProperty, value); }
		}
		public bool IsFieldChooserOpen
		{
			get { return (bool)GetValue(IsFieldChooserOpenProperty); }
			set { SetValue(IsFieldChooserOpenProperty, value); }
		}


		public HeaderPanel()
		{
			_visualChildren = new VisualCollection(this);
			ClipToBounds = true;
			AllowDrop = true;
		}

		protected override int VisualChildrenCount
		{
			get { return _visualChildren.Count; }
		}

		protected override Visual GetVisualChild(int index)
		{
			if (index < 0 || index >= _visualChildren.Count)
				throw new ArgumentOutOfRangeException();

			return _visualChildren[index];
		}

		/// <summary>
		/// The setter only hooks events. Headers are built on the first measure or on the next
		/// column collection change.
		/// </summary>
		internal DataManager Manager
		{
			get { return _dataManager; }
			set
			{
				_dataManager = value;
				_dataManager.Columns.CollectionChanged += _columns_CollectionChanged;
				foreach (DataColumn column in _dataManager.Columns)
				{
					column.PropertyChanged += Column_PropertyChanged;
				}
			}
		}

		private void Column_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Width affects only layout, while Visible changes which headers are children, so the
			// two properties trigger different updates.
			if (e.PropertyName == "Width")
				InvalidateMeasure();
			if (e.PropertyName == "Visible")
				UpdateHeaders();
		}

		private void _columns_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			// Non-reset changes move handlers from removed columns to added ones. A reset gives no
			// old items, so handlers are attached to every current column.
			if (e.Action != System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
			{
				if (e.OldItems != null)
				{
					foreach (DataColumn column in e.OldItems)
					{
						column.PropertyChanged -= Column_PropertyChanged;
					}
				}
				if (e.NewItems != null)
				{
					foreach (DataColumn column in e.NewItems)
					{
						column.PropertyChanged += Column_PropertyChanged;
					}
				}
			}
			else
			{
				//reset whole collection, add all event handlers (old ones should have been removed)
				foreach (DataColumn column in _dataManager.Columns)
				{
					column.PropertyChanged += Column_PropertyChanged;
				}
			}
			UpdateHeaders();
		}


		private ColumnHeader GetHeader(DataColumn column)
		{
			if (_headers.ContainsKey(column))
			{
				return _headers[column];
			}
			else
			{
				ColumnHeader newHeader = new ColumnHeader();
				newHeader.Column = column;
				_headers[column] = newHeader;
				return newHeader;
			}
		}


		/// <summary>
		/// Rebuilds the children from scratch: the chooser first, then each visible column in
		/// collection order.
		/// </summary>
		private void UpdateHeaders()
		{
			_visualChildren.Clear();

			// The field chooser is created and bound only once, then reused on every rebuild.
			if (fieldChooser == null)
			{
				fieldChooser = new ColumnHeader() { IsFieldChooser = true };
				fieldChooser.SetBinding(ColumnHeader.IsFieldChooserOpenProperty, 
					new Binding("IsFieldChooserOpen") { Source = this, Mode = BindingMode.TwoWay});
				
			}
			_visualChildren.Add(fieldChooser);

			foreach (DataColumn column in _dataManager.Columns)
			{
				ColumnHeader header = GetHeader(column);
				if (column.Visible)
					_visualChildren.Add(header);
			}

			InvalidateMeasure();
		}

		#region Drag and Drop

		protected override void OnDragOver(DragEventArgs e)
		{
			// Moves the drag visual on each drag-over. A move is allowed only over a different,
			// non-chooser header; everything else gets None.
			UpdateDragAdornerLocation();

			if (e.Data.GetDataPresent(typeof(ColumnHeader)))
			{
				ColumnHeader sourceItem = e.Data.GetData(typeof(ColumnHeader)) as ColumnHeader;
				if (sourceItem != null)
				{
					ColumnHeader targetItem = GetHeaderAt(e.GetPosition(this));

					if (targetItem != null && targetItem != sourceItem)
					{
						if (!targetItem.IsFieldChooser)
						{
							e.Effects = DragDropEffects.Move;
							e.Handled = true;
							return;
						}
					}
				}
			}

			e.Effects = DragDropEffects.None;
			e.Handled = true;
		}

		protected override void OnDrop(DragEventArgs e)
		{
			base.OnDrop(e);

			//locate item being dragged
			if (e.Data.GetDataPresent(typeof(ColumnHeader)))
			{
				//get the drag and drop target
				ColumnHeader sourceItem = e.Data.GetData(typeof(ColumnHeader)) as ColumnHeader;
				if (sourceItem != null)
				{
					ColumnHeader targetItem = GetHeaderAt(e.GetPosition(this));

					if (targetItem != null && targetItem != sourceItem)
					{
						if (!targetItem.IsFieldChooser)
						{
							// Get the data column associated with the source and target columns
							DataColumn sourceColumn = sourceItem.Column;
							DataColumn targetColumn = targetItem.Column;

							// Find the index of the target column in the collection
							int targetIndex = _dataManager.Columns.IndexOf(targetColumn);

							// Perform the drop operation by removing the source column
							// and inserting it at the index of the target column
							_dataManager.Columns.Remove(sourceColumn);
							// The column collection change handler rebuilds the headers after
							// these changes.
							_dataManager.Columns.Insert(targetIndex, sourceColumn);

							leftDown = false;
							InvalidateVisual();
							return;
						}
					}
				}
			}
		}

		#endregion
		/// <summary>
		/// Walks the children left to right, adding each rendered width and a splitter gap. It
		/// returns the first header whose span contains X, ends included, and null in gaps or past
		/// the end. Example: chooser 20 wide, splitter 2: X 20 is the chooser, X 21 is null, and X
		/// 22 to 122 is a 100-wide header.
		/// </summary>
		private ColumnHeader GetHeaderAt(Point point)
		{
			double total = 0;
			for (int index = 0; index < _visualChildren.Count; index++)
			{
				ColumnHeader header = _visualChildren[index] as ColumnHeader;
				if (point.X >= total)
				{
					if (point.X <= total + header.RenderSize.Width)
					{
						return header;
					}
				}
				total += header.RenderSize.Width;
				total += this.SplitterWidth;
			}
			return null;
		}


		/// <summary>
		/// Set only while a header drag is running, so UpdateDragAdornerLocation can read its
		/// position.
		/// </summary>
		ColumnHeader draggedHeader;

		// Declare a DragAdorner object. This is an UIElement.
		PELLERIX.Common.DragAdorner dragAdorner;

		// To store the start position when drag starts.
		Point ptMouseDown;


		/// <summary>
		/// Paints the adorner with a VisualBrush of the header at 0.7 opacity, adds it to this
		/// panel's adorner layer, and records the grab point relative to the header.
		/// </summary>
		AdornerLayer InitializeAdornerLayer(ColumnHeader itemToDrag)
		{
			// Here create visual target from ColumnHeader.
			// This will allow the drag adorner to show actual
			// content to be dragged.
			VisualBrush vBrush = new VisualBrush(itemToDrag);
			// Create a drag adorner. But don't attach it yet.
			dragAdorner = new PELLERIX.Common.DragAdorner(this, itemToDrag.RenderSize, vBrush);

			// Use opacity to indicate that this is a drag element.
			dragAdorner.Opacity = 0.7;

			AdornerLayer layer = AdornerLayer.GetAdornerLayer(this);
			layer.Add(dragAdorner);

			// Save starting point, used later when determining how much to offset the Adorner
			// from the mouse cursor.
			ptMouseDown = MouseUtilities.GetMousePosition(itemToDrag);

			return layer;
		}

		void FinishDragOperation(ColumnHeader draggedItem, AdornerLayer adornerLayer)
		{
			if (adornerLayer != null)
			{
				// Remove the drag adorner from the adorner layer.
				adornerLayer.Remove(dragAdorner);
				dragAdorner = null;
			}
			draggedHeader = null;
		}

		/// <summary>
		/// Has no effect outside a header drag, because dragAdorner is null then.
		/// </summary>
		void UpdateDragAdornerLocation()
		{
			// Update DragAdorner's screen position (though it is located in the AdornerLayer)
			if (dragAdorner != null)
			{
				// Get the current mouse position relative to this panel
				Point currentMouseLocation = MouseUtilities.GetMousePosition(this);

				// Figure out how much the mouse cursor has moved since drag was started.
				double deltaX = currentMouseLocation.X - ptMouseDown.X;

				Point displace = draggedHeader.TranslatePoint(new Point(0, 0), this);

				double deltaY = displace.Y + (currentMouseLocation.Y - ptMouseDown.Y);

				// Now apply the offsets to ScreenX/Y and call update. The whole drag visual
				// is located in the AdornerLayer, so we set it using a simple translation, no need
				// to care about overall layout.
				dragAdorner.SetOffsets(deltaX, deltaY);
			}
		}

		/// <summary>
		/// leftDown and startPos record a left press. startPos is reset after each resize step.
		/// </summary>
		bool leftDown = false;
		Point startPos;
		protected override void OnPreviewMouseMove(MouseEventArgs e)
		{
			base.OnPreviewMouseMove(e);

			Point p = e.GetPosition(this);
			if (leftDown)
			{
				double deltaX = p.X - startPos.X;
				if (splitterAction)
				{
					if (activeSplitterIndex >= 0)
					{
						(_visualChildren[activeSplitterIndex] as ColumnHeader).Column.Width += deltaX;
						startPos = p;
					}
				}
				else
				{
					ColumnHeader header = GetHeaderAt(p);
					if (header != null && !header.IsFieldChooser)
					{
						// A drag starts only after horizontal movement from the press reaches the
						// system minimum. DoDragDrop returns only when the drag ends, so cleanup
						// follows directly after it.
						if (Math.Abs(deltaX) >= System.Windows.SystemParameters.MinimumHorizontalDragDistance)
						{
							draggedHeader = header;
							AdornerLayer adornerLayer = this.InitializeAdornerLayer(header);
							DragDrop.DoDragDrop(this, header, DragDropEffects.Move);
							FinishDragOperation(header, adornerLayer);
							// Cleared so that later moves do not start another drag without a new
							// press.
							leftDown = false;
						}
					}
				}
			}
			else
			{	
				//determine whether we are in the splitter space
				double total = 0;
				int index = -1;
				for (int i = 0; i < _visualChildren.Count; i++)
				{
					ColumnHeader header = _visualChildren[i] as ColumnHeader;
					total += header.RenderSize.Width;

					// Each resizable, non-chooser header has a band from 3 below to 3 above its
					// right edge, ends excluded. A later match overrides an earlier one. Example:
					// edge at 120 matches X from 117 to 123, exclusive.
					if (p.X > total - 3 && p.X < total + 3 && !header.IsFieldChooser && header.Column.CanResize)
					{
						index = i;
					}

					total += this.SplitterWidth;
				}

				// Repaints only when the hovered splitter changes, so OnRender swaps the hover
				// brush.
				if (index != activeSplitterIndex)
					InvalidateVisual();
				activeSplitterIndex = index;

				if (activeSplitterIndex >= 0)
					Cursor = Cursors.SizeWE;
				else
					Cursor = Cursors.Arrow;
			}
		}

		protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
		{
			startPos = e.GetPosition(this);
			leftDown = true;
			// Splitter mode starts only when the press is on a splitter. Capturing the mouse keeps
			// the resize going when the cursor leaves the panel.
			if (activeSplitterIndex >= 0)
			{
				CaptureMouse();
				splitterAction = true;
			}
		}

		private bool splitterAction = false;
		
		protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
		{
			leftDown = false;
			splitterAction = false;
			// Button release ends both the resize and drag-tracking modes.
			ReleaseMouseCapture();
		}

		protected override void OnMouseLeave(MouseEventArgs e)
		{
			base.OnMouseLeave(e);
			// Leaving the panel drops the splitter hover and resize mode and redraws without the
			// hover brush.
			activeSplitterIndex = -1;
			splitterAction = false;
			Cursor = Cursors.Arrow;
			InvalidateVisual();
		}

		protected override void OnRender(DrawingContext dc)
		{
			base.OnRender(dc);
			double width = this.RenderSize.Width;
			double height = this.RenderSize.Height;
			double renderPosition = 0;

			double headerHeight = 0;
			// Splitter lines are as tall as the tallest header and end at the panel's bottom.
			for (int index = 0; index < _visualChildren.Count; index++)
			{
				ColumnHeader header = _visualChildren[index] as ColumnHeader;
				if (header.DesiredSize.Height > headerHeight)
					headerHeight = header.DesiredSize.Height;
			}

			for (int index = 0; index < _visualChildren.Count; index++)
			{
				//on Mouse over
				Brush brush = SplitterBrush;
				ColumnHeader header = _visualChildren[index] as ColumnHeader;
				if (header.IsFieldChooser)
				{
					// Advances to the centre of the gap, draws the line there, then adds the other
					// half. Example: chooser 20, splitter 2, puts the line at 21, and the next
					// header starts at 22. A line follows every header, including the last.
					renderPosition += _dataManager.FieldChooserWidth + this.SplitterWidth/2;
				}
				else
				{
					renderPosition += header.Column.Width + this.SplitterWidth/2;
				}

				if (activeSplitterIndex == index)
					brush = SplitterHoverBrush;

				dc.DrawLine(new Pen(brush, SplitterWidth),
					new Point(renderPosition, height - headerHeight), new Point(renderPosition, height));
				renderPosition += this.SplitterWidth/2;
			}
		}

		protected override Size MeasureOverride(Size constraint)
		{
			// With no columns, nothing is built or measured.
			if (_dataManager.Columns.Count == 0)
				return Size.Empty;

			if (_visualChildren.Count == 0)
				UpdateHeaders();

			// Width is the sum of all header widths plus one splitter per header, including the
			// last. Example: chooser 20, columns 100 and 80, splitter 2, gives 206. Height is the
			// tallest header.
			double width = 0;
			double height = 0;
			foreach (ColumnHeader header in _visualChildren)
			{
				header.Measure(constraint);
				if (header.IsFieldChooser)
				{
					width += _dataManager.FieldChooserWidth + SplitterWidth;
				}
				else
				{
					width += header.Column.Width + SplitterWidth;
				}
				height = Math.Max(height, header.DesiredSize.Height);
			}
			return new Size(width, height);
		}

		protected override Size ArrangeOverride(Size arrangeBounds)
		{
			double width = 0;
			// Headers are bottom-aligned: the top is the spare height. Each header gets its
			// column's Width and the panel's desired height.
			double height = arrangeBounds.Height - DesiredSize.Height;
			foreach (ColumnHeader header in _visualChildren)
			{
				if (header.IsFieldChooser)
				{
					header.Arrange(new Rect(width, height, _dataManager.FieldChooserWidth, DesiredSize.Height));
					width += _dataManager.FieldChooserWidth + SplitterWidth;
				}
				else
				{
					header.Arrange(new Rect(width, height, header.Column.Width, DesiredSize.Height));
					width += header.Column.Width + SplitterWidth;
				}

			}
			return new Size(width, arrangeBounds.Height);
		}

		/// <summary>
		/// -1 means no splitter is hovered. Otherwise it is an index into _visualChildren, where
		/// the chooser is at 0, not into Columns.
		/// </summary>
		int activeSplitterIndex = -1;
	}
}
