/*
 * Builds the data behind a height, inclination and speed chart for the selected line, plus the
 * axis ranges and the visible distance window that the chart binds to. Line events, smoothing
 * settings and TreadmillHeights only set NeedUpdate. A polling loop started in the constructor
 * then runs UpdateData on a background task. UpdateData resamples a copy of the points, flattens
 * tunnel ranges, optionally smooths, and derives per-point distance, height, inclination and speed
 * plus range strips. It then calls UpdateChartScaling and updateChartXScaling, which the zoom and
 * scroll members also drive. TreadmillHeights is the only path that writes heights back to the
 * line's own points.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using WelnoTor;
using PELLERIX.Maps.GeoObjects;

namespace PELLERIX.Maps
{
	/// <summary>
	/// HeightProfile
	/// </summary>
	public class HeightProfile : Common.PropertyNotifyBase
	{
		/// <summary>
		/// One sample of the chart, made for every resampled waypoint by UpdateData: Distance in km
		/// from the line start, Height in the units of Point.Z, Inclination in percent and Speed in
		/// km/h; DateTime is set only when the waypoint carried a time.
		/// </summary>
		public class ChartDataPoint
		{
			public DateTime? DateTime { get; set; }

			public double Distance { get; set; }

			public double Height { get; set; }

			public double Inclination { get; set; }

			public double Speed { get; set; }
		}

		/// <summary>
		/// A shaded span on the distance axis for one LineRange, with Start and End in km taken
		/// from the chart points at the range's resampled indices.
		/// </summary>
		public class RangeStrip
		{
			public double Start { get; set; }

			public double End { get; set; }

			public String Name { get; set; }

			public Brush Color { get; set; }
		}

		private LineObject _selectedLineObject = null;
		private bool _smoothing = true;
		/// <summary>
		/// Passed to WelnoTor.heightSmoothing as the filter width when Smoothing is on.
		/// </summary>
		private double _filterWidth = 300;
		/// <summary>
		/// The setter moves every event subscription from the old line to the new one, so only the
		/// selected line's geometry, point, leg and range changes mark the profile for a rebuild.
		/// </summary>
		public LineObject SelectedLineObject
		{
			get { return _selectedLineObject; }
			set
			{
				if (_selectedLineObject != value)
				{
					if (_selectedLineObject != null)
					{
						_selectedLineObject.OnGeometryChanged -= this._selectedLineObject_OnGeometryChanged;
						_selectedLineObject.Points.CollectionChanged -= this.Points_CollectionChanged;
						_selectedLineObject.Legs.CollectionChanged -= this.Legs_CollectionChanged;
						_selectedLineObject.Ranges.CollectionChanged -= this.Ranges_CollectionChanged;
						_selectedLineObject.OnRangeChanged -= this._selectedLineObject_OnRangeChanged;
					}

					_selectedLineObject = value;

					if (_selectedLineObject != null)
					{
						_selectedLineObject.OnGeometryChanged += this._selectedLineObject_OnGeometryChanged;
						_selectedLineObject.Points.CollectionChanged += this.Points_CollectionChanged;
						_selectedLineObject.Legs.CollectionChanged += this.Legs_CollectionChanged;
						_selectedLineObject.Ranges.CollectionChanged += this.Ranges_CollectionChanged;
						_selectedLineObject.OnRangeChanged += this._selectedLineObject_OnRangeChanged;
					}

					OnPropertyChanged("SelectedLineObject", false);
					OnPropertyChanged("HasSelectedLineObject", false);

					NeedUpdate = true;
				}

			}
		}

		public bool HasSelectedLineObject { get { return _selectedLineObject != null; } }

		/// <summary>
		/// These handlers only raise NeedUpdate; the rebuild runs on the background loop, so a
		/// burst of edits within one 50 ms poll is coalesced into a single UpdateData pass.
		/// </summary>
		private void _selectedLineObject_OnRangeChanged(object sender, RoutedEventArgs e)
		{
			NeedUpdate = true;
		}

		private void Ranges_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			NeedUpdate = true;
		}

		private void Legs_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			NeedUpdate = true;
		}

		private void Points_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			NeedUpdate = true;
		}

		private void _selectedLineObject_OnGeometryChanged(object sender, RoutedEventArgs e)
		{
			NeedUpdate = true;
		}

		public bool Smoothing
		{
			get { return _smoothing; }
			set
			{
				if (_smoothing != value)
				{
					_smoothing = value;
					OnPropertyChanged("Smoothing", false);
					NeedUpdate = true;
				}
			}
		}

		/// <summary>
		/// Unlike Smoothing, assigning the same value still triggers a rebuild.
		/// </summary>
		public double FilterWidth
		{
			get { return _filterWidth; }
			set
			{
				_filterWidth = value;
				OnPropertyChanged("FilterWidth", false);
				NeedUpdate = true;
			}
		}

		/// <summary>
		/// UpdateData replaces this list as a whole rather than editing it, so a binding gets one
		/// change notification per rebuild.
		/// </summary>
		private List<ChartDataPoint> _ChartDataPoints = new List<ChartDataPoint>();
		public List<ChartDataPoint> ChartDataPoints
		{
			get{return _ChartDataPoints;}
			private set
			{
				this._ChartDataPoints = value;
				OnPropertyChanged("ChartDataPoints", false);
			}
		}

		private List<RangeStrip> _ChartRangeStrips = new List<RangeStrip>();
		public List<RangeStrip> ChartRangeStrips
		{
			get { return _ChartRangeStrips; }
			private set
			{
				this._ChartRangeStrips = value;
				OnPropertyChanged("ChartRangeStrips", false);
			}
		}

		/// <summary>
		/// These collectors are filled during UpdateData and read by UpdateChartScaling; the height
		/// collector is given WelnoTor's no-elevation marker as its ExcludeValue.
		/// </summary>
		private Common.AvMinMax _AvMinMaxHeight = new Common.AvMinMax() { ExcludeValue = WelnoTor.WelnoTor.NO_ELEVATION_VALUE };
		public Common.AvMinMax AvMinMaxHeight { get { return _AvMinMaxHeight; } }

		private Common.AvMinMax _AvMinMaxPitch = new Common.AvMinMax();
		public Common.AvMinMax AvMinMaxPitch { get { return _AvMinMaxPitch; } }

		private Common.AvMinMax _AvMinMaxSpeed = new Common.AvMinMax();
		public Common.AvMinMax AvMinMaxSpeed { get { return _AvMinMaxSpeed; } }

		private double _LineLength = 0;
		public double LineLength
		{
			get { return _LineLength; }
			private set
			{
				this._LineLength = value;
				OnPropertyChanged("LineLength", false);
			}
		}

		/// <summary>
		/// Each getter returns a fresh RelayCommand, and the can-execute predicates block every
		/// command while no line is selected.
		/// </summary>
		public ICommand TreadmillHeightsCommand
		{
			get
			{
				return new Common.RelayCommand((param) => this.TreadmillHeights(), (param) => SelectedLineObject != null);
			}
		}

		public ICommand ZoomInCommand
		{
			get
			{
				return new Common.RelayCommand((param) => this.ZoomIn(), (param) => this.CanZoomIn());
			}
		}

		public ICommand ZoomOutCommand
		{
			get
			{
				return new Common.RelayCommand((param) => this.ZoomOut(), (param) => this.CanZoomOut());
			}
		}



		private bool _NeedUpdate = false;
		/// <summary>
		/// Dirty flag shared between the UI-side setters and the background loop in ExecuteUpdate,
		/// which clears it and then rebuilds.
		/// </summary>
		public bool NeedUpdate
		{
			get { return _NeedUpdate; }
			set
			{
				_NeedUpdate = value;
				OnPropertyChanged("NeedUpdate", false);
			}
		}


		private double _ChartMinHeight = 0;
		public double ChartMinHeight
		{
			get { return _ChartMinHeight; }
			private set
			{
				this._ChartMinHeight = value;
				OnPropertyChanged("ChartMinHeight", false);
			}
		}

		private double _ChartMaxHeight = 8500;
		public double ChartMaxHeight
		{
			get { return _ChartMaxHeight; }
			private set
			{
				this._ChartMaxHeight = value;
				OnPropertyChanged("ChartMaxHeight", false);
			}
		}

		private double _ChartHeightInterval = 1000;
		public double ChartHeightInterval
		{
			get { return _ChartHeightInterval; }
			private set
			{
				this._ChartHeightInterval = value;
				OnPropertyChanged("ChartHeightInterval", false);
			}
		}

		private double _ChartMinPitch = -10;
		public double ChartMinPitch
		{
			get { return _ChartMinPitch; }
			private set
			{
				this._ChartMinPitch = value;
				OnPropertyChanged("ChartMinPitch", false);
			}
		}

		private double _ChartMaxPitch = 10;
		public double ChartMaxPitch
		{
			get { return _ChartMaxPitch; }
			private set
			{
				this._ChartMaxPitch = value;
				OnPropertyChanged("ChartMaxPitch", false);
			}
		}

		private double _ChartPitchInterval = 1;
		public double ChartPitchInterval
		{
			get { return _ChartPitchInterval; }
			private set
			{
				this._ChartPitchInterval = value;
				OnPropertyChanged("ChartPitchInterval", false);
			}
		}

		private String _ChartPitchFormat = "F0";
		public String ChartPitchFormat
		{
			get { return _ChartPitchFormat; }
			private set
			{
				this._ChartPitchFormat = value;
				OnPropertyChanged("ChartPitchFormat", false);
			}
		}

		private double _ChartMinSpeed = 0;
		public double ChartMinSpeed
		{
			get { return _ChartMinSpeed; }
			private set
			{
				this._ChartMinSpeed = value;
				OnPropertyChanged("ChartMinSpeed", false);
			}
		}

		private double _ChartMaxSpeed = 30;
		public double ChartMaxSpeed
		{
			get { return _ChartMaxSpeed; }
			private set
			{
				this._ChartMaxSpeed = value;
				OnPropertyChanged("ChartMaxSpeed", false);
			}
		}

		private double _ChartSpeedInterval = 5;
		public double ChartSpeedInterval
		{
			get { return _ChartSpeedInterval; }
			private set
			{
				this._ChartSpeedInterval = value;
				OnPropertyChanged("ChartSpeedInterval", false);
			}
		}

		private bool _ChartSpeedVisible = false;
		public bool ChartSpeedVisible
		{
			get { return _ChartSpeedVisible; }
			private set
			{
				this._ChartSpeedVisible = value;
				OnPropertyChanged("ChartSpeedVisible", false);
			}
		}

		private String _ChartSpeedFormat = "F0";
		public String ChartSpeedFormat
		{
			get { return _ChartSpeedFormat; }
			private set
			{
				this._ChartSpeedFormat = value;
				OnPropertyChanged("ChartSpeedFormat", false);
			}
		}


		/// <summary>
		/// These setters are public, but updateChartXScaling overwrites both values on every
		/// scroll, zoom or rebuild.
		/// </summary>
		private double _ChartMinDistance = 0;
		public double ChartMinDistance
		{
			get { return _ChartMinDistance; }
			set
			{
				this._ChartMinDistance = value;
				OnPropertyChanged("ChartMinDistance", false);
			}
		}

		private double _ChartMaxDistance = 10;
		public double ChartMaxDistance
		{
			get { return _ChartMaxDistance; }
			set
			{
				this._ChartMaxDistance = value;
				OnPropertyChanged("ChartMaxDistance", false);
			}
		}

		private double _ChartDistanceInterval = 1;
		public double ChartDistanceInterval
		{
			get { return _ChartDistanceInterval; }
			private set
			{
				this._ChartDistanceInterval = value;
				OnPropertyChanged("ChartDistanceInterval", false);
			}
		}

		private String _ChartDistanceFormat = "F0";
		public String ChartDistanceFormat
		{
			get { return _ChartDistanceFormat; }
			private set
			{
				this._ChartDistanceFormat = value;
				OnPropertyChanged("ChartDistanceFormat", false);
			}
		}

		/// <summary>
		/// The setter re-derives the scroll range and the visible window through UpdateScrolling;
		/// UpdateScrolling writes the field directly when it has to correct the factor.
		/// </summary>
		private double _chartZoomFactor = 1;
		public double ChartZoomFactor
		{
			get { return _chartZoomFactor; }
			set
			{
				_chartZoomFactor = value;
				OnPropertyChanged("ChartZoomFactor", false);
				UpdateScrolling();
			}
		}

		private double _ChartXScrollValue = 0;
		/// <summary>
		/// Left edge of the visible window in km; the setter immediately recomputes the distance
		/// axis.
		/// </summary>
		public double ChartXScrollValue
		{
			get { return _ChartXScrollValue; }
			set
			{
				this._ChartXScrollValue = value;
				OnPropertyChanged("ChartXScrollValue", false);
				updateChartXScaling();
			}
		}

		private double _ChartXScrollMax = 10;
		public double ChartXScrollMax
		{
			get { return _ChartXScrollMax; }
			private set
			{
				this._ChartXScrollMax = value;
				OnPropertyChanged("ChartXScrollMax", false);
			}
		}

		private double _ChartXScrollLarge = 1;
		public double ChartXScrollLarge
		{
			get { return _ChartXScrollLarge; }
			private set
			{
				this._ChartXScrollLarge = value;
				OnPropertyChanged("ChartXScrollLarge", false);
			}
		}

		private double _ChartXScrollThumbLength = 1;
		public double ChartXScrollThumbLength
		{
			get { return _ChartXScrollThumbLength; }
			private set
			{
				this._ChartXScrollThumbLength = value;
				OnPropertyChanged("ChartXScrollThumbLength", false);
			}
		}

		/// <summary>
		/// _terminate ends the loop in ExecuteUpdate, and _terminated is false while that loop
		/// runs.
		/// </summary>
		private bool _terminated = true;
		private bool _terminate = false;
		/// <summary>
		/// The polling loop starts as a long-running task at construction, so the NeedUpdate raised
		/// by the first SelectedLineObject assignment is picked up within about 50 ms.
		/// </summary>
		public HeightProfile()
		{
			System.Threading.Tasks.Task.Factory.StartNew(this.ExecuteUpdate, System.Threading.Tasks.TaskCreationOptions.LongRunning);
		}

		/// <summary>
		/// Takes each index pair (start, end) in importantIndex and replaces the heights of the
		/// points strictly between them with a straight line from the start height to the end
		/// height, weighted by 2D UTM distance along the path. Example: heights 100 and 130 over
		/// 300 m; a point 100 m in gets pos 1/3 and height 110. Pairs with a negative, out-of-range
		/// or non-increasing index are skipped, and the endpoints keep their heights. UpdateData
		/// calls it with the tunnel ranges.
		/// </summary>
		public static void IncludeBridges(List<Object> points, List<int> importantIndex)
		{

			if (points.Count <= 1)
			{
				return;
			}

			CoordConvert.getZoneFromGeo((points[0] as WayPointObject).PointGeo2D);

			for (int i = 0; i < importantIndex.Count; i += 2)
			{
				int start = importantIndex[i];
				int end = importantIndex[i + 1];
				if (start > -1 && end > -1 && start < points.Count && end < points.Count && end > start)
				{
					double height1 = (points[start] as WayPointObject).Point.Z;
					double height2 = (points[end] as WayPointObject).Point.Z;

					// length
					double length = 0.0;
					// The total path length is measured first, so the second walk can compute each
					// inner point's fraction pos.
					for (int ix = start + 1; ix <= end; ix++)
					{
						Point2D p1 = (points[ix - 1] as WayPointObject).PointUTM2D;
						Point2D p2 = (points[ix] as WayPointObject).PointUTM2D;
						length += (p2 - p1).getNorm();

					}
					double distance = 0;
					for (int ix = start + 1; ix < end; ix++)
					{
						Point2D p1 = (points[ix - 1] as WayPointObject).PointUTM2D;
						Point2D p2 = (points[ix] as WayPointObject).PointUTM2D;

						distance += (p2 - p1).getNorm();
						double pos = distance / length;

						// The point is read, changed and assigned back through the Point setter.
						Point3D point = (points[ix] as WayPointObject).Point;

						point.Z = height1 * (1.0 - pos) + height2 * pos;
						(points[ix] as WayPointObject).Point = point;
					}

				}
			}

		}


		/// <summary>
		/// Rebuilds the whole chart from a copy of the selected line's points, leaving the line's
		/// own points untouched. Results go into local lists and are published only at the end, and
		/// then the axes are rescaled.
		/// </summary>
		private void UpdateData()
		{
			List<ChartDataPoint> lChartDataPoints = new List<ChartDataPoint>();
			List<RangeStrip> lChartRangeStrips = new List<RangeStrip>();

			this.AvMinMaxHeight.Clear();
			this.AvMinMaxPitch.Clear();
			this.AvMinMaxSpeed.Clear();

			double lLineLength = 0;

			if (this.SelectedLineObject != null && this.SelectedLineObject.Points.Count > 0)
			{
				List<Object> lWayPoints = new List<Object>();
				for (int i = 0; i < this.SelectedLineObject.Points.Count; i++)
				{
					lWayPoints.Add(new WayPointObject(this.SelectedLineObject.Points[i]));
				}

				// determine important index
				List<int> lImportantIndex = new List<int>();
				// Collects the start and end of every range that has both set, in range order. The
				// two later loops repeat the same filter and order and walk this list two entries
				// per range with k.
				for (int i = 0; i < this.SelectedLineObject.Ranges.Count; i++)
				{
					LineRange r = this.SelectedLineObject.Ranges[i];
					if (r.Start > -1 && r.End > -1)
					{
						lImportantIndex.Add(r.Start);
						lImportantIndex.Add(r.End);
					}
				}

				// After this resampling, the pairs in lImportantIndex are read as indices into the
				// resampled lWayPoints list, not into the line's original points.
				WelnoTor.WelnoTor.rasterize(lWayPoints, "Point", 40, true, lImportantIndex);

				List<int> lBridgeIndex = new List<int>();

				int k = 0;
				// Picks out only the TUNNEL pairs for IncludeBridges; other ranges just move k
				// past their pair.
				for (int i = 0; i < this.SelectedLineObject.Ranges.Count; i++)
				{
					LineRange r = this.SelectedLineObject.Ranges[i];
					if (r.Start > -1 && r.End > -1)
					{
						if (r.Type == LineRange.RangeType.TUNNEL)
						{
							lBridgeIndex.Add(lImportantIndex[k]);
							k++;
							lBridgeIndex.Add(lImportantIndex[k]);
							k++;
						}
						else
						{
							k += 2;
						}
					}
				}


				// Waypoints without a ParentLine are attached to the selected line, their Point is
				// reassigned through its setter, and their Speed is copied from the preceding
				// waypoint.
				for (int i = 0; i < lWayPoints.Count; i++)
				{
					WayPointObject wp = lWayPoints[i] as WayPointObject;
					if (wp.ParentLine == null)
					{
						wp.ParentLine = this.SelectedLineObject;

						wp.Point = wp.Point;
						wp.Speed = (lWayPoints[i - 1] as WayPointObject).Speed;
					}
				}

				// Tunnel heights are interpolated before smoothing, so the filter works on the
				// flattened profile.
				IncludeBridges(lWayPoints, lBridgeIndex);


				if (this.Smoothing)
				{
					WelnoTor.WelnoTor.heightSmoothing(lWayPoints, "Point", this.FilterWidth);
				}

				lLineLength = 0;
				double lInclination = 0;
				double? lSpeed = null;
				DateTime? lLastTime = null;

				// Seed height for the fallbacks below: a missing or NaN first height becomes 0.
				double lHeight = (lWayPoints[0] as WayPointObject).Point.Z;
				if (Double.IsNaN(lHeight) || lHeight == WelnoTor.WelnoTor.NO_ELEVATION_VALUE)
				{
					lHeight = 0.0;
				}


				// One chart point per segment, placed at the segment start. Segments of 0.01 m or
				// less keep the previous inclination and height. A missing end height falls back
				// to the start height, giving 0 % inclination. Example: a 5 m rise over 200 m
				// gives 5 / 200 * 100 = 2.5 %.
				for (int i = 1; i < lWayPoints.Count; i++)
				{
					WayPointObject lWayPointStart = lWayPoints[i - 1] as WayPointObject;
					WayPointObject lWayPointEnd = lWayPoints[i] as WayPointObject;


					Point2D p1 = lWayPointEnd.PointUTM2D;
					Point2D p0 = lWayPointStart.PointUTM2D;
					double lLength = (p1 - p0).getNorm();

					double lStartHeight = lHeight;
					double lEndHeight = lHeight;
					if (lLength > 0.01)
					{
						lStartHeight = lWayPointStart.Point.Z;
						if (Double.IsNaN(lStartHeight) || lStartHeight == WelnoTor.WelnoTor.NO_ELEVATION_VALUE)
						{
							lStartHeight = lHeight;
						}
						lEndHeight = lWayPointEnd.Point.Z;
						if (Double.IsNaN(lEndHeight) || lEndHeight == WelnoTor.WelnoTor.NO_ELEVATION_VALUE)
						{
							lEndHeight = lStartHeight;
						}

						lInclination = (lEndHeight - lStartHeight) / lLength * 100.0;
					}

					this.AvMinMaxHeight.addValue(lStartHeight);
					this.AvMinMaxPitch.addValue(lInclination);

					ChartDataPoint lChartPoint = new ChartDataPoint() { Distance = lLineLength, Height = lStartHeight, Inclination = lInclination };

					if (lWayPointStart.Time != null)
					{
						lChartPoint.DateTime = lWayPointStart.Time.Value;
					}

					if (lWayPointEnd.Time != null)
					{
						lLastTime = lWayPointEnd.Time.Value;
					}

					// Speed in km/h from m/s: 100 m in 20 s is 5 m/s, or 18 km/h. A null or
					// non-positive time span keeps the last speed.
					if (lWayPointStart.Time != null && lWayPointEnd.Time != null)
					{
						double lSeconds = (lWayPointEnd.Time.Value - lWayPointStart.Time.Value).TotalSeconds;
						if (lSeconds > 0)
						{
							lSpeed = (lLength / lSeconds) * 3.6; // km/h
						}
					}

					if (lSpeed != null)
					{
						this.AvMinMaxSpeed.addValue(lSpeed.Value);
						lChartPoint.Speed = lSpeed.Value;
					}
					lChartDataPoints.Add(lChartPoint);

					// Distance accumulates in km, while the UTM segment length is in metres.
					lLineLength = lLineLength + lLength / 1000.0;
					lHeight = lEndHeight;
				}

				// A closing point at the line end gives exactly one chart point per resampled
				// waypoint, so the range indices line up with lChartDataPoints.
				this.AvMinMaxHeight.addValue(lHeight);
				this.AvMinMaxPitch.addValue(lInclination);

				ChartDataPoint lLastPoint = new ChartDataPoint() { Distance = lLineLength, Height = lHeight, Inclination = lInclination };

				if (lLastTime != null)
				{
					lLastPoint.DateTime = lLastTime.Value;
				}

				if (lSpeed != null)
				{
					this.AvMinMaxSpeed.addValue(lSpeed.Value);
					lLastPoint.Speed = lSpeed.Value;
				}
				lChartDataPoints.Add(lLastPoint);

				// The speeds collected above are discarded; the loop below recomputes every Speed
				// and refills the collector.
				this.AvMinMaxSpeed.Clear();

				// Each point's speed runs from the nearest earlier timed point to the point's own
				// time. If the point has no time, the next later point whose time is after that
				// earlier one is used instead. Example: timed points at 2.0 km, 10:00:00 and at
				// 2.5 km, 10:02:00 give 0.5 km in 120 s, or 15 km/h. Points with no usable pair
				// get speed 0 and are not counted in AvMinMaxSpeed.
				for (int i = 0; i < lChartDataPoints.Count; i++)
				{
					DateTime? lPrevTime = null;

					DateTime? lNextTime = lChartDataPoints[i].DateTime;
					double lPrevDistance = 0;
					double lNextDistance = lChartDataPoints[i].Distance;

					for (int j = i - 1; j >= 0; j--)
					{
						if (lChartDataPoints[j].DateTime != null)
						{
							lPrevTime = lChartDataPoints[j].DateTime.Value;
							lPrevDistance = lChartDataPoints[j].Distance;
							break;
						}
					}

					if (lPrevTime != null && lNextTime == null)
					{
						for (int j = i + 1; j < lChartDataPoints.Count; j++)
						{
							if (lChartDataPoints[j].DateTime != null)
							{
								if (lChartDataPoints[j].DateTime.Value > lPrevTime.Value)
								{
									lNextTime = lChartDataPoints[j].DateTime.Value;
									lNextDistance = lChartDataPoints[j].Distance;
									break;
								}
							}
						}
					}

					if (lPrevTime != null && lNextTime != null && lNextTime.Value > lPrevTime.Value)
					{
						double lSeconds = (lNextTime.Value - lPrevTime.Value).TotalSeconds;
						double lLength = (lNextDistance - lPrevDistance) * 1000.0;
						lChartDataPoints[i].Speed = lLength / lSeconds * 3.6;
						this.AvMinMaxSpeed.addValue(lChartDataPoints[i].Speed);
					}
					else
					{
						lChartDataPoints[i].Speed = 0;
					}
				}

				// This loop uses the same filter and order as when lImportantIndex was built, so k
				// stays paired with the right range. Types other than the three listed leave Name
				// null.
				k = 0;
				for (int i = 0; i < this.SelectedLineObject.Ranges.Count; i++)
				{
					LineRange r = this.SelectedLineObject.Ranges[i];
					if (r.Start > -1 && r.End > -1)
					{
						int start = lImportantIndex[k];
						k++;
						int end = lImportantIndex[k];
						k++;

						RangeStrip lChartRangeStrip = new RangeStrip();
						lChartRangeStrip.Start = lChartDataPoints[start].Distance;
						lChartRangeStrip.End = lChartDataPoints[end].Distance;
						switch (r.Type)
						{
							case LineRange.RangeType.TUNNEL:
								{
									lChartRangeStrip.Name = "Tunnel";
								}
								break;
							case LineRange.RangeType.MOUNTAIN:
								{
									lChartRangeStrip.Name = "Berg";
								}
								break;
							case LineRange.RangeType.SPRINT:
								{
									lChartRangeStrip.Name = "Sprint";
								}
								break;
						}

						lChartRangeStrip.Color = r.MarkerColor;
						lChartRangeStrips.Add(lChartRangeStrip);
					}
				}

			}

			// Published only after the build, so bound views see complete lists; scaling must
			// follow because it reads LineLength and the collectors.
			this.ChartDataPoints = lChartDataPoints;
			this.ChartRangeStrips = lChartRangeStrips;
			this.LineLength = lLineLength;

			UpdateChartScaling();
			updateChartXScaling();
		}

		/// <summary>
		/// The visible distance window in km is LineLength / ChartZoomFactor, starting at the
		/// scroll value. Tick spacing is chosen from its width: 12 km falls in the under-20 band
		/// and gets 2 km ticks, and only the 0.5 km spacing uses one decimal.
		/// </summary>
		private void updateChartXScaling()
		{
			double lWidth = this.LineLength / this.ChartZoomFactor;
			this.ChartMinDistance = this.ChartXScrollValue;
			this.ChartMaxDistance = this.ChartMinDistance + lWidth;

			double delta = this.ChartMaxDistance - this.ChartMinDistance;
			if (delta < 5)
			{
				this.ChartDistanceInterval = 0.5;
			}
			else if (delta < 10)
			{
				this.ChartDistanceInterval = 1;
			}
			else if (delta < 20)
			{
				this.ChartDistanceInterval = 2;
			}
			else if (delta < 50)
			{
				this.ChartDistanceInterval = 5;
			}
			else if (delta < 100)
			{
				this.ChartDistanceInterval = 10;
			}
			else if (delta < 500)
			{
				this.ChartDistanceInterval = 50;
			}
			else
			{
				this.ChartDistanceInterval = 100;
			}

			if (this.ChartDistanceInterval < 1.0)
			{
				this.ChartDistanceFormat = "F1";
			}
			else
			{
				this.ChartDistanceFormat = "F0";
			}
		}



		/// <summary>
		/// Derives the axis ranges, tick spacing and formats for height, pitch and speed from the
		/// collectors filled by UpdateData, then refreshes scrolling.
		/// </summary>
		private void UpdateChartScaling()
		{
			// A negative minimum is rounded down to a multiple of 10 and forced negative:
			// -37 becomes -40. A positive one gets 25 m of margin, clamped at 0.
			double lMin = AvMinMaxHeight.Minimum;
			if (lMin < 0)
			{
				lMin = Math.Floor(lMin / 10);
				lMin = lMin * 10;

				if (lMin > 0)
				{
					lMin = lMin * -1;
				}
			}
			else
			{
				lMin = lMin - 25;
				if (lMin < 0)
				{
					lMin = 0;
				}
			}

			// If the maximum is the no-elevation marker, the axis tops out at 25. Example: heights
			// 312 to 480 give an axis of 287 to 505, a span of 218 and 50-unit ticks.
			double lHeightInterval = 1000;
			double lMax = Math.Round(AvMinMaxHeight.Maximum) == WelnoTor.WelnoTor.NO_ELEVATION_VALUE ? 25 : AvMinMaxHeight.Maximum + 25;

			if (lMax - lMin < 100)
			{
				lHeightInterval = 25;
			}
			else if (lMax - lMin < 250)
			{
				lHeightInterval = 50;
			}
			else if (lMax - lMin < 550)
			{
				lHeightInterval = 100;
			}
			else if (lMax - lMin < 2500)
			{
				lHeightInterval = 500;
			}
			else
			{
				lHeightInterval = 1000;
			}




			this.ChartMinHeight = lMin;
			this.ChartMaxHeight = lMax;
			this.ChartHeightInterval = lHeightInterval;

			//Pitch
			lMax = AvMinMaxPitch.Maximum + Math.Abs(AvMinMaxPitch.Maximum * 0.1);
			// Pitch gets 10 % of each extreme's magnitude as margin: 8 and -4 become 8.8 and -4.4,
			// a span of 13.2 with 2 % ticks. A span under 0.5 is widened upward to 0.5.
			lMin = AvMinMaxPitch.Minimum - Math.Abs(AvMinMaxPitch.Minimum * 0.1);


			double lDelta = lMax - lMin;
			if (lDelta < 0.5)
			{
				lDelta = 0.5;
				lMax = lMin + lDelta;
			}


			double lInterval = 1;
			if (lDelta < 5)
			{
				lInterval = 0.5;
			}
			else if (lDelta < 10)
			{
				lInterval = 1.0;
			}
			else if (lDelta < 20)
			{
				lInterval = 2.0;
			}
			else if (lDelta < 40)
			{
				lInterval = 5.0;
			}
			else
			{
				lInterval = 10.0;
			}


			this.ChartMinPitch = lMin;
			this.ChartMaxPitch = lMax;
			this.ChartPitchInterval = lInterval;
			if (lInterval < 1.0)
			{
				this.ChartPitchFormat = "F1";
			}
			else
			{
				this.ChartPitchFormat = "F0";
			}

			// The speed axis starts at 0 with 5 % headroom: a top speed of 30 km/h gives 31.5 and
			// 5 km/h ticks. Without any timed speed the series is hidden and its axis values are
			// left as they were.
			if (AvMinMaxSpeed.HasValues)
			{
				lMax = AvMinMaxSpeed.Maximum + Math.Abs(AvMinMaxSpeed.Maximum * 0.05);
				lMin = 0;

				lDelta = lMax - lMin;
				if (lDelta < 0.5)
				{
					lDelta = 0.5;
					lMax = lMin + lDelta;
				}

				lInterval = 1;
				if (lDelta < 5)
				{
					lInterval = 0.5;
				}
				else if (lDelta < 10)
				{
					lInterval = 1.0;
				}
				else if (lDelta < 20)
				{
					lInterval = 2.0;
				}
				else if (lDelta < 40)
				{
					lInterval = 5.0;
				}
				else if (lDelta < 100)
				{
					lInterval = 10.0;
				}
				else
				{
					lInterval = 25.0;
				}


				this.ChartMinSpeed = lMin;
				this.ChartMaxSpeed = lMax;
				this.ChartSpeedInterval = lInterval;
				if (ChartSpeedInterval < 1.0)
				{
					this.ChartSpeedFormat = "F1";
				}
				else
				{
					this.ChartSpeedFormat = "F0";
				}
				this.ChartSpeedVisible = true;
			}
			else
			{
				this.ChartSpeedVisible = false;
			}

			UpdateScrolling();
		}

		/// <summary>
		/// Keeps at least 1 km visible: if the window would be narrower, the zoom factor drops to
		/// LineLength rounded, but not below 1. Example: 3.4 km at zoom 8 gives 0.425 km, so zoom
		/// becomes 3 and the window 1.13 km. The field is written directly, so the ChartZoomFactor
		/// setter does not call back into this method.
		/// </summary>
		private void UpdateScrolling()
		{
			double lWidth = this.LineLength / this.ChartZoomFactor;
			if (lWidth < 1)
			{
				this._chartZoomFactor = Math.Round(this.LineLength);
				if (ChartZoomFactor < 1)
				{
					this._chartZoomFactor = 1;
				}
				lWidth = this.LineLength / this.ChartZoomFactor;
			}

			// Clamps the scroll value so the window does not run past the line end; this goes
			// through the setter and recomputes the axis.
			if (ChartXScrollValue > this.LineLength - lWidth)
			{
				ChartXScrollValue = this.LineLength - lWidth;
			}

			this.ChartXScrollMax = this.LineLength - lWidth;
			this.ChartXScrollLarge = lWidth;
			if (ChartZoomFactor == 2)
			{
				this.ChartXScrollThumbLength = lWidth / 2;
			}
			else
			{
				this.ChartXScrollThumbLength = lWidth;
			}

			updateChartXScaling();
		}

		/// <summary>
		/// Polling loop on the background task. NeedUpdate is cleared before UpdateData runs, so a
		/// change that arrives during a pass sets it again and causes another pass.
		/// </summary>
		private void ExecuteUpdate()
		{
			_terminated = false;
			while (!_terminate)
			{
				if (NeedUpdate)
				{
					NeedUpdate = false;
					try
					{
						UpdateData();
					}
					catch (Exception)
					{
						// The line was changed by the UI thread during this pass; that change
						// raises NeedUpdate again, so the next pass rebuilds the data.
					}
				}
				Thread.Sleep(50);
			}
			_terminated = true;
		}

		/// <summary>
		/// Wheel zoom that keeps the distance xvalue at the same relative position in the window.
		/// Each wheel unit adds 1/200 to the factor, floored at 1, and a step that would leave
		/// under 1 km visible is ignored. Example: a 20 km line at zoom 1, wheel 200, xvalue 15 and
		/// scroll 0 give lPart 0.75, zoom 2, a 10 km window and scroll 7.5, so 15 km stays three
		/// quarters across.
		/// </summary>
		public void Zoom( double xvalue, int wheel)
		{
			double lLength = this.LineLength / this.ChartZoomFactor;

			double lNewZoomFactor = this.ChartZoomFactor + (((double)wheel) / 200.0);
			if( lNewZoomFactor < 1) lNewZoomFactor = 1;

			double lNewLength = this.LineLength / lNewZoomFactor;
			if (lNewLength >= 1.0)
			{
				double lPart = (xvalue - this.ChartXScrollValue) / lLength;

				if (wheel > 0) // zoom into
				{
					// The scroll field is set directly before the zoom factor, so the setter's
					// axis update does not run with the old zoom; the notification is raised
					// afterwards.
					this._ChartXScrollValue = Math.Min(this.LineLength - lNewLength, this.ChartXScrollValue + ((lLength - lNewLength) * lPart));
				}
				else// zoom out
				{
					this._ChartXScrollValue = Math.Max(0, this.ChartXScrollValue - ((lNewLength - lLength) * lPart));
				}

				this.ChartZoomFactor = lNewZoomFactor;

				OnPropertyChanged("ChartXScrollValue", false);
			}
		}

		/// <summary>
		/// Halving must keep the factor at 1 or more.
		/// </summary>
		private bool CanZoomOut()
		{
			double lNewZoomFactor = this.ChartZoomFactor / 2;
			return SelectedLineObject != null && lNewZoomFactor >= 1.0;
		}

		public void ZoomOut()
		{
			double lNewZoomFactor = this.ChartZoomFactor / 2;
			if (lNewZoomFactor < 1)
			{
				this.ChartZoomFactor = 1;
			}
			else
			{
				this.ChartZoomFactor = lNewZoomFactor;
			}
		}


		/// <summary>
		/// Doubling must still leave at least 1 km of the line visible.
		/// </summary>
		private bool CanZoomIn()
		{
			double lNewZoomFactor = this.ChartZoomFactor * 2;
			double lNewLength = this.LineLength / lNewZoomFactor;
			return SelectedLineObject != null && lNewLength >= 1.0;
		}

		public void ZoomIn()
		{
			double lNewZoomFactor = this.ChartZoomFactor * 2;
			if (this.LineLength / lNewZoomFactor >= 1.0)
			{
				this.ChartZoomFactor = lNewZoomFactor;
			}
		}

		/// <summary>
		/// Rewrites the selected line's own heights so the profile never descends. Downhill
		/// segments become flat, and each later height is rebuilt from the already rewritten
		/// previous point. Example: 100, 120, 110, 130 become 100, 120, 120, 140. The first loop
		/// takes all slopes from the original heights before any point changes.
		/// </summary>
		public void TreadmillHeights()
		{
			if (this.SelectedLineObject != null && this.SelectedLineObject.Points.Count > 0)
			{
				List<double> lInclinations = new List<double>();

				for (int i = 1; i < this.SelectedLineObject.Points.Count; i++)
				{
					double lStartHeight = this.SelectedLineObject.Points[i - 1].Point.Z;
					double lEndHeight = this.SelectedLineObject.Points[i].Point.Z;
					double lLength = (this.SelectedLineObject.Points[i].PointUTM2D - this.SelectedLineObject.Points[i - 1].PointUTM2D).getNorm();
					double lInclination = (lEndHeight - lStartHeight) / lLength;
					if (lInclination > 0)
					{
						lInclinations.Add(lInclination);
					}
					else
					{
						lInclinations.Add(0);
					}
				}

				for (int j = 1; j < this.SelectedLineObject.Points.Count; j++)
				{
					double lLength = (this.SelectedLineObject.Points[j].PointUTM2D - this.SelectedLineObject.Points[j - 1].PointUTM2D).getNorm();
					double lInclination = lInclinations[j - 1];
					double lHeight = this.SelectedLineObject.Points[j - 1].Point.Z + lInclination * lLength;
					this.SelectedLineObject.Points[j].Point = new Point3D(this.SelectedLineObject.Points[j].Point.X, this.SelectedLineObject.Points[j].Point.Y, lHeight);
				}
				NeedUpdate = true;
			}
		}
	}
}
