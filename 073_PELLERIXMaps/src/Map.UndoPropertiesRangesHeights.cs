using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using PELLERIX.Maps.GeoObjects;
using WelnoTor;

namespace PELLERIX.Maps
{
	/// <summary>
	/// Map members that the other parts call but that no file held: the undo queue, the change
	/// handling of the registered properties, range types and height reset.
	/// </summary>
	public partial class Map
	{
		#region Undo
		/// <summary>
		/// Set while a step is undone, so the changes the undo makes are not recorded again.
		/// </summary>
		private bool _undoing;

		/// <summary>
		/// Records the object's changes since its last checkpoint as one step.
		/// </summary>
		internal void StoreUndoStep(GeoObject go)
		{
			if (go != null)
				StoreUndoStep(new List<GeoObject> { go }, UndoObjectListOperation.Changed);
		}

		/// <summary>
		/// Records one step: for Changed each object's own checkpoint, for Add and Remove the
		/// objects added to or removed from their layer.
		/// </summary>
		internal void StoreUndoStep(List<GeoObject> objects, UndoObjectListOperation operation)
		{
			if (_undoing || inRestore || objects == null || objects.Count == 0)
				return;
			if (operation == UndoObjectListOperation.Changed)
				foreach (GeoObject go in objects)
				{
					if (go is LineObject lo)
						RecordPointChanges(lo);
					go.Store();
				}
			_undoQueue.Push(new UndoStep(new List<GeoObject>(objects), operation));
		}

		/// <summary>
		/// Records the line's point edits that no finished point edit has recorded yet, as PointCoordChanged records
		/// them: a dragged point's mouse-up stores its step before it records the move, and the line's checkpoint
		/// clears its points' old values.
		/// </summary>
		private static void RecordPointChanges(LineObject lo)
		{
			lo.ChangedPoints.AddRange(lo.Points.Select((wp, i) => new UndoObjectListState(UndoObjectListOperation.Changed, i, wp, wp.ChangedValues))
				.Where(s => s.Properties.Count > 0 && !lo.ChangedPoints.Any(c => c.Properties == s.Properties)).ToList());
		}

		/// <summary>
		/// Takes back the last step; nothing happens on an empty queue.
		/// </summary>
		public void Undo()
		{
			if (_undoQueue.Count == 0)
				return;
			UndoStep step = _undoQueue.Pop();
			_undoing = true;
			try
			{
				foreach (GeoObject go in step.Objects)
				{
					switch (step.Operation)
					{
						case UndoObjectListOperation.Changed:
							go.Restore();
							break;
						case UndoObjectListOperation.Add:
							(go.ParentGeoObject as GeoObjectLayer)?.GeoObjectList.Remove(go);
							break;
						case UndoObjectListOperation.Remove:
							GeoObjectList.Add(go);
							break;
					}
				}
			}
			finally
			{
				_undoing = false;
			}
			InvalidateVisual();
		}

		public void ClearUndoQueue()
		{
			_undoQueue.Clear();
		}
		#endregion

		#region Property registration and change handling
		private static void HideControlsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			(d as Map)?.InvalidateVisual();
		}

