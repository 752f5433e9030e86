/*
 * Reorders the rows of a ListView by drag and drop. A left-button press records the mouse position
 * and the row under it, and a move past the system drag distance starts a blocking DoDragDrop
 * carrying that item. With the adorner on, an image of the row follows the mouse vertically. Drop
 * moves the item in the ObservableCollection to the index of the row under the pointer, or to the
 * end.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace PELLERIX.Common
{
	/// <summary>
	/// Lets the user reorder the items of a ListView by dragging them; the ListView's ItemsSource
	/// must be an ObservableCollection of T, in which the dragged item is moved to the index of
	/// the item it is dropped on (or to the end). With showDragAdorner the dragged row follows the
	/// mouse as a translucent image.
	/// </summary>
	public class ListViewDragDropManager<T> where T : class
	{
		readonly ListView _listView;
		readonly bool _showDragAdorner;
		Point _downPosition;
		T _dragged;
		DragAdorner _adorner;

		public ListViewDragDropManager(ListView listView, bool showDragAdorner)
		{
			_listView = listView ?? throw new ArgumentNullException(nameof(listView));
			_showDragAdorner = showDragAdorner;
			_listView.AllowDrop = true;
			_listView.PreviewMouseLeftButtonDown += ListView_PreviewMouseLeftButtonDown;
			_listView.PreviewMouseMove += ListView_PreviewMouseMove;
			_listView.DragOver += ListView_DragOver;
			_listView.Drop += ListView_Drop;
		}

		void ListView_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			_downPosition = e.GetPosition(_listView);
			_dragged = ItemAt(_downPosition);
		}

		void ListView_PreviewMouseMove(object sender, MouseEventArgs e)
		{
			if (_dragged == null || e.LeftButton != MouseButtonState.Pressed)
				return;
			Point p = e.GetPosition(_listView);
			if (Math.Abs(p.X - _downPosition.X) < SystemParameters.MinimumHorizontalDragDistance
				&& Math.Abs(p.Y - _downPosition.Y) < SystemParameters.MinimumVerticalDragDistance)
				return;

			T dragged = _dragged;
			// Cleared before the drag so later moves of the same press cannot start a second drag;
			// a new press must pick a row again.
			_dragged = null;
			AdornerLayer layer = null;
			ListViewItem container = _listView.ItemContainerGenerator.ContainerFromItem(dragged) as ListViewItem;
			if (_showDragAdorner && container != null)
			{
				layer = AdornerLayer.GetAdornerLayer(_listView);
				if (layer != null)
				{
					_adorner = new DragAdorner(_listView, container.RenderSize, new VisualBrush(container)) { Opacity = 0.7 };
					layer.Add(_adorner);
					MoveAdorner(container);
				}
			}
			// Blocks until the item is dropped or the drag is cancelled, so the adorner is removed
			// afterwards in either case.
			DragDrop.DoDragDrop(_listView, dragged, DragDropEffects.Move);
			if (layer != null)
				layer.Remove(_adorner);
			_adorner = null;
		}

		void MoveAdorner(ListViewItem container)
		{
			// Example: a row whose origin is at (0, 40), pressed at y = 45, with the mouse now at
			// y = 90, is drawn at (0, 85).
			Point mouse = MouseUtilities.GetMousePosition(_listView);
			Point origin = container.TranslatePoint(new Point(0, 0), _listView);
			_adorner.SetOffsets(origin.X, origin.Y + mouse.Y - _downPosition.Y);
		}

		void ListView_DragOver(object sender, DragEventArgs e)
		{
			// Only data of type T is accepted; any other drag shows the no-drop cursor.
			e.Effects = e.Data.GetDataPresent(typeof(T)) ? DragDropEffects.Move : DragDropEffects.None;
			if (_adorner != null)
			{
				T item = e.Data.GetData(typeof(T)) as T;
				if (_listView.ItemContainerGenerator.ContainerFromItem(item) is ListViewItem container)
					MoveAdorner(container);
			}
			e.Handled = true;
		}

		void ListView_Drop(object sender, DragEventArgs e)
		{
			ObservableCollection<T> items = _listView.ItemsSource as ObservableCollection<T>;
			T item = e.Data.GetData(typeof(T)) as T;
			if (items == null || item == null)
				return;
			int oldIndex = items.IndexOf(item);
			T target = ItemAt(e.GetPosition(_listView));
			// Example: for [A, B, C, D], dropping A on C gives Move(0, 2), which yields [B, C, A,
			// D]. A drop below the last row finds no target, so the item goes to the end.
			int newIndex = target != null ? items.IndexOf(target) : items.Count - 1;
			// An item not in this collection has an oldIndex of -1 and is ignored.
			if (oldIndex >= 0 && newIndex >= 0 && oldIndex != newIndex)
				items.Move(oldIndex, newIndex);
			e.Handled = true;
		}

		T ItemAt(Point position)
		{
			// Gives null when the point hits no row, such as a header or empty space.
			DependencyObject hit = _listView.InputHitTest(position) as DependencyObject;
			ListViewItem container = hit != null ? ItemsControl.ContainerFromElement(_listView, hit) as ListViewItem : null;
			return container != null ? _listView.ItemContainerGenerator.ItemFromContainer(container) as T : null;
		}
	}
}
