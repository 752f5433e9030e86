/*
 * Represents an editable polyline on a WPF map. Its vertices are WayPointObject instances kept in
 * an observable collection, and LineRange markers refer to those vertices by index. Collection
 * change handlers keep range indices, the bounding box, length and height statistics up to date,
 * and queue undo entries in ChangedPoints and ChangedRanges, which DoStore packages and DoRestore
 * replays backwards. Geometry operations such as Simplify, Rasterize, Reverse, SplitLine and the
 * two join methods rewrite the point list and shift range indices to match. Map mouse handlers
 * attached in AddedToMap drive hovering, selecting, dragging and adding points, and OnRender draws
 * ranges, a progress split and edit markers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using Newtonsoft.Json;

using GeoJSON.Net;
using GeoJSON.Net.Feature;
using GeoJSON.Net.Geometry;

using Point = System.Windows.Point;

namespace PELLERIX.Maps.GeoObjects
{
	/// <summary>
	/// A map element for one polyline. Ranges store vertex positions rather than point references,
	/// so any method that reorders, inserts or removes points must keep each range's Start and End
	/// in step with the list.
	/// </summary>
	public class LineObject : GeoObject
	{
		/// <summary>
		/// The range whose Start and End are picked by clicks while the map is in RangeSelection
		/// mode; the mouse-down handler sets it to null once End has been chosen.
		/// </summary>
		internal LineRange currentLineRange;
		/// <summary>
		/// True while a left-button drag of SelectedPoint is in progress. Mouse down on a hovered
		/// point sets it; mouse up resets it after the move is committed, and mouse move resets it
		/// when no point is selected.
		/// </summary>
		private bool movePointActive = false;
		/// <summary>
		/// Canvas position of the previous mouse event during a drag. Mouse move replaces it on
		/// every event, so each step moves the point only by the distance covered since the last
		/// event.
		/// </summary>
		private WelnoTor.Point2D mouseStartPos;
		private bool _editPointsCollapsed = false;

		/// <summary>
		/// Simplify the geometry.
		/// </summary>
		/// <param name="err"></param>
		public void Simplify(double err)
		{
			// Store a copy of the current list under ReplacedList first, so one undo step brings
			// back the original point list as a whole.
			ChangedPoints.Add(new UndoObjectListState(UndoObjectListOperation.ReplacedList, 0, new List<WayPointObject>(_points), null)); // add old points to restore in the undo steps
			// Each range's current Start and End are saved, because the loop below rewrites them
			// in place and undo must put them back.
			foreach (LineRange r in _ranges)
			{
				Dictionary<UndoProperties, object> dict = new Dictionary<UndoProperties, object>();
				dict[UndoProperties.Start] = r.Start;
				dict[UndoProperties.End] = r.End;
				ChangedRanges.Add(new UndoObjectListState(UndoObjectListOperation.Changed, 0, r, dict));
			}
			// The undo step is taken now and holds only the saved list and the saved range bounds.
			// The Remove and Insert entries that the Clear and Add calls below produce are dropped
			// by ClearChangedValues at the end.
			_map.StoreUndoStep(this);
			// The simplification is given the UTM position of each point, one per point in list
			// order, so the indices it reports match positions in _points.
			List<WelnoTor.Point3D> points = new List<WelnoTor.Point3D>();
			foreach (WayPointObject p in _points)
			{
				points.Add(p.PointUTM);
			}
			// Filled by simplifyShapeMark; the loop below keeps only the points whose index does
			// not appear in it.
			var importantIndex = new List<int>();
			WelnoTor.WelnoTor.simplifyShapeMark(points, err, importantIndex, 30.0);
			List<WayPointObject> new_points = new List<WayPointObject>();
			// Points are kept in their order. A range end that pointed at original index i moves
			// to the last point kept so far. With points 0 to 4 and index 2 not kept, an end at 2
			// becomes 1 and an end at 3 becomes 2. If no point has been kept yet, the end becomes
			// -1.
			for (int i = 0; i < _points.Count; i++)
			{
				if (!importantIndex.Contains(i))
				{
					new_points.Add(_points[i]);
				}
				foreach (LineRange r in _ranges)
				{
					if (r.Start == i)
					{
						r.Start = new_points.Count - 1;
					}
					if (r.End == i)
					{
						r.End = new_points.Count - 1;
					}
				}
			}
			_points.Clear();
			_points.LargeUpdate = true;
			foreach (WayPointObject p in new_points)
			{
				_points.Add(p);
			}
			_points.LargeUpdate = false;
			// Drops the entries that the rebuild just queued, since the undo step stored above
			// already restores the whole list and the range bounds.
			ClearChangedValues();
			InvalidateVisual();
		}

		/// <summary>
		/// Set waypoints along the Geometry as distance "pointDistance".
		/// </summary>
		/// <param name="pointDistance"></param>
		public void Rasterize(int pointDistance)
		{
			// Same undo preparation as Simplify: the whole list is saved as one ReplacedList
			// entry, and every range's bounds are saved before they are rewritten.
			ChangedPoints.Add(new UndoObjectListState(UndoObjectListOperation.ReplacedList, 0, new List<WayPointObject>(_points), null)); // add old points to restore in the undo steps
			foreach (LineRange r in _ranges)
			{
				Dictionary<UndoProperties, object> dict = new Dictionary<UndoProperties, object>();
				dict[UndoProperties.Start] = r.Start;
				dict[UndoProperties.End] = r.End;
				ChangedRanges.Add(new UndoObjectListState(UndoObjectListOperation.Changed, 0, r, dict));
			}
			_map.StoreUndoStep(this);
			// convert points to WelnoTorObject
			List<object> points = new List<object>();
			// The existing WayPointObject instances are passed to rasterize in a list of object.
			// After the call, the same list is read back as the full new sequence of waypoints.
			for (int i = 0; i < Points.Count; i++)
			{
				points.Add(_points[i]);
			}
			List<int> importantIndex = new List<int>();
			// Only ranges with both ends set contribute, two entries each in range order, Start
			// then End. They go to rasterize as indices into the old list, and the code below
			// reads the same list back as the positions of those ends in the new list.
			for (int i = 0; i < _ranges.Count; i++)
			{
				LineRange r = _ranges[i];
				if (r.Start > -1 && r.End > -1)
				{
					importantIndex.Add(r.Start);
					importantIndex.Add(r.End);
				}
			}
			WelnoTor.WelnoTor.rasterize(points, "Point", pointDistance, false, importantIndex);
			// Walks the ranges in the same order and with the same filter used to build
			// importantIndex, so idx advances by two per contributing range and stays aligned with
			// it. Tunnel range ends are also collected into lineIndex.
			List<int> lineIndex = new List<int>();
			int idx = 0;
			for (int i = 0; i < _ranges.Count; i++)
			{
				LineRange r = _ranges[i];
				if (r.Start > -1 && r.End > -1)
				{
					r.Start = importantIndex[idx];
					r.End = importantIndex[idx + 1];
					if (r.Type == LineRange.RangeType.TUNNEL)
					{
						lineIndex.Add(importantIndex[idx]);
						idx++;
						lineIndex.Add(importantIndex[idx]);
						idx++;
					}
					else
					{
						idx += 2;
					}
				}
			}
			for (int i = 0; i < points.Count; i++)
			{
				WayPointObject p = points[i] as WayPointObject;
				// Points without a ParentLine are treated as the ones rasterize created; points
				// already in this line had it set by InitPoint.
				if (p.ParentLine == null)
				{
					// Reassigning Point runs its setter again, now that the new point's parent
					// line is set.
					p.ParentLine = this;
					// reset point
					p.Point = p.Point;
					p.Speed = ((WayPointObject)points[i - 1]).Speed;
					if (i > 0)
					{
						// When the previous point has a time, the new point gets that time plus
						// the travel time at its speed: 50 m at speed 5 gives a time 10 s later.
						// Without a positive speed, or over a zero distance, it copies the
						// previous time.
						if (((WayPointObject)points[i- 1]).Time.HasValue)
						{
							if (p.Speed != null && p.Speed > 0.0)
							{
								double dist = (p.PointUTM2D - ((PointObject)points[i - 1]).PointUTM2D).getNorm();
								double chgTime = dist / p.Speed.Value; // [s]
								if (chgTime > 0.0)
								{
									p.Time = ((WayPointObject)points[i - 1]).Time.Value + TimeSpan.FromSeconds(chgTime);
								}
								else
								{
									p.Time = ((WayPointObject)points[i - 1]).Time;
								}
							}
							else
							{
								p.Time = ((WayPointObject)points[i - 1]).Time;
							}
						}
					}
				}
			}
			// Heights between each pair of range ends are replaced before the points go back into
			// the line.
			IncludeBridges(points, importantIndex);
			// insert rasterized data
			_points.Clear();
			_points.LargeUpdate = true;
			foreach (WayPointObject p in points)
			{
				_points.Add(p);
			}
			_points.LargeUpdate = false;
			ClearChangedValues();
			InvalidateVisual();
		}

		/// <summary>
		/// Gives every point strictly between a range's start and end index a height interpolated
		/// linearly along the path, from the start height to the end height, so each range becomes
		/// a straight grade. importantIndex holds start and end indices in pairs. A pair is skipped
		/// unless both indices lie inside the list and the end comes after the start.
		/// </summary>
		private void IncludeBridges(List<object> points, List<int> importantIndex)
		{
			if (points.Count <= 1) return;
			// add height information
			int utmZone = WelnoTor.CoordConvert.getZoneFromGeo(((WayPointObject)points[0]).PointGeo2D);
			for (int i = 0; i < importantIndex.Count; i += 2)
			{
				// for each route segment
				int startIndex = importantIndex[i];
				int endIndex = importantIndex[i + 1];
				if (startIndex> -1 && endIndex >-1 && startIndex < points.Count && endIndex < points.Count && endIndex > startIndex)
				{
					double h0 = ((WayPointObject)points[startIndex]).Point.Z;
					double h1 = ((WayPointObject)points[endIndex]).Point.Z;
					// get distance between the two points
					double sumP0P1 = 0.0;
					for (int j = startIndex+ 1; j <= endIndex; j++)
					{
						WelnoTor.Point2D a = ((WayPointObject)points[j - 1]).PointUTM2D;
						WelnoTor.Point2D b = ((WayPointObject)points[j]).PointUTM2D;
						sumP0P1 += (b - a).getNorm();
					}
					// sum is the path length up to point j, so factor runs from just above 0 to
					// just below 1. Example: with h0 400, h1 410 and a total of 100 m, a point 30
					// m along gets 400 * 0.7 + 410 * 0.3 = 403.
					double sum = 0.0;
					for (int j = startIndex + 1; j < endIndex; j++)
					{
						WelnoTor.Point2D a = ((WayPointObject)points[j - 1]).PointUTM2D;
						WelnoTor.Point2D b = ((WayPointObject)points[j]).PointUTM2D;
						sum += (b - a).getNorm();
						// norm of the distance between the points
						double factor = sum / sumP0P1;
						// new height
						WelnoTor.Point3D p = ((WayPointObject)points[j]).Point;
						p.Z = h0 * (1.0 - factor) + h1 * factor;
						((WayPointObject)points[j]).Point = p;
					}
				}
			}
		}

		/// <summary>
		/// Reverses the point order and mirrors each range so it covers the same points: with 10
		/// points, a range 2..5 becomes 4..7. Undo entries are only queued here. No undo step is
		/// stored and the queue is not cleared, so the caller stores the step.
		/// </summary>
		public void Reverse()
		{
			ChangedPoints.Add(new UndoObjectListState(UndoObjectListOperation.ReplacedList, 0, new List<WayPointObject>(_points), null)); // add old points to restore in the undo steps
			List<WayPointObject> newPoints = new List<WayPointObject>();
			for (int i = _points.Count - 1; i >= 0; i--)
			{
				newPoints.Add(_points[i]);
			}
			foreach (LineRange r in _ranges)
			{
				Dictionary<UndoProperties, object> dict = new Dictionary<UndoProperties, object>();
				dict[UndoProperties.Start] = r.Start;
				dict[UndoProperties.End] = r.End;
				ChangedRanges.Add(new UndoObjectListState(UndoObjectListOperation.Changed, 0, r, dict));
				// Points.Count still holds the old count here, because the list is rebuilt only
				// after this loop. The new Start comes from the old End and the new End from the
				// old Start, so Start stays below End.
				int temp = Points.Count - 1 - r.Start;
				r.Start = Points.Count - 1 - r.End;
				r.End = temp;
			}
			_points.Clear();
			_points.LargeUpdate = true;
			foreach (WayPointObject p in newPoints)
			{
				_points.Add(p);
			}
			_points.LargeUpdate = false;
			InvalidateVisual();
		}

		/// <summary>
		/// Split of the line 
		/// </summary>
		/// <returns></returns>
		public LineObject SplitLine()
		{
			// Without a selected point there is nothing to split at, and null is returned. The
			// selected point ends up in both lines: as the last point here and, copied, as the
			// first point of the new line.
			if (SelectedPoint != null)
			{
				// The new line receives copies of the caption, strokes and visibility; its other
				// properties keep their defaults.
				LineObject line = new LineObject();
				line.Caption = Caption;
				line.Stroke = Stroke;
				line.StrokeThickness = StrokeThickness;
				line.SelectedStroke = SelectedStroke;
				line.SelectedStrokeThickness = SelectedStrokeThickness;
				line.Visibility = this.Visibility;
				int selIndex = Points.IndexOf(SelectedPoint);
				// New waypoints are built from the positions and captions instead of moving the
				// objects, so this line's points stay attached to it until they are removed below.
				for (int i = selIndex; i < _points.Count; i++)
				{
					line._points.Add(WayPointObject.CreateWaypointGeo(_points[i].Point, _points[i].Caption, line));
				}
				List<LineRange> remRanges = new List<LineRange>();
				// A range that crosses the split index is cut in two. With the split at 4, a range
				// 2..7 stays here as 2..4 and becomes 0..3 in the new line. Ranges starting at or
				// after the split move wholly to the new line with shifted indices, and ranges
				// ending at or before it stay unchanged.
				foreach (LineRange r in _ranges)
				{
					if (r.Start < selIndex && r.End > selIndex)
					{
						line.Ranges.Add(new LineRange(0, r.End - selIndex, r.Type, r.MarkerColor));
						Dictionary<UndoProperties, object> dict = new Dictionary<UndoProperties, object>();
						dict[UndoProperties.End] = r.End;
						ChangedRanges.Add(new UndoObjectListState(UndoObjectListOperation.Changed, 0, r, dict));
						r.End = selIndex;
					}
					else if (r.Start >= selIndex)
					{
						line.Ranges.Add(new LineRange(r.Start - selIndex, r.End - selIndex, r.Type, r.MarkerColor));
						remRanges.Add(r);
					}
				}
				// Ranges are removed after the loop, because _ranges is being enumerated inside
				// it.
				foreach (LineRange r in remRanges)
				{
					_ranges.Remove(r);
				}
				// Points are removed from the end back to selIndex + 1, so the indices still to be
				// removed do not move. Each removal shifts only range ends above the removed
				// index, and after the cuts above no kept range ends past selIndex.
				for (int i = _points.Count - 1; i > selIndex; i--)
				{
					_points.RemoveAt(i);
				}
				InvalidateVisual();
				return line;
			}
			return null;
		}

		/// <summary>
		/// Reads text of the form LINESTRING(x y, x y, ...) with invariant-culture numbers; text
		/// with any other prefix is ignored. Fewer than two comma-separated entries leave the
		/// points unchanged. Entries that do not split into exactly two space-separated values,
		/// such as ones with a third value or a doubled space, are skipped. New points get
		/// NO_ELEVATION_VALUE as their height, and any parse error is swallowed.
		/// </summary>
		public override void FromText(string text)
		{
			if (text.StartsWith("LINESTRING("))
			{
				try
				{
					// Takes everything between the first '(' and the first ')'.
					string s = text.Substring(text.IndexOf('(') + 1, text.IndexOf(')') - (text.IndexOf('(') + 1));
					var coords = s.Split(new char[] { ',' });
					if (coords.Length > 1)
					{
						this.Points.Clear();
						for (int i = 0; i < coords.Length; i++)
						{
							string coord = coords[i];
							var f = coord.Trim().Split(new char[] { ' ' });
							if (f.Length == 2)
							{
								WelnoTor.Point3D p = new WelnoTor.Point3D(Convert.ToDouble(f[0], CultureInfo.InvariantCulture), Convert.ToDouble(f[1], CultureInfo.InvariantCulture), WelnoTor.WelnoTor.NO_ELEVATION_VALUE);
								this.Points.Add(WayPointObject.CreateWaypointGeo(p, this));
							}
						}
						InvalidateVisual();
					}
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Writes the points as LINESTRING(x y, x y) with invariant-culture numbers, X before Y and
		/// without heights; a line with no points gives LINESTRING().
		/// </summary>
		public override string ToText()
		{
			string value = "";
			foreach (WayPointObject p in _points)
			{
				if (value != "")
				{
					value += ", ";
				}
				value += string.Format(CultureInfo.InvariantCulture, "{0} {1}", p.Point.X, p.Point.Y);
			}
			return "LINESTRING(" + value + ")";
		}

		/// <summary>
		/// Accepts a GeoJSON Feature, a bare MultiPoint or a bare LineString, tried in that order,
		/// with deserialization errors swallowed. Only a Feature can set the caption. If the
		/// geometry found is a MultiPoint or a LineString, its positions replace the points, with
		/// longitude as X, latitude as Y and a missing altitude stored as NO_ELEVATION_VALUE. Any
		/// other result leaves the line as it is.
		/// </summary>
		public override void FromJSON(string json)
		{
			IGeometryObject g = null;
			try
			{
				var f = JsonConvert.DeserializeObject<Feature>(json);
				if (f != null)
				{
					g = f.Geometry;
					if (f.Properties.ContainsKey("Caption"))
					{
						string s = f.Properties["Caption"] as string;
						if (s != null)
						{
							Caption = s;
						}
					}
				}
			}
			catch (Exception)
			{
			}
			// g is still null if the text was not a Feature or the Feature had no geometry; the
			// next attempts then read the text as a bare geometry.
			if (g == null)
			{
				try
				{
					g = JsonConvert.DeserializeObject<MultiPoint>(json);
				}
				catch (Exception)
				{
				}
				if (g == null)
				{
					try
					{
						g = JsonConvert.DeserializeObject<LineString>(json);
					}
					catch (Exception)
					{
					}
				}
			}
			if (g != null)
			{
				if (g.Type == GeoJSONObjectType.MultiPoint)
				{
					MultiPoint mp = g as MultiPoint;
					this.Points.Clear();
					for (int i = 0; i < mp.Coordinates.Count; i++)
					{
						GeoJSON.Net.Geometry.Point p = mp.Coordinates[i];
						WelnoTor.Point3D mp3d = new WelnoTor.Point3D(p.Coordinates.Longitude, p.Coordinates.Latitude, p.Coordinates.Altitude.HasValue ? p.Coordinates.Altitude.Value : WelnoTor.WelnoTor.NO_ELEVATION_VALUE);
						this.Points.Add(WayPointObject.CreateWaypointGeo(mp3d, this));
					}
					InvalidateVisual();
				}
				else if (g.Type == GeoJSONObjectType.LineString)
				{
					LineString ls = g as LineString;
					this.Points.Clear();
					for (int i = 0; i < ls.Coordinates.Count; i++)
					{
						GeoJSON.Net.Geometry.IPosition p = ls.Coordinates[i];
						WelnoTor.Point3D mp3d = new WelnoTor.Point3D(p.Longitude, p.Latitude, p.Altitude.HasValue ? p.Altitude.Value : WelnoTor.WelnoTor.NO_ELEVATION_VALUE);
						this.Points.Add(WayPointObject.CreateWaypointGeo(mp3d, this));
					}
					InvalidateVisual();
				}
			}
		}

		/// <summary>
		/// Returns null for fewer than two points. asLineString chooses between a LineString and a
		/// MultiPoint with the same positions. asFeature wraps the geometry in a Feature that
		/// carries the type name and the caption, the property FromJSON reads the caption back
		/// from.
		/// </summary>
		public override string ToJSON(bool asFeature = true, bool asLineString = true)
		{
			if (_points.Count < 2)
			{
				return null;
			}
			IGeometryObject g = null;
			if (asLineString)
			{
				List<GeoJSON.Net.Geometry.IPosition> coords = new List<GeoJSON.Net.Geometry.IPosition>();
				foreach (WayPointObject p in _points)
				{
					double? alt = null;
					// A height equal to NO_ELEVATION_VALUE is written as a position without
					// altitude, which the readers in this class turn back into NO_ELEVATION_VALUE.
					if (p.Point.Z != WelnoTor.WelnoTor.NO_ELEVATION_VALUE)
					{
						alt = p.Point.Z;
					}
					// The Position constructor takes latitude first, so Y goes in as latitude and
					// X as longitude.
					coords.Add(new GeoJSON.Net.Geometry.Position(p.Point.Y, p.Point.X, alt));
				}
				g = new LineString(coords);
			}
			else
			{
				List<GeoJSON.Net.Geometry.Point> coords = new List<GeoJSON.Net.Geometry.Point>();
				foreach (WayPointObject p in _points)
				{
					double? alt = null;
					if (p.Point.Z != WelnoTor.WelnoTor.NO_ELEVATION_VALUE)
					{
						alt = p.Point.Z;
					}
					coords.Add(new GeoJSON.Net.Geometry.Point(new GeoJSON.Net.Geometry.Position(p.Point.Y, p.Point.X, alt)));
				}
				g = new MultiPoint(coords);
			}

			if (asFeature)
			{
				Feature f = new Feature(g);

				f.Properties["PELLERIXTyp"] = this.TypeName;
				f.Properties["Caption"] = this.Caption;
				return JsonConvert.SerializeObject(f);
			}
			else
			{
				return JsonConvert.SerializeObject(g);
			}
		}

		/// <summary>
		/// Like ToJSON with both flags set, but returns the Feature object itself instead of its
		/// JSON text; null for fewer than two points.
		/// </summary>
		public override Feature GetJSONFeature()
		{
			if (_points.Count < 2)
			{
				return null;
			}
			List<GeoJSON.Net.Geometry.IPosition> coords = new List<GeoJSON.Net.Geometry.IPosition>();
			foreach (WayPointObject p in _points)
			{
				double? alt = null;
				if (p.Point.Z != WelnoTor.WelnoTor.NO_ELEVATION_VALUE)
				{
					alt = p.Point.Z;
				}
				coords.Add(new GeoJSON.Net.Geometry.Position(p.Point.Y, p.Point.X, alt));
			}
			LineString ls = new LineString(coords);

			Feature f = new Feature(ls);

			f.Properties["PELLERIXTyp"] = this.TypeName;
			f.Properties["Caption"] = this.Caption;
			return f;
		}

		/// <summary>
		/// Applies a Feature's caption and geometry the same way FromJSON does after
		/// deserialization. A Feature without geometry changes nothing, not even the caption.
		/// </summary>
		public override void FromJSONFeature(Feature f)
		{
			IGeometryObject g = f.Geometry;
			if (g != null)
			{
				if (f.Properties.ContainsKey("Caption"))
				{
					string s = f.Properties["Caption"] as string;
					if (s != null)
					{
						Caption = s;
					}
				}
				if (g.Type == GeoJSONObjectType.MultiPoint)
				{
					MultiPoint mp = g as MultiPoint;
					this.Points.Clear();
					for (int i = 0; i < mp.Coordinates.Count; i++)
					{
						GeoJSON.Net.Geometry.Point p = mp.Coordinates[i];
						WelnoTor.Point3D mp3d = new WelnoTor.Point3D(p.Coordinates.Longitude, p.Coordinates.Latitude, p.Coordinates.Altitude.HasValue ? p.Coordinates.Altitude.Value : WelnoTor.WelnoTor.NO_ELEVATION_VALUE);
						this.Points.Add(WayPointObject.CreateWaypointGeo(mp3d, this));
					}
					InvalidateVisual();
				}
				else if (g.Type == GeoJSONObjectType.LineString)
				{
					LineString ls = g as LineString;
					this.Points.Clear();
					for (int i = 0; i < ls.Coordinates.Count; i++)
					{
						GeoJSON.Net.Geometry.IPosition p = ls.Coordinates[i];
						WelnoTor.Point3D mp3d = new WelnoTor.Point3D(p.Longitude, p.Latitude, p.Altitude.HasValue ? p.Altitude.Value : WelnoTor.WelnoTor.NO_ELEVATION_VALUE);
						this.Points.Add(WayPointObject.CreateWaypointGeo(mp3d, this));
					}
					InvalidateVisual();
				}
			}
		}

		/// <summary>
		/// Append the points of a line (without its first point) and its ranges.
		/// </summary>
		/// <param name="line"></param>
		public virtual void AddLineAtEnd(LineObject line)
		{
			// offset is the point count before appending, and every copied range is shifted by it.
			// The other line's points are copied as new waypoints, so that line keeps its own
			// objects.
			int offset = Points.Count;
			for (int i = 1; i < line._points.Count; i++)
			{
				WayPointObject p = line._points[i];
				_points.Add(WayPointObject.CreateWaypointGeo(p.Point, this));
			}
			foreach (LineRange r in line._ranges)
			{
				_ranges.Add(new LineRange(r.Start + offset, r.End + offset, r.Type, r.MarkerColor));
			}
			InvalidateVisual();
		}

		/// <summary>
		/// Insert the points of a line (without its last point) and its ranges at the start.
		/// </summary>
		/// <param name="line"></param>
		public virtual void AddLineAtStart(LineObject line)
		{
			// Inserting each point at index 0 while walking from the second-to-last point down to
			// the first leaves them in their original order at the front. Inserting does not shift
			// range indices, which is why the existing ranges are shifted explicitly below.
			for (int i = line._points.Count - 2; i >= 0; i--)
			{
				WayPointObject p = line._points[i];
				_points.Insert(0, WayPointObject.CreateWaypointGeo(p.Point, this));
			}
			// Each existing range's bounds are saved for undo, and the range is then moved up by
			// the other line's point count.
			foreach (LineRange r in _ranges)
			{
				Dictionary<UndoProperties, object> dict = new Dictionary<UndoProperties, object>();
				dict[UndoProperties.Start] = r.Start;
				dict[UndoProperties.End] = r.End;
				ChangedRanges.Add(new UndoObjectListState(UndoObjectListOperation.Changed, 0, r, dict));
				r.Start += line.Points.Count;
				r.End += line.Points.Count;
			}
			// The other line's ranges are copied with their indices unchanged, since its points
			// now start at index 0.
			foreach (LineRange r in line._ranges)
			{
				LineRange newRange = new LineRange(r.Start, r.End, r.Type, r.MarkerColor);
				_ranges.Add(newRange);
			}
			InvalidateVisual();
		}

		#region Dependency Properties Start & End

		/// <summary>
		/// Hides the base class property with one registered on LineObject. The change callback
		/// records the old value, and DoRestore sets it back.
		/// </summary>
		public static new readonly DependencyProperty StartPointIDProperty =
			DependencyProperty.Register("StartPointID", typeof(int),
			typeof(LineObject), new PropertyMetadata(0, (o, e) =>
			{
				((LineObject)o).StoreValue(UndoProperties.StartPointID, e.OldValue);
			}));

		[Category("Maps - Data")]
		public new int StartPointID
		{
			get { return (int)GetValue(StartPointIDProperty); }
			set { SetValue(StartPointIDProperty, value); }
		}

		public static new readonly DependencyProperty EndPointIDProperty =
			DependencyProperty.Register("EndPointID", typeof(int),
			typeof(LineObject), new PropertyMetadata(0, (o, e) =>
			{
				((LineObject)o).StoreValue(UndoProperties.EndPointID, e.OldValue);
			}));

		[Category("Maps - Data")]
		public new int EndPointID
		{
			get { return (int)GetValue(EndPointIDProperty); }
			set { SetValue(EndPointIDProperty, value); }
		}

		/// <summary>
		/// Lets the first and last point get edit markers and hover hits at any zoom level, with
		/// their own fills. The old value is recorded for undo.
		/// </summary>
		public static readonly DependencyProperty ShowStartAndEndPointsProperty =
			DependencyProperty.Register("ShowStartAndEndPoints", typeof(bool),
			typeof(LineObject), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsArrange, 
			(o, e) =>
			{
				((LineObject)o).StoreValue(UndoProperties.ShowStartAndEndPoints, e.OldValue);
			}));

		[Category("Maps")]
		public bool ShowStartAndEndPoints
		{
			get { return (bool)GetValue(ShowStartAndEndPointsProperty); }
			set { SetValue(ShowStartAndEndPointsProperty, value); }
		}

		public static readonly DependencyProperty ShowEditPointsProperty =
			DependencyProperty.Register("ShowEditPoints", typeof(bool),
			typeof(LineObject), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsArrange));

		[Category("Maps")]
		public bool ShowEditPoints
		{
			get { return (bool)GetValue(ShowEditPointsProperty); }
			set { SetValue(ShowEditPointsProperty, value); }
		}

		/// <summary>
		/// Outline brush of unselected edit markers; RenderEditPoints swaps in
		/// EditPointSelectedStroke for the selected point.
		/// </summary>
		public static readonly DependencyProperty EditPointStrokeProperty =
			DependencyProperty.Register("EditPointStroke", typeof(Brush),
			typeof(LineObject), new FrameworkPropertyMetadata(Brushes.Black, 
			(o, e) =>
			{
				((LineObject)o).StoreValue(UndoProperties.EditPointStroke, e.OldValue);
			}));

		[Category("Maps")]
		public Brush EditPointStroke
		{
			get { return (Brush)GetValue(EditPointStrokeProperty); }
			set { SetValue(EditPointStrokeProperty, value); }
		}

		public static readonly DependencyProperty EditPointStrokeThicknessProperty =
			DependencyProperty.Register("EditPointStrokeThickness", typeof(double),
			typeof(LineObject), new FrameworkPropertyMetadata(1.0, 
			(o, e) =>
			{
				((LineObject)o).StoreValue(UndoProperties.EditPointStrokeThickness, e.OldValue);
			}));

		[Category("Maps")]
		public double EditPointStrokeThickness
		{
			get { return (double)GetValue(EditPointStrokeThicknessProperty); }
			set { SetValue(EditPointStrokeThicknessProperty, value); }
		}

		public static readonly DependencyProperty EditPointSelectedStrokeProperty =
			DependencyProperty.Register("EditPointSelectedStroke", typeof(Brush),
			typeof(LineObject), new FrameworkPropertyMetadata(Brushes.Orange, (o, e) =>
			{
				((LineObject)o).StoreValue(UndoProperties.EditPointSelectedStroke, e.OldValue);
			}));

		[Category("Maps")]
		public Brush EditPointSelectedStroke
		{
			get { return (Brush)GetValue(EditPointSelectedStrokeProperty); }
			set { SetValue(EditPointSelectedStrokeProperty, value); }
		}

		public static readonly DependencyProperty EditPointSelectedStrokeThicknessProperty =
			DependencyProperty.Register("EditPointSelectedStrokeThickness", typeof(double),
			typeof(LineObject), new FrameworkPropertyMetadata(2.0, 
			(o, e) =>
			{
				((LineObject)o).StoreValue(UndoProperties.EditPointSelectedStrokeThickness, e.OldValue);
			}));

		[Category("Maps")]
		public double EditPointSelectedStrokeThickness
		{
			get { return (double)GetValue(EditPointSelectedStrokeThicknessProperty); }
			set { SetValue(EditPointSelectedStrokeThicknessProperty, value); }
		}

		/// <summary>
		/// Default fill of edit markers. RenderEditPoints replaces it with a covering range's
		/// colour or the start and end fills, and then with the hover or selected fill.
		/// </summary>
		public static readonly DependencyProperty EditPointFillProperty =
			DependencyProperty.Register("EditPointFill", typeof(Brush),
			typeof(LineObject), new FrameworkPropertyMetadata(Brushes.Yellow, FrameworkPropertyMetadataOptions.AffectsArrange, 
			(o, e) =>
			{
				((LineObject)o).StoreValue(UndoProperties.EditPointFill, e.OldValue);
			}));

		[Category("Maps")]
		public Brush EditPointFill
		{
			get { return (Brush)GetValue(EditPointFillProperty); }
			set { SetValue(EditPointFillProperty, value); }
		}

		/// <summary>
		/// Fills the first edit marker when ShowStartAndEndPoints is set and no range covers that
		/// point; EndEditPointFill does the same for the last marker.
		/// </summary>
		public static readonly DependencyProperty StartEditPointFillProperty =
			DependencyProperty.Register("StartEditPointFill", typeof(Brush),
			typeof(LineObject), new FrameworkPropertyMetadata(Brushes.Aqua, FrameworkPropertyMetadataOptions.AffectsArrange));

		[Category("Maps")]
		public Brush StartEditPointFill
		{
			get { return (Brush)GetValue(StartEditPointFillProperty); }
			set { SetValue(StartEditPointFillProperty, value); }
		}

		public static readonly DependencyProperty EndEditPointFillProperty =
			DependencyProperty.Register("EndEditPointFill", typeof(Brush),
			typeof(LineObject), new FrameworkPropertyMetadata(Brushes.Magenta, FrameworkPropertyMetadataOptions.AffectsArrange));

		[Category("Maps")]
		public Brush EndEditPointFill
		{
			get { return (Brush)GetValue(EndEditPointFillProperty); }
			set { SetValue(EndEditPointFillProperty, value); }
		}

		/// <summary>
		/// Fill for the marker under the mouse, used unless that point is selected.
		/// </summary>
		public static readonly DependencyProperty EditPointHoverFillProperty =
			DependencyProperty.Register("EditPointHoverFill", typeof(Brush),
			typeof(LineObject), new PropertyMetadata(Brushes.Lime, 
			(o, e) =>
			{
				((LineObject)o).StoreValue(UndoProperties.EditPointHoverFill, e.OldValue);
			}));

		[Category("Maps")]
		public Brush EditPointHoverFill
		{
			get { return (Brush)GetValue(EditPointHoverFillProperty); }
			set { SetValue(EditPointHoverFillProperty, value); }
		}

		public static readonly DependencyProperty EditPointSelectedFillProperty =
			DependencyProperty.Register("EditPointSelectedFill", typeof(Brush),
			typeof(LineObject), new PropertyMetadata(Brushes.Red, 
			(o, e) =>
			{
				((LineObject)o).StoreValue(UndoProperties.EditPointSelectedFill, e.OldValue);
			}));

		[Category("Maps")]
		public Brush EditPointSelectedFill
		{
			get { return (Brush)GetValue(EditPointSelectedFillProperty); }
			set { SetValue(EditPointSelectedFillProperty, value); }
		}

		public static readonly DependencyProperty PointContextMenuProperty =
			DependencyProperty.Register("PointContextMenu", typeof(ContextMenu),
			typeof(LineObject), new PropertyMetadata((PropertyChangedCallback)null));

		[Category("Maps - Data")]
		public ContextMenu PointContextMenu
		{
			get { return (ContextMenu)GetValue(PointContextMenuProperty); }
			set { SetValue(PointContextMenuProperty, value); }
		}

		/// <summary>
		/// The join and both caps apply to every pen in OnRender: range markers, the progress part
		/// and the rest of the line.
		/// </summary>
		public static readonly DependencyProperty StrokeLineJoinProperty =
			DependencyProperty.Register("StrokeLineJoin", typeof(PenLineJoin),
			typeof(LineObject), new PropertyMetadata(PenLineJoin.Round));

		[Category("Maps")]
		public PenLineJoin StrokeLineJoin
		{
			get { return (PenLineJoin)GetValue(StrokeLineJoinProperty); }
			set { SetValue(StrokeLineJoinProperty, value); }
		}

		public static readonly DependencyProperty StrokeEndLineCapProperty =
			DependencyProperty.Register("StrokeEndLineCap", typeof(PenLineCap),
			typeof(LineObject), new PropertyMetadata(PenLineCap.Round));

		[Category("Maps")]
		public PenLineCap StrokeEndLineCap
		{
			get { return (PenLineCap)GetValue(StrokeEndLineCapProperty); }
			set { SetValue(StrokeEndLineCapProperty, value); }
		}

		public static readonly DependencyProperty StrokeStartLineCapProperty =
			DependencyProperty.Register("StrokeStartLineCap", typeof(PenLineCap),
			typeof(LineObject), new PropertyMetadata(PenLineCap.Round));

		[Category("Maps")]
		public PenLineCap StrokeStartLineCap
		{
			get { return (PenLineCap)GetValue(StrokeStartLineCapProperty); }
			set { SetValue(StrokeStartLineCapProperty, value); }
		}
		#endregion Dependency Properties Start & End

		/// <summary>
		/// Written as the PELLERIXTyp property of exported features.
		/// </summary>
		public override string TypeName
		{
			get { return "Line"; }
		}

		#region Dependency Properties Selected Point

		/// <summary>
		/// The change callback clears the Selected flag of the previous waypoint and sets it on the
		/// new one, so the selection shown follows this property.
		/// </summary>
		public static readonly DependencyProperty SelectedPointProperty =
			DependencyProperty.Register("SelectedPoint", typeof(WayPointObject), 
			typeof(LineObject), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
			(o, e) =>
			{
				WayPointObject oldWayPoint = (WayPointObject)e.OldValue;
				WayPointObject newWayPoint = (WayPointObject)e.NewValue;
				if (oldWayPoint != null)
				{
					oldWayPoint.Selected = false;
				}
				if (newWayPoint != null)
				{
					newWayPoint.Selected = true;
				}
			}));

		[Category("Maps")]
		public WayPointObject SelectedPoint
		{
			get { return (WayPointObject)GetValue(SelectedPointProperty); }
			set { SetValue(SelectedPointProperty, value); }
		}
		#endregion Dependency Properties Selected Point

		#region Dependency Properties Hover Point
		/// <summary>
		/// Read-only to outside code; the mouse-move handler sets it to the edit point under the
		/// cursor. The callback shows the map's coordinate text for that point, or hides it when
		/// the value is null, so it needs the line to be on a map.
		/// </summary>
		internal static readonly DependencyPropertyKey HoverPointPropertyKey =
			DependencyProperty.RegisterReadOnly("HoverPoint", typeof(WayPointObject),
			typeof(LineObject), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
			(o, e) =>
			{
				LineObject line = (LineObject)o;
				if (e.NewValue == null)
				{
					line._map.HideCoordText();
				}
				else
				{
					line._map.ShowCoordText(line, (WayPointObject)e.NewValue);
				}
			}));

		[Category("Maps")]
		public WayPointObject HoverPoint
		{
			get { return (WayPointObject)GetValue(HoverPointPropertyKey.DependencyProperty); }
			internal set { SetValue(HoverPointPropertyKey, value); }
		}
		#endregion Dependency Properties Hover Point


		/// <summary>
		/// ProgressStroke draws the part of the line whose waypoint Distance is below
		/// ProgressValue; the rest uses the normal stroke, as set up in OnRender.
		/// </summary>
		public static readonly DependencyProperty ProgressStrokeProperty =
			DependencyProperty.Register("ProgressStroke", typeof(Brush),
			typeof(LineObject), new FrameworkPropertyMetadata(Brushes.Blue, FrameworkPropertyMetadataOptions.AffectsRender));

		[Category("Maps")]
		public Brush ProgressStroke
		{
			get { return (Brush)GetValue(ProgressStrokeProperty); }
			set { SetValue(ProgressStrokeProperty, value); }
		}

		public static readonly DependencyProperty ProgressValueProperty =
			DependencyProperty.Register("ProgressValue", typeof(double),
			typeof(LineObject), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

		[Category("Maps")]
		public double ProgressValue
		{
			get { return (double)GetValue(ProgressValueProperty); }
			set { SetValue(ProgressValueProperty, value); }
		}

		/// <summary>
		/// Pen width for range markers. Its old value is recorded for undo and restored by
		/// DoRestore.
		/// </summary>
		public static readonly DependencyProperty LineRangeStrokeThicknessProperty =
			DependencyProperty.Register("LineRangeStrokeThickness", typeof(double),
			typeof(LineObject), new PropertyMetadata(12.0,
			(o, e) =>
			{
				((LineObject)o).StoreValue(UndoProperties.LineRangeStrokeThickness, e.OldValue);
			}));

		[Category("Maps")]
		public double LineRangeStrokeThickness
		{
			get { return (double)GetValue(LineRangeStrokeThicknessProperty); }
			set { SetValue(LineRangeStrokeThicknessProperty, value); }
		}

		#region Dependency Properties Heights & Pitch
		/// <summary>
		/// These statistics are written only by CalcLength: total climb and descent, pitch in
		/// percent rounded to one decimal, and the spread between the lowest and highest height.
		/// </summary>
		internal static readonly DependencyPropertyKey HeightUpPropertyKey =
			DependencyProperty.RegisterReadOnly("HeightUp", typeof(double),
			typeof(LineObject), new FrameworkPropertyMetadata((double)0));

		[Category("Maps - Data")]
		public double HeightUp
		{
			get { return (double)GetValue(HeightUpPropertyKey.DependencyProperty); }
			protected set { SetValue(HeightUpPropertyKey, value); }
		}

		internal static readonly DependencyPropertyKey HeightDownPropertyKey =
			DependencyProperty.RegisterReadOnly("HeightDown", typeof(double),
			typeof(LineObject), new FrameworkPropertyMetadata((double)0));

		[Category("Maps - Data")]
		public double HeightDown
		{
			get { return (double)GetValue(HeightDownPropertyKey.DependencyProperty); }
			protected set { SetValue(HeightDownPropertyKey, value); }
		}

		internal static readonly DependencyPropertyKey MinPitchPropertyKey =
			DependencyProperty.RegisterReadOnly("MinPitch", typeof(double),
			typeof(LineObject), new FrameworkPropertyMetadata((double)0));

		[Category("Maps - Data")]
		public double MinPitch
		{
			get { return (double)GetValue(MinPitchPropertyKey.DependencyProperty); }
			protected set { SetValue(MinPitchPropertyKey, value); }
		}

		internal static readonly DependencyPropertyKey MaxPitchPropertyKey =
			DependencyProperty.RegisterReadOnly("MaxPitch", typeof(double),
			typeof(LineObject), new FrameworkPropertyMetadata((double)0));

		[Category("Maps - Data")]
		public double MaxPitch
		{
			get { return (double)GetValue(MaxPitchPropertyKey.DependencyProperty); }
			protected set { SetValue(MaxPitchPropertyKey, value); }
		}

		internal static readonly DependencyPropertyKey HeightDifferencePropertyKey =
			DependencyProperty.RegisterReadOnly("HeightDifference", typeof(double),
			typeof(LineObject), new FrameworkPropertyMetadata((double)0));

		[Category("Maps - Data")]
		public double HeightDifference
		{
			get { return (double)GetValue(HeightDifferencePropertyKey.DependencyProperty); }
			protected set { SetValue(HeightDifferencePropertyKey, value); }
		}
		#endregion Dependency Properties Heights & Pitch


		/// <summary>
		/// Setting a list replaces all points with new waypoints built from it; setting null leaves
		/// the points alone. Later changes to the point list are not written back to this property.
		/// </summary>
		public static readonly DependencyProperty BindablePointsProperty =
			DependencyProperty.Register("BindablePoints", typeof(List<WelnoTor.Point3D>),
			typeof(LineObject), new PropertyMetadata(null, 
			(o, e) =>
			{
				if (e.NewValue is List<WelnoTor.Point3D> pl)
				{
					LineObject thisLine = (LineObject)o;
					thisLine.Points.LargeUpdate = true;
					thisLine.Points.Clear();
					foreach (WelnoTor.Point3D p in pl)
					{
						thisLine.Points.Add(WayPointObject.CreateWaypointGeo(p, thisLine));
					}
					thisLine.Points.LargeUpdate = false;
					thisLine.InvalidateVisual();
				}
			}));

		public List<WelnoTor.Point3D> BindablePoints
		{
			get { return (List<WelnoTor.Point3D>)GetValue(BindablePointsProperty); }
			set { SetValue(BindablePointsProperty, value); }
		}

		/// <summary>
		/// The vertex list. Its change handlers attach points to this line, queue undo entries,
		/// shift ranges on removal, and recompute the bounds and length.
		/// </summary>
		private ObservableCollectionEx<WayPointObject> _points = new ObservableCollectionEx<WayPointObject>();
		public ObservableCollectionEx<WayPointObject> Points
		{
			get { return _points; }
		}

		/// <summary>
		/// Ranges refer to points by index into _points, and a negative Start or End is treated as
		/// not set. Legs get their MaxDistance from CalcLength whenever the length changes.
		/// </summary>
		private ObservableCollectionEx<LineRange> _ranges = new ObservableCollectionEx<LineRange>();
		private ObservableCollectionEx<LineLeg> _legs = new ObservableCollectionEx<LineLeg>();
		public ObservableCollectionEx<LineLeg> Legs
		{
			get { return _legs; }
		}
		public ObservableCollectionEx<LineRange> Ranges
		{
			get { return _ranges; }
		}

		/// <summary>
		/// Undo entries queued since the last ClearChangedValues. DoStore hands both lists to the
		/// undo state, and DoRestore replays them from last to first.
		/// </summary>
		internal List<UndoObjectListState> ChangedRanges = new List<UndoObjectListState>(); // a list of changed ranges 
		internal List<UndoObjectListState> ChangedPoints = new List<UndoObjectListState>(); // a list of changed collection items
		/// <summary>
		/// Starts at double.MinValue, so the first CalcLength on two or more points updates the
		/// legs.
		/// </summary>
		private double lastLength = double.MinValue;

		/// <summary>
		/// Pending changes are cleared before the collection handlers are attached, so construction
		/// leaves no undo entries.
		/// </summary>
		public LineObject() : base()
		{
			StrokeThickness = 5;
			SelectedStrokeThickness = 5;
			SelectedStroke = Brushes.Red;
			ClearChangedValues();
			_points.CollectionChanged += Points_CollectionChanged;
			_points.ListClearing += Points_ListClearing;
			_ranges.CollectionChanged += Ranges_CollectionChanged;
			_ranges.ListClearing += Ranges_ListClearing;
		}

		/// <summary>
		/// Called before the range list is emptied. It records each range as removed at its current
		/// index, so undo can insert it back.
		/// </summary>
		protected virtual void Ranges_ListClearing(ObservableCollectionEx<LineRange> collection)
		{
			for (int i = 0; i < _ranges.Count; i++)
			{
				ChangedRanges.Add(new UndoObjectListState(UndoObjectListOperation.Remove, i, _ranges[i], null));
			}
			InvalidateVisual();
		}

		/// <summary>
		/// A Reset records and subscribes the ranges still in the list. Other changes record and
		/// unsubscribe removed ranges and record and subscribe added ones, so a RangeChanging from
		/// any range in the list raises OnRangeChanged.
		/// </summary>
		protected virtual void Ranges_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
			{
				if (_ranges.Count > 0)
				{
					for (int i = 0; i < _ranges.Count; i++)
					{
						ChangedRanges.Add(new UndoObjectListState(UndoObjectListOperation.Insert, i, _ranges[i], null));
						_ranges[i].RangeChanging += LineObject_RangeChanging;
					}
					InvalidateVisual();
				}
			}
			else
			{
				if (e.OldItems != null && e.OldItems.Count > 0)
				{
					int oldStartingIndex = e.OldStartingIndex;
					for (int i = 0; i < e.OldItems.Count; i++)
					{
						ChangedRanges.Add(new UndoObjectListState(UndoObjectListOperation.Remove, oldStartingIndex, e.OldItems[i], null));
						((LineRange)e.OldItems[i]).RangeChanging -= LineObject_RangeChanging;
					}
				}
				if (e.NewItems != null && e.NewItems.Count > 0)
				{
					for (int i = 0; i < e.NewItems.Count; i++)
					{
						ChangedRanges.Add(new UndoObjectListState(UndoObjectListOperation.Insert, e.NewStartingIndex + i, e.NewItems[i], null));
						((LineRange)e.NewItems[i]).RangeChanging += LineObject_RangeChanging;
					}
				}
				InvalidateVisual();
			}
		}

		/// <summary>
		/// Forwards a change of any attached range as the bubbling OnRangeChanged event.
		/// </summary>
		private void LineObject_RangeChanging(object sender, EventArgs e)
		{
			RaiseRangeChangedEvent();
		}

		/// <summary>
		/// Detaches each point and records it before Clear empties the list. Each is recorded as
		/// removed at index 0, so a reversed replay inserts them at 0 from the last point to the
		/// first and rebuilds the list in order.
		/// </summary>
		protected virtual void Points_ListClearing(ObservableCollectionEx<WayPointObject> collection)
		{
			for (int i = 0; i < _points.Count; i++)
			{
				WayPointObject wp = _points[i];
				UnInitPoint(wp);
				ChangedPoints.Add(new UndoObjectListState(UndoObjectListOperation.Remove, 0, _points[i], null));
			}
			CalcLength();
		}

		/// <summary>
		/// Keeps derived state in step with the point list. It attaches added points and detaches
		/// removed ones, queues Insert and Remove entries for undo, updates the bounding box,
		/// recomputes length and statistics, and notifies the parent network.
		/// </summary>
		protected virtual void Points_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			// For a Reset only the points still in the list are handled; the removed ones were
			// already recorded by Points_ListClearing.
			if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
			{
				if (_points.Count > 0)
				{
					for (int i = 0; i < _points.Count; i++)
					{
						WayPointObject wp = _points[i];
						InitPoint(wp);
						ChangedPoints.Add(new UndoObjectListState(UndoObjectListOperation.Insert, i, wp, null));
						// With more than one point the box only grows. For the first point it is
						// rebuilt, and the UTM zone is taken from that point.
						if (Points.Count > 1)
						{
							ExpandBoundingBox(wp.PointMercator);
						}
						else
						{
							CalculateBoundingBox();
							UTMZone = WelnoTor.CoordConvert.getZoneFromGeo(wp.PointGeo2D);
						}
					}
					CalcLength();
					if (ParentNetwork != null)
					{
						ParentNetwork.WaypointsChanged(this, true);
					}
				}
			}
			else
			{
				if (e.OldItems != null && e.OldItems.Count > 0)
				{
					int oldStartingIndex = e.OldStartingIndex;
					// Removing a point shifts range ends above it down by one. With a range 3..6,
					// removing point 4 gives 3..5, and removing point 1 gives 2..5. An end at the
					// removed index stays where it is. Insertions do not shift ranges.
					if (oldStartingIndex >= 0)
					{
						foreach (LineRange r in _ranges)
						{
							if (r.Start > oldStartingIndex)
							{
								r.Start--;
							}
							if (r.End > oldStartingIndex)
							{
								r.End--;
							}
						}
					}
					for (int i = 0; i < e.OldItems.Count; i++)
					{
						WayPointObject wp = e.OldItems[i] as WayPointObject;
						UnInitPoint(wp);
						ChangedPoints.Add(new UndoObjectListState(UndoObjectListOperation.Remove, oldStartingIndex, e.OldItems[i], null));
					}
				}
				if (e.NewItems != null && e.NewItems.Count > 0)
				{
					for (int i = 0; i < e.NewItems.Count; i++)
					{
						WayPointObject wp = e.NewItems[i] as WayPointObject;
						InitPoint(wp);
						ChangedPoints.Add(new UndoObjectListState(UndoObjectListOperation.Insert, e.NewStartingIndex + i, e.NewItems[i], null));
						if (Points.Count > 1)
						{
							ExpandBoundingBox(wp.PointMercator);
						}
						else
						{
							CalculateBoundingBox();
							UTMZone = WelnoTor.CoordConvert.getZoneFromGeo(wp.PointGeo2D);
						}
					}
				}
				CalcLength();
				if (ParentNetwork != null)
				{
					ParentNetwork.WaypointsChanged(this, true);
				}
			}
		}

		/// <summary>
		/// Builds a route network segment with copies of every point and range, the same start and
		/// end node IDs, and IsRouted set.
		/// </summary>
		public RouteNetworkRouteSegment ToRouteNetworkRouteSegment()
		{
			RouteNetworkRouteSegment rnrs = new RouteNetworkRouteSegment();
			rnrs.StartPointID = StartPointID;
			rnrs.EndPointID = EndPointID;
			rnrs.IsRouted = true;
			for (int i = 0; i < Points.Count; i++)
			{
				rnrs.Points.Add(new WayPointObject(Points[i]));
			}
			for (int i = 0; i < Ranges.Count; i++)
			{
				rnrs.Ranges.Add(new LineRange(Ranges[i]));
			}
			return rnrs;
		}

		/// <summary>
		/// ParentLine is set for points in the list and cleared when they leave it; Rasterize
		/// relies on this to tell new points from existing ones.
		/// </summary>
		private void UnInitPoint(WayPointObject p)
		{
			p.ParentLine = null;
		}

		private void InitPoint(WayPointObject p)
		{
			p.ParentLine = this;
		}

		/// <summary>
		/// Called while a point moves (finish false) and when the move ends (finish true). Only the
		/// final call queues an undo entry with the point's changed values, updates bounds and
		/// length, and raises OnGeometryChanged. Each call repaints if the point is in this line
		/// and passes the same flag to the parent network.
		/// </summary>
		internal virtual void PointCoordChanged(WayPointObject wp, bool finish)
		{
			int i = Points.IndexOf(wp);
			if (i >= 0 && i < _points.Count)
			{
				if (finish)
				{
					ChangedPoints.Add(new UndoObjectListState(UndoObjectListOperation.Changed, i, _points[i], _points[i].ChangedValues));
					if (Points.Count > 1)
					{
						ExpandBoundingBox(wp.PointMercator);
					}
					else
					{
						CalculateBoundingBox();
						UTMZone = WelnoTor.CoordConvert.getZoneFromGeo(wp.PointGeo2D);
					}
					CalcLength();
					RaiseGeometryChangedEvent();
				}
				InvalidateVisual();
			}
			if (ParentNetwork != null)
			{
				ParentNetwork.WaypointsChanged(this, finish);
			}
		}

		#region RoutedEvent GeometryChangedEvent

		/// <summary>
		/// Bubbles up from this line after a finished point move.
		/// </summary>
		public static readonly RoutedEvent GeometryChangedEvent = EventManager.RegisterRoutedEvent("OnGeometryChanged",
			RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(LineObject));

		public event RoutedEventHandler OnGeometryChanged
		{
			add { AddHandler(GeometryChangedEvent, value); }
			remove { RemoveHandler(GeometryChangedEvent, value); }
		}

		private void RaiseGeometryChangedEvent()
		{
			RoutedEventArgs args = new RoutedEventArgs(LineObject.GeometryChangedEvent);
			RaiseEvent(args);
		}
		#endregion RoutedEvent GeometryChangedEvent

		#region RoutedEvent RangeChangedEvent

		public static readonly RoutedEvent RangeChangedEvent = EventManager.RegisterRoutedEvent("OnRangeChanged",
			RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(LineObject));

		public event RoutedEventHandler OnRangeChanged
		{
			add { AddHandler(RangeChangedEvent, value); }
			remove { RemoveHandler(RangeChangedEvent, value); }
		}

		private void RaiseRangeChangedEvent()
		{
			RoutedEventArgs args = new RoutedEventArgs(LineObject.RangeChangedEvent);
			RaiseEvent(args);
		}
		#endregion RoutedEvent RangeChangedEvent

		/// <summary>
		/// Returns the first range, in list order, whose Start is set and that covers the index; an
		/// End of -1 counts as open to the end of the line. With ranges 2..5 and 4..-1, index 7
		/// gives the second one. An index of -1, as for a point not in the line, never matches.
		/// </summary>
		public LineRange GetRangeFromPoint(int pointIndex)
		{
			foreach (LineRange r in _ranges)
			{
				if (r.Start > -1)
				{
					if (pointIndex >= r.Start && (pointIndex <= r.End || r.End == -1))
					{
						return r;
					}
				}
			}
			return null;
		}

		public LineRange GetRangeFromPoint(WayPointObject point)
		{
			int i = Points.IndexOf(point);
			return GetRangeFromPoint(i);
		}

		/// <summary>
		/// Same test as GetRangeFromPoint, but returns every matching range, which may be an empty
		/// list.
		/// </summary>
		public List<LineRange> GetRangesFromPoint(int pointIndex)
		{
			List<LineRange> l = new List<LineRange>();
			foreach (LineRange r in _ranges)
			{
				if (r.Start > -1)
				{
					if (pointIndex >= r.Start && (pointIndex <= r.End || r.End == -1))
					{
						l.Add(r);
					}
				}
			}
			return l;
		}

		public List<LineRange> GetRangesFromPoint(WayPointObject point)
		{
			int i = Points.IndexOf(point);
			return GetRangesFromPoint(i);
		}

		/// <summary>
		/// Leaves the box unchanged for an empty line. Otherwise the box is built from the Mercator
		/// positions of all points, and the UTM zone is set from the first point if it is still
		/// unset.
		/// </summary>
		public override void CalculateBoundingBox()
		{
			if (_points.Count == 0)
			{
				return;
			}
			if (UTMZone == Int32.MinValue)
			{
				// UTM-Zone is needed to calc distances to points of other zones correctly
				UTMZone = WelnoTor.CoordConvert.getZoneFromGeo(_points[0].PointGeo2D);
			}
			WelnoTor.Box2D newBox = new WelnoTor.Box2D(_points[0].PointMercator, _points[0].PointMercator);
			foreach (WayPointObject point in _points)
			{
				newBox.expand(point.PointMercator);
			}
			BoundingBox = newBox;
		}

		/// <summary>
		/// The line listens to the map's preview mouse events rather than its own, so it sees
		/// presses anywhere on the map. RemovedFromMap detaches the same three handlers.
		/// </summary>
		protected override void AddedToMap()
		{
			_map.PreviewMouseMove += _map_PreviewMouseMove;
			_map.PreviewMouseDown += _map_PreviewMouseDown;
			_map.PreviewMouseUp += _map_PreviewMouseUp;
		}

		/// <summary>
		/// Ends a click or a drag. Mouse capture is released first, even when input or editing is
		/// disabled. With editing on and this line selected and visible, a left release either
		/// commits a point drag or, if the mouse moved no further than the system drag distance,
		/// adds a point in the current add mode.
		/// </summary>
		private void _map_PreviewMouseUp(object sender, MouseButtonEventArgs e)
		{
			if (IsMouseCaptured)
			{
				ReleaseMouseCapture();
			}
			if (!_map.EnableInput)
			{
				return;
			}
			if (!_map.EnableEdit)
			{
				return;
			}
			if (e.ChangedButton == MouseButton.Left && e.ButtonState == MouseButtonState.Released && IsSelectable && Selected && this.IsVisible)
			{
				Point mousePos = e.GetPosition(_map.ObjectCanvas);
				WelnoTor.Point2D mousePosition = new WelnoTor.Point2D(mousePos.X, mousePos.Y);
				// delta is measured from the map's own press position, to tell a click from a
				// drag.
				WelnoTor.Vector2D delta = _map.mouseStart - mousePosition;
				if (SelectedPoint != null && movePointActive)
				{
					// The dropped point takes its height from the elevation model when one is
					// present.
					if (_map.Elevation != null)
					{
						WelnoTor.Point3D p = SelectedPoint.Point;
						p.Z = _map.Elevation.GetHeightValue(new WelnoTor.Point2D(p.X, p.Y), 11);
						SelectedPoint.Point = p;
					}
					_map.StoreUndoStep(this);
					PointCoordChanged(SelectedPoint, true);
					// Auto join applies only when an end point of the line was dragged.
					if (_map.EnableAutoLineJoin)
					{
						if (Points.Count > 1)
						{
							if (Points[0] == SelectedPoint || Points[Points.Count - 1] == SelectedPoint)
							{
								GeoObject changedLine = null;
								ObservableCollection<GeoObject> goList = _map.GeoObjectList;
								// Inside a layer, join targets are looked for among the layer's
								// objects; otherwise among the map's objects.
								if (ParentGeoObject is GeoObjectLayer)
								{
									goList = ((GeoObjectLayer)ParentGeoObject).GeoObjectList;
								}
								foreach (GeoObject go in goList)
								{
									if (go is RouteNetwork rn)
									{
										foreach (ShapeObject so in rn.RoutePoints)
										{
											// A network node that is not already this line's start
											// or end, and whose visual box touches the dragged
											// point, is offered as a join target after the user
											// confirms.
											if (so.ID != StartPointID && so.ID != EndPointID)
											{
												var box = so.VisualBoundingBox;
												if (box.IsTouching(SelectedPoint.VisualBoundingBox))
												{
													if (MessageBox.Show(Map.GetStringResource("PELLERIXMaps2_RouteNetwork_AddLine_Message", "Join?"), 
														Map.GetStringResource("PELLERIXMaps2_RouteNetwork_AddLine_Caption", "Knoten"), 
														MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
													{
														// The dragged end is tied to the existing node, a
														// new node is created at the other end, and the line
														// moves from the object list into the network's
														// segments. The method then returns at once.
														if (Points.IndexOf(SelectedPoint) == 0)
														{
															goList.Remove(this);
															StartPointID = so.ID;

															ShapeObject nso = new ShapeObject();
															nso.Point = Points[Points.Count - 1].Point;
															nso.CalculateBoundingBox();
															rn.RoutePoints.Add(nso);
															EndPointID = nso.ID;
															rn.RouteSegments.Add(this);
														}
														else
														{
															goList.Remove(this);
															EndPointID = so.ID;

															ShapeObject nso = new ShapeObject();
															nso.Point = Points[0].Point;
															nso.CalculateBoundingBox();
															rn.RoutePoints.Add(nso);
															StartPointID = nso.ID;
															rn.RouteSegments.Add(this);
														}
														_map.StoreUndoStep(rn);
														return;
													}
												}
											}
										}
									}
									else if (go is LineObject lineMerge && lineMerge != this && lineMerge.Points.Count > 1)
									{
										// Another line is merged if its first or last point lies
										// within 20 m of the dragged end, measured as UTM
										// distance. It is reversed when needed so that the
										// touching ends meet.
										WayPointObject p0 = lineMerge.Points[0];
										WayPointObject pn = lineMerge.Points[lineMerge.Points.Count - 1];
										double d0 = (p0.PointUTM2D - SelectedPoint.PointUTM2D).getNorm();
										double dn = (pn.PointUTM2D - SelectedPoint.PointUTM2D).getNorm();
										// When the other line's start touches our start, it is
										// reversed and prepended; when it touches our end, it is
										// appended as it is, without its first point.
										if (d0 < 20) // 20 meter
										{
											if (Points[0] == SelectedPoint)
											{
												lineMerge.Reverse();
												AddLineAtStart(lineMerge);
												_map.StoreUndoStep(new List<GeoObject> { go, this }, UndoObjectListOperation.Changed);
												changedLine = go;
											}
											else
											{
												AddLineAtEnd(lineMerge);
												_map.StoreUndoStep(this);
												changedLine = go;
											}

										}
										else if (dn < 20) // 20 meter
										{
											// When the other line's end touches our start, it is
											// prepended as it is, without its last point; when it
											// touches our end, it is reversed and appended.
											if (Points[0] == SelectedPoint)
											{
												AddLineAtStart(lineMerge);
												_map.StoreUndoStep(this);
												changedLine = go;
											}
											else
											{
												lineMerge.Reverse();
												AddLineAtEnd(lineMerge);
												_map.StoreUndoStep(new List<GeoObject> { go, this }, UndoObjectListOperation.Changed);
												changedLine = go;
											}
										}
									}
								}
								// The merged line is removed after the loop, because goList is
								// being enumerated inside it.
								if (changedLine != null)
								{
									goList.Remove(changedLine);
								}
							}
						}
					}
					SelectedPoint.PositionChanged = false;
					movePointActive = false;
				}
				else if (Math.Abs(delta.X) <= SystemParameters.MinimumHorizontalDragDistance &&
					Math.Abs(delta.Y) <= SystemParameters.MinimumVerticalDragDistance)
				{
					// A press and release within the drag distance counts as a click.
					// AddPointBegin and AddPointEnd put a new point at the clicked position before
					// the first or after the last point. AddPointBetween inserts it after the
					// selected point, but only when no existing point is under the mouse. The new
					// point becomes the selected one.
					if (_map.CurrentMouseAction == MouseAction.AddPointBegin)
					{
						// The click is converted from canvas pixels to view coordinates and then
						// to Mercator coordinates.
						WayPointObject shape = WayPointObject.CreateWaypointMerc(_map.CheckWorldPixel(_map.ViewToMercator(_map.PixelToView(mousePosition))), this);
						if (_map.Elevation != null)
						{
							WelnoTor.Point3D p = shape.Point;
							p.Z = _map.Elevation.GetHeightValue(new WelnoTor.Point2D(p.X, p.Y), 11);
							shape.Point = p;
						}
						Points.Insert(0, shape);
						_map.StoreUndoStep(this);
						SelectedPoint = shape;
						InvalidateVisual();
					}
					if (_map.CurrentMouseAction == MouseAction.AddPointEnd)
					{
						WayPointObject shape = WayPointObject.CreateWaypointMerc(_map.CheckWorldPixel(_map.ViewToMercator(_map.PixelToView(mousePosition))), this);
						if (_map.Elevation != null)
						{
							WelnoTor.Point3D p = shape.Point;
							p.Z = _map.Elevation.GetHeightValue(new WelnoTor.Point2D(p.X, p.Y), 11);
							shape.Point = p;
						}
						Points.Add(shape);
						_map.StoreUndoStep(this);
						SelectedPoint = shape;
						InvalidateVisual();
					}
					if (_map.CurrentMouseAction == MouseAction.AddPointBetween)
					{
						if (SelectedPoint != null)
						{
							if (HoverPoint == null)
							{
								WayPointObject shape = WayPointObject.CreateWaypointMerc(_map.CheckWorldPixel(_map.ViewToMercator(_map.PixelToView(mousePosition))), this);
								if (_map.Elevation != null)
								{
									WelnoTor.Point3D p = shape.Point;
									p.Z = _map.Elevation.GetHeightValue(new WelnoTor.Point2D(p.X, p.Y), 11);
									shape.Point = p;
								}
								int i = Points.IndexOf(SelectedPoint) + 1;
								Points.Insert(i, shape);
								_map.StoreUndoStep(this);
								SelectedPoint = shape;
								InvalidateVisual();
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Handles selection and the start of edits. A left or right press in MouseAction.None
		/// selects the line, or, for a network segment, the network together with this segment. On
		/// a selected, visible line, a press on the hover point selects it and, with the left
		/// button, starts a drag. In RangeSelection mode the hovered point sets the next end of
		/// currentLineRange.
		/// </summary>
		private void _map_PreviewMouseDown(object sender, MouseButtonEventArgs e)
		{
			if (_map == null || (_map != null && !_map.EnableInput))
			{
				return;
			}
			if (IsSelectable && (_map.EnableEdit || _map.EnableSelection))
			{
				if ((e.ChangedButton == MouseButton.Left || e.ChangedButton == MouseButton.Right) && e.ButtonState == MouseButtonState.Pressed)
				{
					// selection check
					if (_map.CurrentMouseAction == MouseAction.None)
					{
						RouteNetwork rn = ParentNetwork;
						if (rn != null)
						{
							foreach (LineObject lo in rn.RouteSegments)
							{
								if (lo.IsMouseOver)
								{
									// Pressing a segment other than the network's current one
									// switches the map to MoveMap.
									if (rn.SelectedSegment != lo)
									{
										_map.CurrentMouseAction = MouseAction.MoveMap;
									}
									rn.SelectedSegment = lo;
									rn.SelectedPoint = null;
									_map.SelectedObject = rn;
								}
							}
						}
						else
						{
							if (IsMouseOver)
							{
								_map.SelectedObject = this;
							}
						}
					}
					// edit only if selected
					if (Selected && IsVisible)
					{
						if (!movePointActive && _map.CurrentMouseAction != MouseAction.RangeSelection)
						{
							if (HoverPoint != null)
							{
								// Both buttons select the point, but only the left one starts
								// moving it. Capturing the mouse keeps move and up events coming
								// during the drag, and Handled stops the press from reaching the
								// map.
								SelectedPoint = HoverPoint;
								if (e.ChangedButton == MouseButton.Left)
								{
									movePointActive = true;
								}
								Point mousePos = e.GetPosition(_map.ObjectCanvas);
								mouseStartPos = new WelnoTor.Point2D(mousePos.X, mousePos.Y);
								CaptureMouse();
								e.Handled = true;
							}
							else if (HoverPoint == null && _map.CurrentMouseAction != MouseAction.AddPointBetween)
							{
								SelectedPoint = null;
							}
						}
						else if (movePointActive == false && _map.CurrentMouseAction == MouseAction.RangeSelection)
						{
							if (HoverPoint != null && currentLineRange != null)
							{
								int i = Points.IndexOf(HoverPoint);
								// The first click sets Start and the second sets End; if the
								// second point lies before Start, the two are swapped, so clicking
								// 8 then 3 gives 3..8. After the second click the range is
								// complete and the map returns to MoveMap.
								if (currentLineRange.Start < 0)
								{
									currentLineRange.Start = i;
								}
								else if (currentLineRange.End < 0)
								{
									if (i < currentLineRange.Start)
									{
										currentLineRange.End = currentLineRange.Start;
										currentLineRange.Start = i;
									}
									else
									{
										currentLineRange.End = i;
									}
									currentLineRange = null;
									_map.CurrentMouseAction = MouseAction.MoveMap;
								}
								_map.StoreUndoStep(this);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Updates hover state and moves a dragged point. Hit testing and dragging run only while
		/// the line is selected. Hover over the line itself is passed to the parent network, or to
		/// the map when there is no network.
		/// </summary>
		private void _map_PreviewMouseMove(object sender, MouseEventArgs e)
		{
			Point mousePos = e.GetPosition(_map.ObjectCanvas);
			WelnoTor.Point2D mousePosition = new WelnoTor.Point2D(mousePos.X, mousePos.Y);
			if (_map.EnableEdit || _map.EnableHoverInfo)
			{
				Hover = IsMouseOver;
				// handle hover objects
				if (Selected)
				{
					WayPointObject wp = null;
					// The first point in list order whose screen position lies within 8 pixels of
					// the mouse becomes the hover point. Only points that RenderEditPoints would
					// draw are tested: the first and last with ShowStartAndEndPoints, or any point
					// above the edit zoom level.
					for (int i = 0; i < _points.Count; i++)
					{
						WayPointObject p = _points[i];
						WelnoTor.Point2D pp = _map.MercatorToView(p.PointMercator);
						if (_map.PointInViewExtended(pp))
						{
							if ((ShowStartAndEndPoints && (i == 0 || i == _points.Count - 1)) || _map.ZoomLevel > Map.ShowEditPointsZoomLevel)
							{
								pp = TransformExtend.Transform(_map.GeneralTransform, pp);
								if ((pp - mousePosition).getNorm() <= 8)
								{
									wp = p;
									break;
								}
							}
						}
					}
					// The IsMouseOver flags change only when the hover point changes, clearing the
					// old point's flag before setting the new one's.
					if (HoverPoint != wp)
					{
						if (HoverPoint != null)
						{
							HoverPoint.IsMouseOver = false;
						}
						if (wp != null)
						{
							wp.IsMouseOver = true;
						}
						HoverPoint = wp;
					}
					if (SelectedPoint != null)
					{
						if (movePointActive)
						{
							// The point moves by the mouse step since the last event. The step is
							// applied in screen space and then mapped back through the inverse
							// transform to view and Mercator coordinates, so the point follows the
							// cursor under map rotation and zoom. PositionChanged marks that it
							// really moved.
							double mousePosDiffX = mouseStartPos.X - mousePos.X;
							double mousePosDiffY = mouseStartPos.Y - mousePos.Y;
							mouseStartPos = mousePosition;
							WelnoTor.Point2D p = _map.MercatorToView(SelectedPoint.PointMercator);
							Point ph = _map.GeneralTransform.Transform(new Point(p.X, p.Y));
							ph.X -= mousePosDiffX;
							ph.Y -= mousePosDiffY;
							if (mousePosDiffX != 0 || mousePosDiffY != 0)
							{
								SelectedPoint.PositionChanged = true;
							}
							ph = _map.GeneralTransform.Inverse.Transform(ph);
							WelnoTor.Point2D pn = _map.CheckWorldPixel(_map.ViewToMercator(new WelnoTor.Point2D(ph.X, ph.Y)));
							SelectedPoint.PointMercator = pn;
							PointCoordChanged(SelectedPoint, false);
						}
					}
					else
					{
						// Without a selected point no drag can continue.
						movePointActive = false;
					}
				}
				// check if line or map is hovered
				if (HoverPoint == null)
				{
					if (ParentNetwork != null)
					{
						if (IsMouseOver)
						{
							ParentNetwork.HoverObject = this;
						}
						else
						{
							if (ParentNetwork.HoverObject == this)
							{
								ParentNetwork.HoverObject = null;
							}
						}
					}
					else
					{
						if (IsMouseOver)
						{
							_map.HoverObject = this;
							// A polygon under the mouse shows the map's coordinate text for the
							// whole shape, and the handler ends there.
							if (this is PolygonObject)
							{
								_map.ShowCoordText(this);
								return;
							}
						}
						else
						{
							if (_map.HoverObject == this)
							{
								_map.HoverObject = null;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Detaches the handlers attached in AddedToMap.
		/// </summary>
		protected override void RemovedFromMap()
		{
			_map.PreviewMouseMove -= _map_PreviewMouseMove;
			_map.PreviewMouseDown -= _map_PreviewMouseDown;
			_map.PreviewMouseUp -= _map_PreviewMouseUp;
		}

		/// <summary>
		/// The element takes the map's full render size, so it can draw anywhere in map view
		/// coordinates.
		/// </summary>
		protected override Size MeasureOverride(Size constraint)
		{
			if (_map != null)
			{
				return _map.RenderSize;
			}
			return base.MeasureOverride(constraint);
		}

		protected override Size ArrangeOverride(Size arrangeBounds)
		{
			return arrangeBounds;
		}

		/// <summary>
		/// Repaints the line and lays it out over the whole map area.
		/// </summary>
		internal override void ArrangeObject()
		{
			if (_map != null)
			{
				InvalidateVisual();
				this.Arrange(new Rect(0.0, 0.0, _map.RenderSize.Width, _map.RenderSize.Height));
			}
		}

		/// <summary>
		/// Repaint requests are ignored until the line is on a map, since OnRender needs the map.
		/// </summary>
		public override void InvalidateVisual()
		{
			if (_map != null)
			{
				base.InvalidateVisual();
			}
		}

		/// <summary>
		/// Draws the range markers first, then the line split into its progress and remaining
		/// parts, then the edit markers, so later items lie on top.
		/// </summary>
		protected override void OnRender(DrawingContext dc)
		{
			base.OnRender(dc);
			if(_map != null)
			{
				Brush stroke = Stroke;
				double strokeThickness = StrokeThickness;
				if (Selected)
				{
					stroke = SelectedStroke;
					strokeThickness = SelectedStrokeThickness;
				}
				// marker lines
				foreach (LineRange r in _ranges)
				{
					// Only complete ranges inside the list are drawn, so a range with End -1, as
					// while it is being picked, draws nothing.
					if (r.Start >= 0 && r.Start < Points.Count - 1 && r.End > r.Start && r.End <= Points.Count - 1)
					{
						PathGeometry myPathGeometry = new PathGeometry();
						PolyLineSegment newLine = new PolyLineSegment();
						for (int i = r.Start; i <= r.End; i++)
						{
							WelnoTor.Point2D p = _map.MercatorToView(_points[i].PointMercator);
							newLine.Points.Add(new Point(p.X, p.Y));
						}
						if (newLine.Points.Count > 0)
						{
							myPathGeometry.Figures.Add(new PathFigure(newLine.Points[0], new List<PathSegment> { newLine }, false));
							myPathGeometry.Transform = _map.GeneralTransform;
							// A range without its own colour takes one from its type; other types
							// keep null.
							Brush markerColor = r.MarkerColor;
							if (markerColor == null)
							{
								switch (r.Type)
								{
									case LineRange.RangeType.TUNNEL:
										markerColor = Brushes.Blue;
										break;
									case LineRange.RangeType.MOUNTAIN:
										markerColor = Brushes.Red;
										break;
									case LineRange.RangeType.SPRINT:
										markerColor = Brushes.Violet;
										break;
									default:
										break;
								}
							}
							dc.DrawGeometry(null, new Pen(markerColor, LineRangeStrokeThickness) { LineJoin = StrokeLineJoin, StartLineCap = StrokeStartLineCap, EndLineCap = StrokeEndLineCap }, myPathGeometry);
						}
					}
				}
				// progress line
				bool first = true;
				// The points are split at ProgressValue, compared with each waypoint's Distance.
				// Points before it go into line, drawn with ProgressStroke, and the rest go into
				// progressLine, drawn with the normal stroke. At the first point past it, a cut
				// point is added that ends one part and starts the other.
				bool firstPoint = true;
				PathGeometry progressPathGeometry = new PathGeometry();
				PathGeometry pathGeometry = new PathGeometry();
				PolyLineSegment progressLine = new PolyLineSegment();
				PolyLineSegment line = new PolyLineSegment();
				Point startPoint = new Point();
				Point newPoint = new Point();
				double dist = 0.0;
				double prevDist = 0.0;
				double distFromStart = 0.0;
				WelnoTor.Point2D startPointPos = new WelnoTor.Point2D();
				foreach (WayPointObject wpo in _points)
				{
					WelnoTor.Point2D p = _map.MercatorToView(wpo.PointMercator);
					if (first)
					{
						startPointPos = p;
						startPoint = new Point(p.X, p.Y);
						distFromStart = wpo.Distance;
						first = false;
					}
					else
					{
						// prevDist is the length of the segment that ends at this point, and dist
						// is this point's distance value. For the first point dist is still 0, so
						// that point goes to the progress part whenever ProgressValue is positive.
						prevDist = wpo.Distance - distFromStart;
						dist = wpo.Distance;
						distFromStart = wpo.Distance;
					}
					if (dist < ProgressValue)
					{
						line.Points.Add(new Point(p.X, p.Y));
					}
					else
					{
						if (firstPoint)
						{
							if (ProgressValue > 0.0 && prevDist > 0.0 && dist > 0.0)
							{
								// d is negative, so the cut point moves back from p toward the
								// previous point. Example: previous point at 100, this point at
								// 150, ProgressValue 120. Then prevDist is 50 and d is -30, so the
								// cut lies 60% back from p, 20 along the segment.
								double d = ProgressValue - dist;
								WelnoTor.Vector2D pointAdd = (p - startPointPos) * (d / prevDist);
								WelnoTor.Point2D newP = p + pointAdd;
								newPoint = new Point(newP.X, newP.Y);
								line.Points.Add(newPoint);
								progressLine.Points.Add(newPoint);
							}
							else
							{
								// When no cut point can be computed, as with ProgressValue 0, the
								// remaining part starts at this point.
								newPoint = new Point(p.X, p.Y);
							}
							firstPoint = false;
						}
						progressLine.Points.Add(new Point(p.X, p.Y));
					}
					startPointPos = p;
				}
				if (progressLine.Points.Count > 0)
				{
					pathGeometry.Figures.Add(new PathFigure(newPoint, new List<PathSegment> { progressLine }, false));
				}
				if (line.Points.Count > 0)
				{
					progressPathGeometry.Figures.Add(new PathFigure(startPoint, new List<PathSegment> { line }, false));
				}
				pathGeometry.Transform = _map.GeneralTransform;
				progressPathGeometry.Transform = _map.GeneralTransform;
				dc.DrawGeometry(null, new Pen(ProgressStroke, strokeThickness) { LineJoin = StrokeLineJoin, StartLineCap = StrokeStartLineCap, EndLineCap = StrokeEndLineCap }, progressPathGeometry);
				dc.DrawGeometry(null, new Pen(stroke, strokeThickness) { LineJoin = StrokeLineJoin, StartLineCap = StrokeStartLineCap, EndLineCap = StrokeEndLineCap }, pathGeometry);
				// edit points
				RenderEditPoints(dc);
			}
		}

		/// <summary>
		/// Draws a 16-pixel marker for each point that hit testing in mouse move would also
		/// consider, only while the line is selected and selectable and editing is on. Each marker
		/// is rotated with the map and given the direction to the next point.
		/// </summary>
		protected void RenderEditPoints(DrawingContext dc)
		{
			if (Selected && IsSelectable && _map.EnableEdit)
			{
				WelnoTor.Vector2D dir = new WelnoTor.Vector2D();
				double size = 16;
				Transform rot = new RotateTransform(_map.MapPanel.Rotation.Angle, size / 2.0, size / 2.0);
				for (int i = 0; i < _points.Count; i++)
				{
					WayPointObject p = _points[i];
					WelnoTor.Point2D pp = _map.MercatorToView(p.PointMercator);
					// test point inside screen extended the rendersize by a factor
					if (_map.PointInViewExtended(pp))
					{
						if ((ShowStartAndEndPoints && (i == 0 || i == _points.Count - 1)) || _map.ZoomLevel > Map.ShowEditPointsZoomLevel)
						{
							// The last point has no next point and keeps the direction left from
							// the previously drawn point.
							if (i < _points.Count - 1)
							{
								dir = _map.MercatorToView(_points[i + 1].PointMercator) - pp;
							}
							p.WayPointDirection = dir.getNormalized();
							LineRange pr = GetRangeFromPoint(i);
							// Fill order: a covering range's colour, or the start and end fills
							// when no range covers the point. The selected fill and outline, or
							// the hover fill, then override it.
							Brush fill = EditPointFill;
							Brush strokePoint = EditPointStroke;
							double strokeThicknessPoint = EditPointStrokeThickness;
							if (pr != null)
							{
								fill = pr.MarkerColor;
							}
							else if (ShowStartAndEndPoints)
							{
								if (i == 0)
								{
									fill = StartEditPointFill;
								}
								else if (i == _points.Count - 1)
								{
									fill = EndEditPointFill;
								}
							}
							if (p.Selected)
							{
								strokePoint = EditPointSelectedStroke;
								fill = EditPointSelectedFill;
								strokeThicknessPoint = EditPointSelectedStrokeThickness;
							}
							else if (p.IsMouseOver)
							{
								fill = EditPointHoverFill;
							}
							p.Render(dc, TransformExtend.Transform(_map.GeneralTransform, pp), fill, strokePoint, strokeThicknessPoint, size, rot, _map.MapPanel.Rotation.Angle);
						}
					}
				}
			}
		}

		/// <summary>
		/// Recomputes length and height statistics from scratch. Lengths are summed from UTM 2D
		/// distances between neighbours and stored per point as DistanceFromStart. Climb and
		/// descent add up the positive and negative height steps. A line with fewer than two points
		/// gets every value set to 0.
		/// </summary>
		protected override void CalcLength()
		{
			double maxH = double.MinValue;
			double minH = double.MaxValue;
			double minZ = double.MaxValue;
			double maxZ = double.MinValue;
			double up = 0.0;
			double down = 0.0;
			bool first = true;
			double length = 0;
			if (_points.Count <= 1)
			{
				HeightUp = HeightDown = HeightDifference = MinPitch = MaxPitch = 0.0;
				Length = 0.0;
				return;
			}
			else
			{
				// The UTM zone follows the first point, so distances are measured in that zone.
				UTMZone = WelnoTor.CoordConvert.getZoneFromGeo(_points[0].PointGeo2D);
			}
			length = 0.0;
			Points[0].DistanceFromStart = 0.0;
			for (int i = 1; i < Points.Count; i++)
			{
				WelnoTor.Point2D p2D = Points[i].PointUTM2D;
				WelnoTor.Point2D p2DOld = Points[i - 1].PointUTM2D;
				double addLength = (p2D - p2DOld).getNorm();
				length += addLength;
				Points[i].DistanceFromStart = length;

				WelnoTor.Point3D p3D = Points[i].Point;
				WelnoTor.Point3D p3DOld = Points[i - 1].Point;
				// Minimum and maximum heights are taken from the start point of each segment; the
				// last point is checked after the loop.
				if (p3DOld.Z > maxZ)
				{
					maxZ = p3DOld.Z;
				}
				if (p3DOld.Z < minZ)
				{
					minZ = p3DOld.Z;
				}
				double dz = p3DOld.Z - p3D.Z;
				if (dz > 0)
				{
					down += dz;
				}
				else
				{
					up += p3D.Z - p3DOld.Z;
				}
				// Pitch is taken only over segments longer than 0.01, so points at almost the same
				// place do not give huge slopes. Example: a rise of 3 over 50 gives 0.06, stored
				// as MaxPitch 6.0 if it is the largest.
				if(addLength > 0.01)
				{
					double h = (p3D.Z - p3DOld.Z) / addLength;
					if(first)
					{
						minH = maxH = h;
						first = false;
					}
					if (h > maxH)
					{
						maxH = h;
					}
					if (h < minH)
					{
						minH = h;
					}
				}
			}
			if (Points.Last().Point.Z > maxZ)
			{
				maxZ = Points.Last().Point.Z;
			}
			if (Points.Last().Point.Z < minZ)
			{
				minZ = Points.Last().Point.Z;
			}
			MaxPitch = Math.Round(100.0 * maxH, 1);
			MinPitch = Math.Round(100.0 * minH, 1);
			HeightDifference = Math.Round(maxZ - minZ);
			HeightUp = Math.Round(up);
			HeightDown = Math.Round(down);
			// Legs receive the new length divided by 1000, kilometres for UTM metres, and only
			// when it differs from the last computed length.
			if (lastLength != length)
			{
				lastLength = length;
				foreach (LineLeg lg in Legs)
				{
					lg.MaxDistance = length / 1000.0;
				}
			}
			Length = Math.Round(length, 1);
		}

		/// <summary>
		/// Starts a new set of pending changes. The lists are replaced rather than emptied, so
		/// lists already passed to an undo state by DoStore are not changed by this method.
		/// </summary>
		internal override void ClearChangedValues()
		{
			base.ClearChangedValues();
			ChangedRanges = new List<UndoObjectListState>();
			foreach (WayPointObject p in _points)
			{
				p.ClearChangedValues();
			}
			ChangedPoints = new List<UndoObjectListState>();
		}

		/// <summary>
		/// Packages the property changes and the queued range and point entries as one undo state.
		/// </summary>
		internal override UndoState DoStore()
		{
			return new LineObjectUndoState(ChangedValues, ChangedRanges, ChangedPoints);
		}

		/// <summary>
		/// Undoes a stored state. It restores the recorded properties, then replays the point and
		/// range entries from last to first, doing the opposite of each: an insert is removed, a
		/// removal is inserted back at its index, a replaced list is restored whole, and a change
		/// writes the saved values back.
		/// </summary>
		internal override void DoRestore(UndoState state)
		{
			foreach (KeyValuePair<UndoProperties, object> e in state.Properties)
			{
				switch (e.Key)
				{
					case UndoProperties.StartPointID:
						{
							StartPointID = (int)e.Value;
						}
						break;
					case UndoProperties.EndPointID:
						{
							EndPointID = (int)e.Value;
						}
						break;
					case UndoProperties.LineRangeStrokeThickness:
						{
							LineRangeStrokeThickness = (double)e.Value;
						}
						break;
					case UndoProperties.ShowStartAndEndPoints:
						{
							ShowStartAndEndPoints = (bool)e.Value;
						}
						break;
				}
			}
			if (state is LineObjectUndoState mt)
			{
				for (int i = mt.Points.Count - 1; i >= 0; i--)
				{
					UndoObjectListState ch = mt.Points[i];
					switch (ch.Operation)
					{
						case UndoObjectListOperation.Add:
						case UndoObjectListOperation.Insert:
							Points.RemoveAt(ch.Index);
							break;
						case UndoObjectListOperation.Remove:
							Points.Insert(ch.Index, ch.Object as WayPointObject);
							break;
						// A ReplacedList entry holds the complete list saved by Simplify,
						// Rasterize or Reverse.
						case UndoObjectListOperation.ReplacedList:
							_points.Clear();
							foreach (WayPointObject p in (List<WayPointObject>)ch.Object)
							{
								_points.Add(p);
							}
							break;
						case UndoObjectListOperation.Changed:
							WayPointObject wp = ch.Object as WayPointObject;
							foreach (KeyValuePair<UndoProperties, object> e in ch.Properties)
							{
								switch (e.Key)
								{
									case UndoProperties.Caption:
										wp.Caption = (string)e.Value;
										break;
									case UndoProperties.Point:
										wp.Point = (WelnoTor.Point3D)e.Value;
										break;
									case UndoProperties.Time:
										wp.Time = (DateTime)e.Value;
										break;
									case UndoProperties.Distance:
										wp.Distance = (double)e.Value;
										break;
									case UndoProperties.Speed:
										wp.Speed = (double)e.Value;
										break;
									case UndoProperties.ShapeType:
										break;
								}
							}
							break;
					}
				}
				for (int i = mt.Ranges.Count - 1; i >= 0; i--)
				{
					UndoObjectListState ch = mt.Ranges[i];
					switch (ch.Operation)
					{
						case UndoObjectListOperation.Add:
						case UndoObjectListOperation.Insert:
							_ranges.RemoveAt(ch.Index);
							break;
						case UndoObjectListOperation.Remove:
							_ranges.Insert(ch.Index, ch.Object as LineRange);
							break;
						case UndoObjectListOperation.Changed:
							LineRange ro = ch.Object as LineRange;
							foreach (KeyValuePair<UndoProperties, object> e in ch.Properties)
							{
								switch (e.Key)
								{
									case UndoProperties.Start:
										{
											ro.Start = (int)e.Value;
										}
										break;
									case UndoProperties.End:
										{
											ro.End = (int)e.Value;
										}
										break;
									case UndoProperties.Type:
										{
											ro.Type = (int)e.Value;
										}
										break;
									case UndoProperties.MarkerColor:
										{
											ro.MarkerColor = (Brush)e.Value;
										}
										break;
								}
							}
							break;
					}
				}
				InvalidateVisual();
			}
		}
	}
}