		private static void CopyrightTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			(d as Map)?.copyrightLabel?.InvalidateVisual();
		}

		private static void CoordsTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			(d as Map)?.coordLabel?.InvalidateVisual();
		}

		/// <summary>
		/// Hiding the result list also clears the found points from the map.
		/// </summary>
		private static void SearchResultVisiblePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is Map map && !(bool)e.NewValue && !map.IsSearching)
				map._searchLayer?.GeoObjectList.Clear();
		}

		/// <summary>
		/// Zoom is the scale factor 2^(ZoomLevel-1); the panel scales the 360 view units of the
		/// world to 256 * 2^ZoomLevel pixels. Each keeps the other in step.
		/// </summary>
		private static void ZoomPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			Map map = (Map)d;
			if (map.mapPanel != null)
			{
				map.mapPanel.Scaling.ScaleX = map.Zoom * 512.0 / 360.0;
				map.mapPanel.Scaling.ScaleY = map.Zoom * 512.0 / 360.0;
			}
			if (!map.internalZoomUpdate)
			{
				map.internalZoomUpdate = true;
				map.ZoomLevel = Math.Log(map.Zoom, 2) + 1;
				map.internalZoomUpdate = false;
			}
			if (!map.dontUpdateViewport)
				map.UpdateViewport();
		}

		private static void ZoomLevelPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			Map map = (Map)d;
			if (!map.internalZoomUpdate)
			{
				map.internalZoomUpdate = true;
				map.Zoom = Math.Pow(2, map.ZoomLevel - 1);
				map.internalZoomUpdate = false;
			}
		}

		/// <summary>
		/// Turns the map about the middle of the control.
		/// </summary>
		private static void MapAnglePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			Map map = (Map)d;
			if (map.mapPanel != null && map.GeneralTransform != null)
			{
				Point c = map.GeneralTransform.Inverse.Transform(new Point(map.ActualWidth / 2, map.ActualHeight / 2));
				Point before = map.GeneralTransform.Transform(c);
				map.mapPanel.Rotation.Angle = map.MapAngle;
				Point after = map.GeneralTransform.Transform(c);
				map.mapPanel.Translation.X += before.X - after.X;
				map.mapPanel.Translation.Y += before.Y - after.Y;
			}
			if (!map.dontUpdateViewport)
				map.UpdateViewport();
		}

		/// <summary>
		/// A centre set from outside moves the map; the map's own updates are marked and skipped.
		/// </summary>
		private static void MapCenterGeoPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			Map map = (Map)d;
			if (!map.internSetMapCenter)
				map.MoveToGeo((Point2D)e.NewValue);
		}

		private static void SelectedMapLayerPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			Map map = (Map)d;
			if (map.mapPanel != null)
			{
				map.mapPanel.SelectedMapLayer = map.SelectedMapLayer;
				map.mapPanel.InvalidateVisual();
			}
		}

		private static void SelectedSearchResultPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			Map map = (Map)d;
			if (map.inSetSelectedSearchResult || !(e.NewValue is GeoObject go))
				return;
			map.inSetSelectedSearchResult = true;
			try
			{
				if (map.SelectedSearchResultZoomTo)
					map.ZoomToObject(go);
			}
			finally
			{
				map.inSetSelectedSearchResult = false;
			}
		}
		#endregion

		#region Ranges
		public void SetTunnel(bool on)
		{
			SetRange(on, LineRange.RangeType.TUNNEL, Brushes.Gray);
		}

		public void SetSprint(bool on)
		{
			SetRange(on, LineRange.RangeType.SPRINT, Brushes.Green);
		}

		public void SetHill(bool on)
		{
			SetRange(on, LineRange.RangeType.MOUNTAIN, Brushes.Brown);
		}

		/// <summary>
		/// On starts picking a new range of the type on the selected line; off removes the range
		/// being picked.
		/// </summary>
		private void SetRange(bool on, int type, Brush color)
		{
			if (on)
				SelectRange(new LineRange(-1, -1, type, color));
			else
				DeleteRange();
		}

		/// <summary>
		/// Removes the range last picked on the selected line (or network segment).
		/// </summary>
		public void DeleteRange()
		{
			LineObject lo = SelectedObject as LineObject ?? (SelectedObject as RouteNetwork)?.SelectedSegment as LineObject;
			if (lo != null && lo.currentLineRange != null)
			{
				lo.Ranges.Remove(lo.currentLineRange);
				lo.currentLineRange = null;
			}
			CurrentMouseAction = MouseAction.MoveMap;
		}
		#endregion

		#region Heights
		/// <summary>
		/// Asks the elevation provider, or without one the elevation service, for new heights of
		/// the object's points and writes them in. False when there are no points or no answer.
		/// </summary>
		internal async Task<bool> ResetHeightData(GeoObject go)
		{
			var targets = new List<Action<double>>();
			var points = new List<Point3D>();
			void Add(Point3D p, Action<Point3D> set)
			{
				points.Add(p);
				targets.Add(z => set(new Point3D(p.X, p.Y, z)));
			}
			if (go is PointObject po)
				Add(po.Point, p => po.Point = p);
			List<LineObject> lines = go is RouteNetwork rn ? rn.RouteSegments.ToList() : go is LineObject l ? new List<LineObject> { l } : new List<LineObject>();
			foreach (LineObject lo in lines)
				foreach (WayPointObject wp in lo.Points)
					Add(wp.Point, p => wp.Point = p);
			if (points.Count == 0)
				return false;

			runningHeightDataRequests++;
			SetValue(LoadingHeightDataProperty, true);
			try
			{
				List<Point3D> result = Elevation != null
					? await Elevation.GetHeightValuesAsync2(points)
					: await RestServices.GetElevationAsync2(UseSession && BingSessionKey != null ? BingSessionKey : BingMapsKey, points);
				if (result == null || result.Count != points.Count)
					return false;
				for (int i = 0; i < result.Count; i++)
					targets[i](result[i].Z);
				// A network's segments are stored through its own checkpoint, so their points are recorded here.
				foreach (LineObject lo in lines)
					RecordPointChanges(lo);
				(go as RouteNetwork)?.ChangedSegments.AddRange(lines.Select(lo => new UndoObjectListState(UndoObjectListOperation.Changed, 0, lo, null)));
				StoreUndoStep(go);
				go.InvalidateVisual();
				_heightDataLoaded?.Invoke(this, EventArgs.Empty);
				return true;
			}
			finally
			{
				if (--runningHeightDataRequests == 0)
					SetValue(LoadingHeightDataProperty, false);
			}
		}
		#endregion
	}
}
