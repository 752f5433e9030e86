/*
 * Editing, navigation, keyboard and routing commands of the map control, nearly all acting on
 * SelectedObject. That object is either a standalone LineObject or PointObject, or a RouteNetwork
 * whose SelectedSegment and SelectedPoint pick the part to change. Many edits change the object in
 * place and then call StoreUndoStep with what changed: the single line, or the whole network. New
 * objects go into the owning GeoObjectLayer's list when there is one, otherwise into the map's own
 * GeoObjectList. Network segments are tied to ShapeObject route points through StartPointID and
 * EndPointID, and the network edits create or remove route points so segment ends are rewired to
 * points held in RoutePoints.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using PELLERIX.Maps.Data;
using PELLERIX.Maps.GeoObjects;
using System.Windows.Input;
using WelnoTor;
using System.ComponentModel;
using System.Windows.Interop;
using PELLERIX.Maps.GeoObjects.Interaction;
using PELLERIX.Maps.Utils;

namespace PELLERIX.Maps
{
	public partial class Map : Control, IDisposable
	{
		/// <summary>
		/// A null argument falls back to the current selection; if that is null too, the view does
		/// not move.
		/// </summary>
		public void ZoomToObject(GeoObject obj)
		{
			if (obj == null)
			{
				obj = SelectedObject;
			}
			if (obj != null)
			{
				ZoomTo(obj.BoundingBox);
			}
		}

		/// <summary>
		/// Deletion runs only with EnableEdit set and only when RaiseDeleteGeoObjectEvent returns
		/// false. Points and lines are removed from their list with no undo step. For a route
		/// network only the selected segment is removed, never the network itself.
		/// </summary>
		public void DeleteObject()
		{
			if (EnableEdit)
			{
				if (!RaiseDeleteGeoObjectEvent(SelectedObject))
				{
					if (SelectedObject is PointObject)
					{
						// An object whose parent is not a GeoObjectLayer is treated as sitting
						// directly in the map's GeoObjectList.
						GeoObjectLayer gol = SelectedObject.ParentGeoObject as GeoObjectLayer;
						if (gol != null)
						{
							gol.GeoObjectList.Remove(SelectedObject);
						}
						else
						{
							GeoObjectList.Remove(SelectedObject);
						}
					}
					else if (SelectedObject is LineObject)
					{
						GeoObjectLayer gol = SelectedObject.ParentGeoObject as GeoObjectLayer;
						if (gol != null)
						{
							gol.GeoObjectList.Remove(SelectedObject);
						}
						else
						{
							GeoObjectList.Remove(SelectedObject);
						}
					}
					else if (SelectedObject is RouteNetwork)
					{
						RouteNetwork rn = SelectedObject as RouteNetwork;
						if (rn != null)
						{
							if (rn.SelectedSegment is LineObject)
							{
								LineObject segment = rn.SelectedSegment as LineObject;
								// An end point with an edge count of 1 is used by this segment
								// alone, so it is removed with it; shared junctions (count 2 or
								// more) stay. The counts are read before the segment is removed,
								// while it still contributes to them.
								if (rn.GetEdgeCount(segment.StartPointID) == 1)
								{
									ShapeObject so = rn.GetRoutePoint(segment.StartPointID);
									rn.RoutePoints.Remove(so);
								}
								if (rn.GetEdgeCount(segment.EndPointID) == 1)
								{
									ShapeObject so = rn.GetRoutePoint(segment.EndPointID);
									rn.RoutePoints.Remove(so);
								}
								rn.RouteSegments.Remove(segment);
							}
							// The undo step is stored for the network even when no segment was
							// selected.
							StoreUndoStep(rn);
						}
					}
				}
			}
		}

		/// <summary>
		/// Removes the selected vertex and moves the selection to the vertex now at the same index.
		/// Example: 5 points with index 4 selected; after removal Count is 4, index 4 &gt;= 4, so
		/// index 3 is selected. With index 1 selected, index 1 stays selected and now holds the
		/// former index 2.
		/// </summary>
		public void DeleteLinePoint()
		{
			if (EnableEdit)
			{
				LineObject lo = SelectedObject as LineObject;
				if (lo != null)
				{
					if (lo.SelectedPoint != null)
					{
						int index = lo.Points.IndexOf(lo.SelectedPoint);
						lo.Points.Remove(lo.SelectedPoint);
						// When the line has become empty, SelectedPoint is not reassigned.
						if (lo.Points.Count > 0)
						{
							if (index >= lo.Points.Count)
							{
								lo.SelectedPoint = lo.Points[lo.Points.Count - 1];
							}
							else
							{
								lo.SelectedPoint = lo.Points[index];
							}
						}
					}
					StoreUndoStep(lo);
				}
				else
				{
					RouteNetwork rn = SelectedObject as RouteNetwork;
					if (rn != null)
					{
						LineObject segment = rn.SelectedSegment as LineObject;
						if (segment != null)
						{
							// Segments that are RouteNetworkRouteSegment are skipped; only plain
							// LineObject segments lose vertices here.
							if (!(rn.SelectedSegment is RouteNetworkRouteSegment))
							{
								if (segment.SelectedPoint != null)
								{
									int index = segment.Points.IndexOf(segment.SelectedPoint);
									segment.Points.Remove(segment.SelectedPoint);
									if (segment.Points.Count > 0)
									{
										if (index >= segment.Points.Count)
										{
											segment.SelectedPoint = segment.Points[segment.Points.Count - 1];
										}
										else
										{
											segment.SelectedPoint = segment.Points[index];
										}
									}
								}
							}
						}
						StoreUndoStep(rn);
					}
				}
			}
		}

		/// <summary>
		/// LineObject.SplitLine at the selected vertex returns the split-off part or null. The undo
		/// step for the original is stored whether or not a new part came back, and the new part is
		/// then added beside the original.
		/// </summary>
		public void SplitLine()
		{
			LineObject lo = SelectedObject as LineObject;
			if (lo != null)
			{
				if (lo.SelectedPoint != null)
				{
					LineObject newLo = lo.SplitLine();
					StoreUndoStep(lo);
					if (newLo != null)
					{
						GeoObjectLayer gol = lo.ParentGeoObject as GeoObjectLayer;
						if (gol != null)
						{
							gol.GeoObjectList.Add(newLo);
						}
						else
						{
							GeoObjectList.Add(newLo);
						}
					}
				}
			}
			else
			{
				RouteNetwork rn = SelectedObject as RouteNetwork;
				if (rn != null)
				{
					RouteNetworkRouteSegment segmentRN = rn.SelectedSegment as RouteNetworkRouteSegment;
					if (segmentRN != null)
					{
						if (segmentRN.SelectedPoint != null)
						{
							// For a network segment the split creates a new ShapeObject junction
							// at the first vertex of the new part: the old segment now ends there
							// and the new one starts there. The new part copies the old EndPointID
							// before that ID is overwritten; the other order would lose the
							// original end.
							RouteNetworkRouteSegment newRN = segmentRN.SplitLine();
							if (newRN != null)
							{
								newRN.EndPointID = segmentRN.EndPointID;
								ShapeObject so = new ShapeObject();
								so.Point = newRN.Points[0].Point;
								so.CalculateBoundingBox();
								rn.RoutePoints.Add(so);

								segmentRN.EndPointID = so.ID;
								newRN.StartPointID = so.ID;

								rn.RouteSegments.Add(newRN);
								StoreUndoStep(rn);
							}
						}
					}
					else
					{
						LineObject segment = rn.SelectedSegment as LineObject;
						if (segment != null)
						{
							if (segment.SelectedPoint != null)
							{
								LineObject newLo = segment.SplitLine();
								if (newLo != null)
								{
									newLo.EndPointID = segment.EndPointID;
									ShapeObject so = new ShapeObject();
									so.Point = newLo.Points[0].Point;
									so.CalculateBoundingBox();
									rn.RoutePoints.Add(so);

									segment.EndPointID = so.ID;
									newLo.StartPointID = so.ID;

									rn.RouteSegments.Add(newLo);
									// On this plain-segment path the route point at the far end is
									// also moved onto the new part's last vertex.
									rn.GetRoutePoint(newLo.EndPointID).Point = newLo.Points[newLo.Points.Count - 1].Point;
									StoreUndoStep(rn);
								}
							}
						}
					}
				}
			}
		}

		public void ReverseLine()
		{
			LineObject lo = SelectedObject as LineObject;
			if (lo != null)
			{
				lo.Reverse();
				StoreUndoStep(lo);
			}
		}

		public void SimplifyLine()
		{
			LineObject lo = SelectedObject as LineObject;
			if (lo != null)
			{
				// Standalone lines are simplified with argument 5, network segments below with 1.
				lo.Simplify(5);
				StoreUndoStep(lo);
			}
			else
			{
				RouteNetwork rn = SelectedObject as RouteNetwork;
				if (rn != null)
				{
					LineObject segment = rn.SelectedSegment as LineObject;
					if (segment != null)
					{
						if (!(rn.SelectedSegment is RouteNetworkRouteSegment))
						{
							segment.Simplify(1);
							StoreUndoStep(rn);
						}
					}
				}
			}
		}

		public void RasterizeLine()
		{
			LineObject lo = SelectedObject as LineObject;
			if (lo != null)
			{
				// Uses the same step value 40 that WriteHeightDataInNewLine passes to rasterize.
				lo.Rasterize(40);
				StoreUndoStep(lo);
			}
			else
			{
				RouteNetwork rn = SelectedObject as RouteNetwork;
				if (rn != null)
				{
					LineObject segment = rn.SelectedSegment as LineObject;
					if (segment != null)
					{
						if (!(rn.SelectedSegment is RouteNetworkRouteSegment))
						{
							segment.Rasterize(40);
							StoreUndoStep(rn);
						}
					}
				}
			}
		}

		public void AddLeg()
		{
			LineObject lo = SelectedObject as LineObject;
			if (lo != null)
			{
				// A new leg starts at 0 and takes the line's Length divided by 1000, e.g. 12500
				// gives 12.5. Leg edits store no undo step.
				lo.Legs.Add(new GeoObjects.LineLeg(0, lo.Length / 1000.0, ""));
			}
		}

		/// <summary>
		/// A null leg, or one not in the selected line's Legs, is ignored.
		/// </summary>
		public void DeleteLeg(GeoObjects.LineLeg leg)
		{
			if (leg != null)
			{
				LineObject lo = SelectedObject as LineObject;
				if (lo != null)
				{
					if (lo.Legs.Contains(leg))
					{
						lo.Legs.Remove(leg);
					}
				}
			}
		}

		/// <summary>
		/// The awaited overload decides whether anything changed; only a true result flags the
		/// height profile for redraw.
		/// </summary>
		public async void ResetHeightData()
		{
			if (SelectedObject != null)
			{
				if (await ResetHeightData(SelectedObject))
				{
					HeightProfile.NeedUpdate = true;
				}
			}
		}

		/// <summary>
		/// Builds a new line from the selected one: its vertices are wrapped as WayPointObjects,
		/// rasterized with step 40 together with the range indices, given bridge handling for
		/// tunnel ranges and optionally smoothed. The result is added next to the input line,
		/// keeping its caption. Lines with fewer than two points are ignored.
		/// </summary>
		public void WriteHeightDataInNewLine()
		{
			LineObject inputL = SelectedObject as LineObject;
			if (inputL != null)
			{
				if (inputL.Points.Count > 1)
				{
					List<Object> srcP = new List<Object>();
					for (int i = 0; i < inputL.Points.Count; i++)
					{
						srcP.Add(new WayPointObject(inputL.Points[i]));
					}
					// bridgeRange holds a start/end index pair for each complete range; -1, as set
					// by SelectRange, marks an unfinished end. The list is read again after
					// rasterize.
					List<int> bridgeRange = new List<int>();
					for (int i = 0; i < inputL.Ranges.Count; i++)
					{
						LineRange lr = inputL.Ranges[i];
						if (lr.Start > -1 && lr.End > -1)
						{
							bridgeRange.Add(lr.Start);
							bridgeRange.Add(lr.End);
						}
					}
					WelnoTor.WelnoTor.rasterize(srcP, "Point", 40, true, bridgeRange);

					// This pass walks Ranges in the same order with the same completeness test, so
					// count stays aligned with the pairs in bridgeRange. Only TUNNEL pairs are
					// kept; any other type skips 2. Example: TUNNEL 3..8, other 10..12, TUNNEL
					// 15..20 gives [3,8,10,12,15,20] and filtered [3,8,15,20].
					List<int> bridgeRangeFiltred = new List<int>();
					int count = 0;
					for (int i = 0; i < inputL.Ranges.Count; i++)
					{
						LineRange lr = inputL.Ranges[i];
						if (lr.Start > -1 && lr.End > -1)
						{
							if (lr.Type == LineRange.RangeType.TUNNEL)
							{
								bridgeRangeFiltred.Add(bridgeRange[count]);
								count++;
								bridgeRangeFiltred.Add(bridgeRange[count]);
								count++;
							}
							else
							{
								count += 2;
							}
						}
					}
					// Entries without a ParentLine are attached to the input line, have Point
					// reassigned and copy Speed from the preceding entry.
					for (int i = 0; i < srcP.Count; i++)
					{
						WayPointObject wpo = srcP[i] as WayPointObject;
						if (wpo.ParentLine == null)
						{
							wpo.ParentLine = inputL;
							wpo.Point = wpo.Point;
							wpo.Speed = (srcP[i - 1] as WayPointObject).Speed;
						}
					}

					// IncludeBridges receives only the filtered tunnel pairs.
					PELLERIX.Maps.HeightProfile.IncludeBridges(srcP, bridgeRangeFiltred);

					// Smoothing with HeightProfile.FilterWidth runs only when
					// HeightProfile.Smoothing is on.
					if (HeightProfile.Smoothing)
					{
						WelnoTor.WelnoTor.heightSmoothing(srcP, "Point", HeightProfile.FilterWidth);
					}

					LineObject lo = new LineObject();
					lo.Caption = inputL.Caption;
					for (int i = 0; i < srcP.Count; i++)
					{
						WayPointObject wpo = srcP[i] as WayPointObject;
						lo.Points.Add(wpo);
					}
					// The target layer is found through inputL.Parent, falling back to the map's
					// list.
					GeoObjectLayer gol = inputL.Parent as GeoObjectLayer;
					if (gol != null)
					{
						gol.GeoObjectList.Add(lo);
					}
					else
					{
						GeoObjectList.Add(lo);
					}
				}

			}
		}

		/// <summary>
		/// The route's selected entry is removed only when it is a RouteWayPointObject.
		/// </summary>
		void DeleteRoutePoint()
		{
			if (_routeObject.SelectedObject is RouteWayPointObject)
			{
				_routeObject.WayPoints.Remove((RouteWayPointObject)_routeObject.SelectedObject);
			}
		}

		/// <summary>
		/// Starts a new segment from the selected route point: a one-vertex line begins there, and
		/// a new route point at the same spot serves as its provisional end. The segment is then
		/// selected, and the mouse switches to AddPointEnd so later clicks extend it.
		/// </summary>
		void AddRouteSegment()
		{
			RouteNetwork rn = SelectedObject as RouteNetwork;
			if (rn != null)
			{
				ShapeObject so = rn.SelectedPoint as ShapeObject;
				if (so != null)
				{
					LineObject lo = new LineObject();
					lo.Points.Add(WayPointObject.CreateWaypointGeo(so.Point, "", lo));
					lo.StartPointID = rn.SelectedPoint.ID;

					ShapeObject newPoint = new ShapeObject();
					newPoint.Point = so.Point;
					newPoint.CalculateBoundingBox();
					rn.RoutePoints.Add(newPoint);
					lo.EndPointID = newPoint.ID;
					rn.RouteSegments.Add(lo);
					rn.SelectedSegment = lo;
					CurrentMouseAction = MouseAction.AddPointEnd;
					StoreUndoStep(rn);
				}
			}
		}

		/// <summary>
		/// Only records networkRoutingStart and switches the mouse mode; no segment is built here.
		/// </summary>
		void AddRoutingSegment()
		{
			RouteNetwork rn = SelectedObject as RouteNetwork;
			if (rn != null)
			{
				ShapeObject so = rn.SelectedPoint as ShapeObject;
				if (so != null)
				{
					networkRoutingStart = so;
					CurrentMouseAction = MouseAction.AddRoutePoint;
				}
			}
		}

		/// <summary>
		/// Removes the selected route point and trims each segment touching it. A long enough
		/// segment loses that end vertex and gets a new route point at its new end. A shorter one
		/// is dropped, together with its far point when no other segment uses that point. Example:
		/// a 3-point segment starting there keeps 2 points and starts at its former second vertex.
		/// </summary>
		public void DeleteRouteNetworkPoint()
		{
			RouteNetwork rn = SelectedObject as RouteNetwork;
			if (rn != null)
			{
				ShapeObject so = rn.SelectedPoint as ShapeObject;
				if (so != null)
				{
					// The ID is kept before the point is removed and SelectedPoint is cleared;
					// GetEdges then finds segments by this ID.
					int spID = rn.SelectedPoint.ID;
					rn.RoutePoints.Remove(so);
					rn.SelectedPoint = null;
					foreach (LineObject segment in rn.GetEdges(spID))
					{
						if (segment.StartPointID == spID)
						{
							// The start side needs more than 2 points to be trimmed, while the end
							// side below needs more than 1.
							if (segment.Points.Count > 2)
							{
								segment.Points.RemoveAt(0);
								ShapeObject newPoint = new ShapeObject();
								newPoint.Point = segment.Points[0].Point;
								newPoint.CalculateBoundingBox();
								rn.RoutePoints.Add(newPoint);
								segment.StartPointID = newPoint.ID;
							}
							else
							{
								if (rn.GetEdgeCount(segment.EndPointID) == 1)
								{
									rn.RemoveRoutePoint(segment.EndPointID);
								}
								rn.RouteSegments.Remove(segment);
							}
						}
						else if (segment.EndPointID == spID)
						{
							if (segment.Points.Count > 1)
							{
								segment.Points.RemoveAt(segment.Points.Count - 1);
								ShapeObject newPoint = new ShapeObject();
								newPoint.Point = segment.Points[segment.Points.Count - 1].Point;
								newPoint.CalculateBoundingBox();
								rn.RoutePoints.Add(newPoint);
								segment.EndPointID = newPoint.ID;
							}
							else
							{
								if (rn.GetEdgeCount(segment.StartPointID) == 1)
								{
									rn.RemoveRoutePoint(segment.StartPointID);
								}
								rn.RouteSegments.Remove(segment);
							}
						}
					}
					StoreUndoStep(rn);
				}
			}
		}

		/// <summary>
		/// The converted segment is appended at the end of RouteSegments, so its position in the
		/// list changes.
		/// </summary>
		public void ToLineObject()
		{
			RouteNetwork rn = SelectedObject as RouteNetwork;
			if (rn != null)
			{
				RouteNetworkRouteSegment segment = rn.SelectedSegment as RouteNetworkRouteSegment;
				if (segment != null)
				{
					LineObject normalLine = segment.ToLineObject();
					rn.RouteSegments.Remove(segment);
					rn.RouteSegments.Add(normalLine);
					StoreUndoStep(rn);
				}
			}
		}

		public void ToRouteSegment()
		{
			RouteNetwork rn = SelectedObject as RouteNetwork;
			if (rn != null)
			{
				LineObject segment = rn.SelectedSegment as LineObject;
				if (segment != null)
				{
					if (!(rn.SelectedSegment is RouteNetworkRouteSegment))
					{
						RouteNetworkRouteSegment normalLine = segment.ToRouteNetworkRouteSegment();
						rn.RouteSegments.Remove(segment);
						rn.RouteSegments.Add(normalLine);
						StoreUndoStep(rn);
					}
				}
			}
		}

		/// <summary>
		/// Only ShapeObject points can become the network's start or end; their ID is stored.
		/// </summary>
		public void SetStartRoutePoint()
		{
			RouteNetwork rn = SelectedObject as RouteNetwork;
			if (rn != null)
			{
				if (rn.SelectedPoint is ShapeObject)
				{
					rn.StartPointID = rn.SelectedPoint.ID;
				}
			}
		}

		public void SetEndRoutePoint()
		{
			RouteNetwork rn = SelectedObject as RouteNetwork;
			if (rn != null)
			{
				if (rn.SelectedPoint is ShapeObject)
				{
					rn.EndPointID = rn.SelectedPoint.ID;
				}
			}
		}

		/// <summary>
		/// Also clears the undo queue, so undo cannot bring the cleared objects back.
		/// </summary>
		public void ClearMap()
		{
			GeoObjectList.Clear();
			_positionMarker.Visibility = Visibility.Collapsed;
			HideCoordText();
			ClearUndoQueue();
		}

		/// <summary>
		/// Each step changes the zoom by 0.25 around MapCenter, e.g. 10 becomes 10.25.
		/// </summary>
		public void ZoomIn()
		{
			double zoomLevel = ZoomLevel + 0.25d;
			MoveTo(MapCenter, zoomLevel);
		}

		public void ZoomOut()
		{
			double zoomLevel = ZoomLevel - 0.25d;
			MoveTo(MapCenter, zoomLevel);
		}

		/// <summary>
		/// Keys act only with EnableInput set. Delete removes the selected vertex of a line with
		/// more than one point; a single-point line, or any other object, is deleted as a whole.
		/// Delete is marked handled even when nothing is selected.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (EnableInput)
			{
				switch (e.Key)
				{
					case Key.Subtract:
					case Key.OemMinus:
						ZoomOut();
						e.Handled = true;
						break;
					case Key.Add:
					case Key.OemPlus:
						ZoomIn();
						e.Handled = true;
						break;
					case Key.Left:
					case Key.Up:
					case Key.Right:
					case Key.Down:
						MoveMap(e.Key);
						e.Handled = true;
						break;
					case Key.Delete:
						if (SelectedObject != null)
						{
							LineObject lo = SelectedObject as LineObject;
							if (lo != null)
							{
								if (lo.Points.Count > 1)
								{
									DeleteLinePoint();
								}
								else
								{
									DeleteObject();
								}
							}
							else
							{
								DeleteObject();
							}
						}
						e.Handled = true;
						break;
					default:
						base.OnKeyUp(e);
						break;
				}
			}
		}

		/// <summary>
		/// The same keys are marked handled on release as on press.
		/// </summary>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			if (EnableInput)
			{
				switch (e.Key)
				{
					case Key.Left:
					case Key.Up:
					case Key.Right:
					case Key.Down:
					case Key.Delete:
					case Key.Add:
					case Key.Subtract:
					case Key.OemPlus:
					case Key.OemMinus:
						e.Handled = true;
						break;
					default:
						base.OnKeyUp(e);
						break;
				}
			}
		}

		/// <summary>
		/// Pans by a tenth of the control size. Example: ActualHeight 600 with Up gives yDiff -60,
		/// so Translation.Y grows by 60 and the content moves down, showing the area above.
		/// UpdateViewport then refreshes the view.
		/// </summary>
		private void MoveMap(Key dir)
		{
			if (EnableInput)
			{
				double xDiff = 0;
				double yDiff = 0;
				switch (dir)
				{
					case Key.Up:
						yDiff = -this.ActualHeight / 10;
						break;
					case Key.Down:
						yDiff = this.ActualHeight / 10;
						break;
					case Key.Left:
						xDiff = -this.ActualWidth / 10;
						break;
					case Key.Right:
						xDiff = this.ActualWidth / 10;
						break;
					default:
						break;
				}

				mapPanel.Translation.X -= xDiff;
				mapPanel.Translation.Y -= yDiff;

				UpdateViewport();
			}
		}

		#region Routing
		[Category("Maps")]
		public bool UseWalkingMode
		{
			get { return (bool)GetValue(UseWalkingModeProperty); }
			set { SetValue(UseWalkingModeProperty, value); }
		}

		[Category("Maps")]
		public bool UseShortestWay
		{
			get { return (bool)GetValue(UseShortestWayProperty); }
			set { SetValue(UseShortestWayProperty, value); }
		}

		public GeoObjects.RouteObject Routing
		{
			get { return _routeObject; }
		}

		/// <summary>
		/// The mouse always returns to MoveMap. With at least two waypoints and NeedRouting false,
		/// all route segments are joined into one LineObject captioned "Routing", and each waypoint
		/// becomes a ShapeObject. The routing is then cleared and the view zooms to the line;
		/// otherwise the routing is left as it is.
		/// </summary>
		public void EndRouting()
		{
			CurrentMouseAction = MouseAction.MoveMap;
			if (Routing.WayPoints.Count > 1)
			{
				if (!Routing.NeedRouting)
				{
					LineObject so = new LineObject();
					so.Caption = "Routing";
					foreach (var item in Routing.RouteSegments)
					{
						for (int i = 0; i < item.Points.Count; i++)
						{
							so.Points.Add(new WayPointObject(item.Points[i]));
						}
					}
					so.CalculateBoundingBox();
					GeoObjectList.Add(so);

					foreach (var item in Routing.WayPoints)
					{
						ShapeObject rpo = new ShapeObject();
						rpo.Caption = item.Caption;
						rpo.Point = item.Point;
						rpo.CalculateBoundingBox();
						GeoObjectList.Add(rpo);
					}
					Routing.Clear();

					ZoomTo(so.BoundingBox);
				}
			}
		}

		/// <summary>
		/// param[0] is the start address and param[1] the end; fewer than two entries do nothing.
		/// Each address is searched synchronously, only the first hit is used, and Z comes from
		/// Elevation when it is set. The routing is cleared before searching, so a failed search
		/// leaves it empty.
		/// </summary>
		public void Route(List<string> param)
		{
			if (param.Count >= 2)
			{
				string startAddress = param[0];
				string endAddress = param[1];
				CurrentMouseAction = MouseAction.MoveMap;
				Routing.Clear();
				List<PushpinObject> startlocation = SearchLocationsSync(startAddress.Trim());
				if (startlocation.Count > 0)
				{
					List<PushpinObject> endlocation = SearchLocationsSync(endAddress.Trim());
					if (endlocation.Count > 0)
					{
						RouteWayPointObject rpo = new RouteWayPointObject();
						Point3D p3D = startlocation[0].Point;
						if (this.Elevation != null)
						{
							p3D.Z = this.Elevation.GetHeightValue(new Point2D(p3D.X, p3D.Y));
						}
						rpo.Point = p3D;
						rpo.CalculateBoundingBox();
						rpo.Caption = startlocation[0].Caption;
						Routing.WayPoints.Add(rpo);
						rpo = new RouteWayPointObject();

						p3D = endlocation[0].Point;
						if (this.Elevation != null)
						{
							p3D.Z = this.Elevation.GetHeightValue(new Point2D(p3D.X, p3D.Y));
						}
						rpo.Point = p3D;
						rpo.CalculateBoundingBox();
						rpo.Caption = endlocation[0].Caption;
						Routing.WayPoints.Add(rpo);
						Routing.UpdateRouting();
						Routing.CalculateBoundingBox();
						ZoomTo(Routing.BoundingBox);
					}
					else
					{
						MessageBox.Show("Ziel nicht gefunden");
					}
				}
				else
				{
					MessageBox.Show("Start nicht gefunden");
				}
			}
		}
		#endregion


		[Category("Maps")]
		public bool EnableAutoLineJoin
		{
			get { return (bool)GetValue(EnableAutoLineJoinProperty); }
			set { SetValue(EnableAutoLineJoinProperty, value); }
		}
		/// <summary>
		/// Exposes the list of _geoObjectLayer, the fallback target when an object has no layer
		/// parent.
		/// </summary>
		public GeoObjects.GeoObjectList GeoObjectList
		{
			get { return _geoObjectLayer.GeoObjectList; }
		}

		public HeightProfile HeightProfile
		{
			get { return _heightProfile; }
		}

		public bool SelectedObjectWZ
		{
			get { return (bool)GetValue(SelectedObjectWZProperty); }
			set { SetValue(SelectedObjectWZProperty, value); }
		}

		[Category("Maps")]
		public GeoObject SelectedObject
		{
			get { return (GeoObject)GetValue(SelectedObjectProperty); }
			set { SetValue(SelectedObjectProperty, value); }
		}
		public event RoutedPropertyChangedEventHandler<GeoObject> SelectedObjectChanged
		{
			add { AddHandler(SelectedObjectChangedEvent, value); }
			remove { RemoveHandler(SelectedObjectChangedEvent, value); }
		}

		/// <summary>
		/// Raises the routed SelectedObjectChanged event with the old and new selection.
		/// </summary>
		private void RaiseSelectedObjectChangedEvent(GeoObject oldValue, GeoObject newValue)
		{
			RoutedPropertyChangedEventArgs<GeoObject> args = new RoutedPropertyChangedEventArgs<GeoObject>(oldValue, newValue, SelectedObjectChangedEvent);
			RaiseEvent(args);
		}

		internal GeoObject HoverObject
		{
			get { return (GeoObject)GetValue(HoverObjectProperty); }
			set { SetValue(HoverObjectProperty, value); }
		}

		/// <summary>
		/// Runs only with EnableAutoReverseGeocode; the point is passed as user state so the
		/// callback can set its caption.
		/// </summary>
		internal void ReverseGeocode(PointObject po)
		{
			if (EnableAutoReverseGeocode)
			{
				RestServices.ReverseGeocodeAsync(RestServices.CurrentBackendKey, MapCulture,
					po.PointGeo2D, po, ReverseGeocodeAsync_Callback);
			}
		}

		/// <summary>
		/// A null location leaves the caption unchanged.
		/// </summary>
		private void ReverseGeocodeAsync_Callback(object userState, Location location)
		{
			if (location != null)
			{
				(userState as PointObject).Caption = location.Name;
			}
		}

		#region Bridge Range Selection

		/// <summary>
		/// Resets the range's ends to -1 and registers it on the selected line, or on the network's
		/// selected segment, as currentLineRange. The mouse then switches to RangeSelection to set
		/// the ends. Ranges still at -1 are skipped by WriteHeightDataInNewLine.
		/// </summary>
		public void SelectRange(GeoObjects.LineRange lr)
		{
			LineObject lo = SelectedObject as LineObject;
			if (lo != null)
			{
				lr.Start = -1;
				lr.End = -1;
				lo.currentLineRange = lr;
				lo.Ranges.Add(lr);
				CurrentMouseAction = MouseAction.RangeSelection;
			}
			else
			{
				RouteNetwork rn = SelectedObject as RouteNetwork;
				if (rn != null)
				{
					LineObject segment = rn.SelectedSegment as LineObject;
					if (segment != null)
					{
						lr.Start = -1;
						lr.End = -1;
						segment.currentLineRange = lr;
						segment.Ranges.Add(lr);
						CurrentMouseAction = MouseAction.RangeSelection;
					}
				}
			}
		}
		#endregion
	}
}
