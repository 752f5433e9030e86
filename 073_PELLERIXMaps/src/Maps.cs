/*
 * Reads and writes the map's geo objects as GPX through XmlSerializer and the gpxType classes, and
 * keeps everything GPX has no field for as child elements of the extensions blocks. Loading turns
 * each trk into a RouteNetwork, a PolygonObject or a LineObject, and each wpt into a sign, text
 * point, pushpin or shape object. These go into the map's GeoObjectList or into a given layer.
 * Saving walks the same list and writes the same extension names, so a saved file loads back into
 * the same kinds of objects. The Get* helpers, LoadRanges and LoadLegs serve the loader, and
 * LineRangesToXML, LineLegsToXML and CreateExtensionValue serve the saver.
 */
using GeoJSON.Net;
using GeoJSON.Net.Feature;
using GeoJSON.Net.Geometry;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using PELLERIX.Common;
using PELLERIX.Maps.Extensions;
using PELLERIX.Maps.GeoObjects;
using Geo = GeoJSON.Net.Geometry;
using Image = System.Windows.Controls.Image;
using Cursors = System.Windows.Input.Cursors;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using MessageBox = System.Windows.MessageBox;
using Point = WelnoTor.Point2D;
using System.Windows.Documents;
using Microsoft.Maps.MapControl.WPF;
using System.Xml.Serialization;
using System.Collections;
using PELLERIX.Maps.Events;
using PELLERIX.Maps.View;
using Microsoft.Maps.MapControl.WPF.Core;
using System.Windows.Threading;
using System.ComponentModel;
using System.Xml;
using System.Globalization;

namespace PELLERIX.Maps
{
	/// <summary>
	///   Stellt die Karte dar, die ggf. editiert werden kann.
	/// </summary>
	public partial class Map : Control, IDisposable
	{
        /// <summary>
        /// Returns the first element in the extension block whose Name equals name. It returns null
        /// when the block, its element array or a matching element is missing.
        /// </summary>
        private XmlElement GetExtension(extensionsType ext, string name)
		{
			if (ext != null && ext.Any != null)
			{
				foreach (XmlElement elem in ext.Any)
				{
					if (elem.Name == name)
					{
						return elem;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Does the same lookup as GetExtension but returns the element's InnerText. The first
		/// match wins, so a repeated name is read only once, and defaultValue comes back when there
		/// is no match.
		/// </summary>
		private string GetExtensionValue(extensionsType ext, string name, string defaultValue = null)
		{
			if (ext != null && ext.Any != null)
			{
				foreach (XmlElement elem in ext.Any)
				{
					if (elem.Name == name)
					{
						return elem.InnerText;
					}
				}
			}
			return defaultValue;
		}

		/// <summary>
		/// Parses the named value with Convert.ToUInt32, and an absent value gives defaultValue.
		/// Text that is present but not a valid unsigned number throws; "-1", for example, raises
		/// OverflowException, which ends the load of the current file in the catch of LoadGPXFiles.
		/// </summary>
		private uint GetExtensionValueUInt32(extensionsType ext, string name, uint defaultValue = 0)
		{
			string s = GetExtensionValue(ext, name);
			if (s != null)
			{
				return Convert.ToUInt32(s);
			}
			return defaultValue;
		}

		/// <summary>
		/// This is the signed counterpart. Callers pass -1 or int.MinValue as the default so that a
		/// missing ID or number can be told apart from a stored one.
		/// </summary>
		private int GetExtensionValueInt32(extensionsType ext, string name, int defaultValue = 0)
		{
			string s = GetExtensionValue(ext, name);
			if (s != null)
			{
				return Convert.ToInt32(s);
			}
			return defaultValue;
		}

		/// <summary>
		/// Parses with the invariant culture, which matches the saver, since it writes every double
		/// with CultureInfo.InvariantCulture. For example, "2.5" reads as 2.5 even where the
		/// current culture uses a comma as the decimal separator.
		/// </summary>
		private double GetExtensionValueDouble(extensionsType ext, string name, double defaultValue = 0)
		{
			string s = GetExtensionValue(ext, name);
			if (s != null)
			{
				return Convert.ToDouble(s, CultureInfo.InvariantCulture);
			}
			return defaultValue;
		}

		/// <summary>
		/// Appends one LineRange for each Range child of the Ranges extension. Any attribute
		/// missing from a Range defaults to 0, so a bare element gives Start 0, End 0, Type 0 and a
		/// brush built from color value 0. The ranges already in lo are kept, because the list is
		/// not cleared here.
		/// </summary>
		private void LoadRanges(extensionsType ext, LineObject lo)
		{
			XmlElement ranges = GetExtension(ext, "Ranges");
			if (ranges != null)
			{
				IEnumerable<XmlElement> range = Helper.getElements(ranges, "Range");
				foreach (XmlElement elem in range)
				{
					LineRange r = new LineRange(
						Helper.getAttributeIntValue(elem, "Start", 0),
						Helper.getAttributeIntValue(elem, "End", 0),
						Helper.getAttributeIntValue(elem, "Type", 0),
						new SolidColorBrush(Helper.UInt32ToColor(Helper.getAttributeUIntValue(elem, "MarkerColor", 0))));
					lo.Ranges.Add(r);
				}
			}
		}

		/// <summary>
		/// Replaces the legs of lo with those in the Legs extension. The list is cleared first, so
		/// a trace without Legs ends up with no legs. A missing Start or Target becomes NaN and a
		/// missing Name becomes null.
		/// </summary>
		private void LoadLegs(extensionsType ext, LineObject lo)
		{
			lo.Legs.Clear();
			XmlElement legs = GetExtension(ext, "Legs");
			if (legs != null)
			{
				IEnumerable<XmlElement> leg = Helper.getElements(legs, "Leg");
				foreach (var elem in leg)
				{
					LineLeg l = new LineLeg(
						Helper.getAttributeDoubleValue(elem, "Start", double.NaN),
						Helper.getAttributeDoubleValue(elem, "Target", double.NaN),
						Helper.getAttributeValue(elem, "Name", null));
					lo.Legs.Add(l);
				}
			}
		}

	/// <summary>
	/// Loads a single file by passing it as a one-element array to LoadGPXFiles.
	/// </summary>
	public void LoadGPXFile(string filename, GeoObjectLayer layer = null)
	{
		LoadGPXFiles(new string[] { filename }, layer);
	}

	/// <summary>
	/// Loads each file in turn. With a null layer the objects go to the map's own GeoObjectList,
	/// and otherwise to layer.GeoObjectList. Errors are handled per file: an exception shows a
	/// message box naming the file and the loop goes on with the next one, while any objects
	/// already added from the failing file stay in the list.
	/// </summary>
	public void LoadGPXFiles(string[] filenames, GeoObjectLayer layer = null)
	{
		foreach (string filename in filenames)
		{
			TextReader reader = null;
			try
			{
				reader = new StreamReader(filename);
				XmlSerializer serializer = new XmlSerializer(typeof(gpxType));
				gpxType gpx = (gpxType)serializer.Deserialize(reader);
				// Closes the reader once deserialization has finished. The finally block still
				// disposes it, which covers the paths where an exception came first.
				reader.Close();
				if (gpx.trk != null)
				{
					foreach (trkType trace in gpx.trk)
					{
						// A trace whose RouteNetwork value is "1" is read as a network whose
						// segments carry their own IDs. Any other value, or a missing one (the
						// default is "0"), takes the line or polygon path below.
						string routeNetwork = GetExtensionValue(trace.extensions, "RouteNetwork", "0");
						if (routeNetwork=="1")
						{
							// eine Netzdatei
							RouteNetwork rn = new RouteNetwork();
							rn.Caption = trace.name;
							// A stored stroke value of 0 counts as not set, so the network keeps
							// the brush it was created with.
							uint strokeValue = GetExtensionValueUInt32(trace.extensions, "Stroke");
							if (strokeValue != 0)
							{
								rn.Stroke = new SolidColorBrush(Helper.UInt32ToColor(strokeValue));
							}
							rn.StartPointID = GetExtensionValueInt32(trace.extensions, "StartPointID", -1);
							rn.EndPointID = GetExtensionValueInt32(trace.extensions, "EndPointID", -1);
							foreach (trksegType trkseg in trace.trkseg)
							{
								// When these extensions are missing, the segment ID defaults to 0
								// and the start and end IDs default to -1.
								int id = GetExtensionValueInt32(trkseg.extensions, "ID", 0);
								int startId = GetExtensionValueInt32(trkseg.extensions, "StartID", -1);
								int endId = GetExtensionValueInt32(trkseg.extensions, "EndID", -1);
								if (GetExtensionValueInt32(trkseg.extensions, "IsRouting", 0)==1)
								{
									// der Netz-Segment ist bereits geroutet worden => generiere ein RouteNetworkRouteSegment
									RouteNetworkRouteSegment rs = new RouteNetworkRouteSegment();
									rs.ID = id;
									rs.StartPointID = startId;
									rs.EndPointID = endId;
									rs.IsRouted = true;
									// das bereits geroutete Netz-Segment wird mit allen Zwischenpunkte dargestellt
									foreach (wptType trkpt in trkseg.trkpt)
									{
										// Elevation falls back to NO_ELEVATION_VALUE when the
										// point has no ele element. The saver leaves out ele for
										// that value, so a missing elevation stays missing after a
										// round trip.
										double ele = WelnoTor.WelnoTor.NO_ELEVATION_VALUE;
										if (trkpt.eleSpecified)
										{
											ele = (double)trkpt.ele;
										}
										// XmlSerializer sets timeSpecified only when the point had
										// a time element, so the overload that takes a time is
										// used only in that case.
										if (trkpt.timeSpecified)
										{
											rs.Points.Add(WayPointObject.CreateWaypointGeo(new WelnoTor.Point3D((double)trkpt.lon, (double)trkpt.lat, ele), "", rs, trkpt.time));
										}
										else
										{
											rs.Points.Add(WayPointObject.CreateWaypointGeo(new WelnoTor.Point3D((double)trkpt.lon, (double)trkpt.lat, ele), "", rs));
										}
									}
									LoadRanges(trkseg.extensions, rs);
									rn.RouteSegments.Add(rs);
								}
								else
								{
									// der Netz-Segment ist noch nicht geroutet worden (enthält die 2 Randpunkte) => generiere ein LineObject
									LineObject ss = new LineObject();
									ss.ID = id;
									ss.StartPointID = startId;
									ss.EndPointID = endId;
									// wird jetzt nur mit den beiden Randpunkten erzeugt
									foreach (wptType trkpt in trkseg.trkpt)
									{
										double ele = WelnoTor.WelnoTor.NO_ELEVATION_VALUE;
										if (trkpt.eleSpecified)
										{
											ele = (double)trkpt.ele;
										}
										if (trkpt.timeSpecified)
										{
											ss.Points.Add(WayPointObject.CreateWaypointGeo(new WelnoTor.Point3D((double)trkpt.lon, (double)trkpt.lat, ele), "", ss, trkpt.time));
										}
										else
										{
											ss.Points.Add(WayPointObject.CreateWaypointGeo(new WelnoTor.Point3D((double)trkpt.lon, (double)trkpt.lat, ele), "", ss));
										}
									}
									LoadRanges(trkseg.extensions, ss);
									rn.RouteSegments.Add(ss);
								}
							}
							// This is called only after every segment, routed or not, has been
							// added to rn.RouteSegments.
							rn.GenerateRoutePointsFromSegments();
							if (layer == null)
							{
								GeoObjectList.Add(rn);
							}
							else
							{
								layer.GeoObjectList.Add(rn);
							}
						}
						else
						{
							// Only an IsPolygon value of exactly 1 gives a polygon. Inside this
							// branch isPolygon is true, so the conditional below picks
							// PolygonObject.
							bool isPolygon = GetExtensionValueInt32(trace.extensions, "IsPolygon", 0) == 1;
							if (isPolygon)
							{
								LineObject lineObject = isPolygon ? new PolygonObject() : new LineObject();
								lineObject.Caption = trace.name;
								uint value = GetExtensionValueUInt32(trace.extensions, "Stroke");
								if (value != 0)
								{
									lineObject.Stroke = new SolidColorBrush(Helper.UInt32ToColor(value));
								}
								// When Thickness is missing, the object's current StrokeThickness
								// is passed as the default and stays unchanged.
								lineObject.StrokeThickness = GetExtensionValueDouble(trace.extensions, "Thickness", lineObject.StrokeThickness);
								// LargeUpdate is set around the bulk insertion of points. It is
								// set back to false before ranges and legs are loaded.
								lineObject.Points.LargeUpdate = true;
								// Polygons read only the first track segment. The saver writes
								// exactly one segment for each line object, so that segment holds
								// every point.
								foreach (wptType trkpt in trace.trkseg[0].trkpt)
								{
									double ele = WelnoTor.WelnoTor.NO_ELEVATION_VALUE;
									if (trkpt.eleSpecified)
									{
										ele = (double)trkpt.ele;
									}
									if (trkpt.timeSpecified)
									{
										lineObject.Points.Add(WayPointObject.CreateWaypointGeo(new WelnoTor.Point3D((double)trkpt.lon, (double)trkpt.lat, ele), "", lineObject, trkpt.time));
									}
									else
									{
										lineObject.Points.Add(WayPointObject.CreateWaypointGeo(new WelnoTor.Point3D((double)trkpt.lon, (double)trkpt.lat, ele), "", lineObject));
									}
								}
								lineObject.Points.LargeUpdate = false;
								LoadRanges(trace.extensions, lineObject);
								LoadLegs(trace.extensions, lineObject);
								if (layer == null)
								{
									GeoObjectList.Add(lineObject);
								}
								else
								{
									layer.GeoObjectList.Add(lineObject);
								}
							}
							else
							{
								LineObject lineObject = new LineObject();
								lineObject.Caption = trace.name;
								uint value = GetExtensionValueUInt32(trace.extensions, "Stroke");
								if (value != 0)
								{
									lineObject.Stroke = new SolidColorBrush(Helper.UInt32ToColor(value));
								}
								lineObject.StrokeThickness = GetExtensionValueDouble(trace.extensions, "Thickness", lineObject.StrokeThickness);
								lineObject.Points.LargeUpdate = true;
								// Plain lines join the points of every segment into one point
								// list, so the breaks between segments are not kept.
								foreach (trksegType trkseg in trace.trkseg)
								{
									foreach (wptType trkpt in trkseg.trkpt)
									{
										double ele = WelnoTor.WelnoTor.NO_ELEVATION_VALUE;
										if (trkpt.eleSpecified)
										{
											ele = (double)trkpt.ele;
										}
										if (trkpt.timeSpecified)
										{
											lineObject.Points.Add(WayPointObject.CreateWaypointGeo(new WelnoTor.Point3D((double)trkpt.lon, (double)trkpt.lat, ele), lineObject, trkpt.time));
										}
										else
										{
											lineObject.Points.Add(WayPointObject.CreateWaypointGeo(new WelnoTor.Point3D((double)trkpt.lon, (double)trkpt.lat, ele), lineObject));
										}
									}
								}
								lineObject.Points.LargeUpdate = false;
								LoadRanges(trace.extensions, lineObject);
								LoadLegs(trace.extensions, lineObject);
								if (layer == null)
								{
									GeoObjectList.Add(lineObject);
								}
								else
								{
									layer.GeoObjectList.Add(lineObject);
								}
							}
						}
					}
				}
				if (gpx.wpt != null)
				{
					foreach (wptType pt in gpx.wpt)
					{						
						double ele = WelnoTor.WelnoTor.NO_ELEVATION_VALUE;
						if (pt.eleSpecified)
						{
							ele = (double)pt.ele;
						}
						// The Type extension chooses the object kind. "Sign", "TextPoint" and
						// "Pushpin" map to their classes, and anything else, including the "POI"
						// the saver writes or a missing Type, becomes a ShapeObject.
						string type = GetExtensionValue(pt.extensions, "Type");

						PointObject newPoint = null;
						if (type == "Sign")
						{
							// When CenterX or CenterY is missing it defaults to 0.5. Outline and
							// Needle are true only for a stored 1, and a missing CornerRadius
							// gives 0.
							newPoint = new SignObject()
							{
								Center = new Point(GetExtensionValueDouble(pt.extensions, "CenterX", 0.5), GetExtensionValueDouble(pt.extensions, "CenterY", 0.5)),
								Outline = GetExtensionValueInt32(pt.extensions, "Outline") == 1,
								Needle = GetExtensionValueInt32(pt.extensions, "Needle") == 1,
								CornerRadius = GetExtensionValueDouble(pt.extensions, "CornerRadius")
							};
						}
						else if (type == "TextPoint")
						{
							newPoint = new TextPointObject()
							{
								Center = new Point(GetExtensionValueDouble(pt.extensions, "CenterX", 0.5), GetExtensionValueDouble(pt.extensions, "CenterY", 0.5)),
								Outline = GetExtensionValueInt32(pt.extensions, "Outline") == 1,
								ShowBackground = GetExtensionValueInt32(pt.extensions, "ShowBackground") == 1
							};
						}
						else if (type == "Pushpin")
						{
							PushpinObject po = new PushpinObject();
							// int.MinValue marks an absent PointNumber, so the property is set
							// only when the file holds one. The saver writes PointNumber only when
							// it has a value, so an unset number stays unset.
							int pointNumber = GetExtensionValueInt32(pt.extensions, "PointNumber", int.MinValue);
							if(pointNumber != int.MinValue)
							{
								po.PointNumber = pointNumber;
							}
							newPoint = po;
						}
						else
						{
							newPoint = new ShapeObject();
						}
						if (newPoint != null)
						{
							// Point3D takes longitude as X and latitude as Y. This is the same
							// order the saver uses when it writes lon from X and lat from Y.
							newPoint.Point = new WelnoTor.Point3D((double)pt.lon, (double)pt.lat, ele);
							newPoint.Caption = pt.name;
							// A Stroke or Fill value of 0 counts as not set and leaves the default
							// brush, and a missing StrokeThickness keeps the current value.
							uint value = GetExtensionValueUInt32(pt.extensions, "Stroke");
							if (value > 0)
							{
								newPoint.Stroke = new SolidColorBrush(Helper.UInt32ToColor(value));
							}
							newPoint.StrokeThickness = GetExtensionValueDouble(pt.extensions, "StrokeThickness", newPoint.StrokeThickness);
							value = GetExtensionValueUInt32(pt.extensions, "Fill");
							if (value > 0)
							{
								newPoint.Fill = new SolidColorBrush(Helper.UInt32ToColor(value));
							}
							// A missing POISize keeps the current size, and a missing ShapeType
							// gives 0, which is cast to ShapeTypes.
							if (newPoint is ShapeObject)
							{
								((ShapeObject)newPoint).POISize = GetExtensionValueDouble(pt.extensions, "POISize", ((ShapeObject)newPoint).POISize);
								((ShapeObject)newPoint).ShapeType = (ShapeTypes)GetExtensionValueInt32(pt.extensions, "ShapeType");
							}
							if (layer == null)
							{
								GeoObjectList.Add(newPoint);
							}
							else
							{
								layer.GeoObjectList.Add(newPoint);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Shows the file name with the exception message. The loop then continues with the
				// next file.
				MessageBox.Show(filename + ": " + ex.Message);
			}
			finally
			{
				if (reader != null)
				{
					reader.Dispose();
				}
			}
		}
	}

	/// <summary>
	/// Writes one Range child per range, with integer Start, End and Type and the marker color as
	/// an unsigned number, which LoadRanges reads back. MarkerColor must be a SolidColorBrush, or
	/// the cast throws and SaveGPXFile returns false.
	/// </summary>
	private XmlElement LineRangesToXML(XmlDocument xdoc, LineObject lo)
	{
		XmlElement ranges = xdoc.CreateElement("Ranges", GPXExtensionNamespace);
		for (int i = 0; i < lo.Ranges.Count(); i++)
		{
			LineRange range = lo.Ranges[i];
			XmlElement r = Helper.addElement(xdoc, ranges, "", "Range", GPXExtensionNamespace);
			Helper.addAttribute(xdoc, r, "Start", (range.Start.ToString()));
			Helper.addAttribute(xdoc, r, "End", (range.End.ToString()));
			Helper.addAttribute(xdoc, r, "Type", (range.Type.ToString()));
			Helper.addAttribute(xdoc, r, "MarkerColor", Helper.ColorToUInt32(((SolidColorBrush)range.MarkerColor).Color).ToString());
		}
		return ranges;
	}

	/// <summary>
	/// Writes one Leg child per leg, with the start and target distances in invariant-culture form
	/// and the leg name as the Name attribute.
	/// </summary>
	private XmlElement LineLegsToXML(XmlDocument xdoc, LineObject lo)
	{
		XmlElement legs = xdoc.CreateElement("Legs", GPXExtensionNamespace);
		for (int i = 0; i < lo.Legs.Count; i++)
		{
			LineLeg leg = lo.Legs[i];
			XmlElement r = Helper.addElement(xdoc, legs, "", "Leg", GPXExtensionNamespace);
			Helper.addAttribute(xdoc, r, "Start", leg.StartDistance.ToString(CultureInfo.InvariantCulture));
			Helper.addAttribute(xdoc, r, "Target", leg.TargetDistance.ToString(CultureInfo.InvariantCulture));
			Helper.addAttribute(xdoc, r, "Name", leg.Name);
		}
		return legs;
	}

	/// <summary>
	/// Builds an element holding value as text in the GPX extension namespace. xdoc serves only as
	/// the factory; the element is not appended to it but passed to XmlSerializer through an Any
	/// array.
	/// </summary>
	private XmlElement CreateExtensionValue(XmlDocument xdoc, string name, string value)
	{
		XmlElement element = xdoc.CreateElement(name, GPXExtensionNamespace);
		element.AppendChild(xdoc.CreateTextNode(value));
		return element;
	}

	/// <summary>
	/// Writes the map's list, or the given layer's list, to filename as GPX and returns true on
	/// success. Any exception is caught without a message and the method returns false. Line
	/// objects become one trk with one segment, point objects become wpt entries, and networks
	/// become one trk with one segment per route segment.
	/// </summary>
	public bool SaveGPXFile(string filename, GeoObjectLayer layer = null)
	{
		TextWriter writer = null;
		try
		{
			XmlDocument xdoc = new XmlDocument();
			writer = new StreamWriter(filename);
			XmlSerializer serializer = new XmlSerializer(typeof(gpxType));
			gpxType gpx = new gpxType();
			gpx.creator = "PELLERIX.Maps4";
			gpx.metadata = new metadataType();
			gpx.metadata.bounds = new boundsType();
			WelnoTor.Box2D area = new WelnoTor.Box2D();
			// first stays true until the first coordinate is seen; that coordinate makes area a
			// zero-size box, and every later one expands it. For example, points (8, 47) and then
			// (9, 48) give XMin 8, YMin 47, XMax 9 and YMax 48.
			bool first = true;

			List<trkType> traceList = new List<trkType>();
			List<wptType> wptList = new List<wptType>();

			GeoObjectList geoObjects = GeoObjectList;
			if (layer != null)
			{
				geoObjects = layer.GeoObjectList;
			}
			foreach (GeoObject geoObject in geoObjects)
			{
				// The type tests run in the order LineObject, PointObject, RouteNetwork, and the
				// first test that matches decides the branch. An object that matches none of them
				// is not written.
				if (geoObject is LineObject)
				{
					LineObject lineObject = geoObject as LineObject;
					trkType trace = new trkType();

					trksegType segment = new trksegType(); // nur 1 Trace mit 1 Segment
					trace.trkseg = new trksegType[] { segment };

					trace.name = lineObject.Caption;
					segment.trkpt = new wptType[lineObject.Points.Count];
					for (int pt = 0; pt < lineObject.Points.Count; pt++)
					{
						WayPointObject point = lineObject.Points[pt];
						if (first)
						{
							area = new WelnoTor.Box2D(new Point(point.Point.X, point.Point.Y), new Point(point.Point.X, point.Point.Y));
						}
						else
						{
							area.expand(point.Point.X, point.Point.Y);
						}
						first = false;
						wptType wpt = new wptType();
						wpt.lat = (decimal)point.Point.Y;
						wpt.lon = (decimal)point.Point.X;
						if (point.Time.HasValue)
						{
							wpt.time = point.Time.Value;
							wpt.timeSpecified = true;
						}
						// Elevation is written only when Z is neither NaN nor NO_ELEVATION_VALUE,
						// so a point loaded without ele is saved without it.
						if (!double.IsNaN(point.Point.Z))
						{
							if (point.Point.Z != WelnoTor.WelnoTor.NO_ELEVATION_VALUE)
							{
								wpt.ele = (decimal)point.Point.Z;
								wpt.eleSpecified = true;
							}
						}
						segment.trkpt[pt] = wpt;
					}
					trace.extensions = new extensionsType();
					List<XmlElement> extensions = new List<XmlElement>();
					// Stroke is cast to SolidColorBrush, and any other brush type throws into the
					// outer catch. IsPolygon "1" makes the loader rebuild a PolygonObject, and "0"
					// makes it rebuild a plain line.
					extensions.Add(CreateExtensionValue(xdoc, "Stroke", Helper.ColorToUInt32(((SolidColorBrush)lineObject.Stroke).Color).ToString()));
					extensions.Add(CreateExtensionValue(xdoc, "Thickness", lineObject.StrokeThickness.ToString(CultureInfo.InvariantCulture)));
					extensions.Add(CreateExtensionValue(xdoc, "IsPolygon", (lineObject is PolygonObject) ? "1" : "0"));

					extensions.Add(LineRangesToXML(xdoc, lineObject));
					extensions.Add(LineLegsToXML(xdoc, lineObject));
					trace.extensions.Any = extensions.ToArray();

					traceList.Add(trace);
				}
				else if (geoObject is PointObject)
				{
					PointObject pointObject = geoObject as PointObject;
					if (first)
					{
						area = new WelnoTor.Box2D(new Point(pointObject.Point.X, pointObject.Point.Y), new Point(pointObject.Point.X, pointObject.Point.Y));
					}
					else
					{
						area.expand(pointObject.Point.X, pointObject.Point.Y);
					}
					first = false;

					wptType wpt = new wptType();
					wpt.name = pointObject.Caption;
					wpt.lon = (decimal)pointObject.Point.X;
					wpt.lat = (decimal)pointObject.Point.Y;
					if (!double.IsNaN(pointObject.Point.Z))
					{
						if (pointObject.Point.Z != WelnoTor.WelnoTor.NO_ELEVATION_VALUE)
						{
							wpt.ele = (decimal)pointObject.Point.Z;
							wpt.eleSpecified = true;
						}
					}
					wpt.extensions = new extensionsType();
					List<XmlElement> extensions = new List<XmlElement>();
					// These Type values and property names are the ones the loader reads back. Any
					// PointObject that is not a sign, text point or pushpin is saved as "POI" and
					// loads again as a ShapeObject.
					if (geoObject is SignObject)
					{
						extensions.Add(CreateExtensionValue(xdoc, "Type", "Sign"));
						extensions.Add(CreateExtensionValue(xdoc, "CenterX", ((SignObject)geoObject).Center.X.ToString(CultureInfo.InvariantCulture)));
						extensions.Add(CreateExtensionValue(xdoc, "CenterY", ((SignObject)geoObject).Center.Y.ToString(CultureInfo.InvariantCulture)));
						extensions.Add(CreateExtensionValue(xdoc, "Outline", ((SignObject)geoObject).Outline ? "1" : "0"));
						extensions.Add(CreateExtensionValue(xdoc, "Needle", ((SignObject)geoObject).Needle ? "1" : "0"));
						extensions.Add(CreateExtensionValue(xdoc, "CornerRadius", ((SignObject)geoObject).CornerRadius.ToString(CultureInfo.InvariantCulture)));
					}
					else if (geoObject is TextPointObject)
					{
						extensions.Add(CreateExtensionValue(xdoc, "Type", "TextPoint"));
						extensions.Add(CreateExtensionValue(xdoc, "CenterX", ((TextPointObject)geoObject).Center.X.ToString(CultureInfo.InvariantCulture)));
						extensions.Add(CreateExtensionValue(xdoc, "CenterY", ((TextPointObject)geoObject).Center.Y.ToString(CultureInfo.InvariantCulture)));
						extensions.Add(CreateExtensionValue(xdoc, "Outline", ((TextPointObject)geoObject).Outline ? "1" : "0"));
						extensions.Add(CreateExtensionValue(xdoc, "ShowBackground", ((TextPointObject)geoObject).ShowBackground ? "1" : "0"));

					}
					else if (geoObject is PushpinObject)
					{
						extensions.Add(CreateExtensionValue(xdoc, "Type", "Pushpin"));
						PushpinObject po = geoObject as PushpinObject;
						if (po.PointNumber.HasValue)
						{
							extensions.Add(CreateExtensionValue(xdoc, "PointNumber", po.PointNumber.Value.ToString()));
						}
					}
					else
					{
						extensions.Add(CreateExtensionValue(xdoc, "Type", "POI"));
					}
					// The ShapeObject values are added regardless of which Type branch ran above.
					if (pointObject is ShapeObject)
					{
						extensions.Add(CreateExtensionValue(xdoc, "POISize", ((ShapeObject)pointObject).POISize.ToString(CultureInfo.InvariantCulture)));
						extensions.Add(CreateExtensionValue(xdoc, "ShapeType", ((int)((ShapeObject)pointObject).ShapeType).ToString()));
					}
					// Fill is cast to SolidColorBrush like Stroke, so both brushes must be solid
					// colors for the save to succeed.
					extensions.Add(CreateExtensionValue(xdoc, "Stroke", Helper.ColorToUInt32(((SolidColorBrush)pointObject.Stroke).Color).ToString()));
					extensions.Add(CreateExtensionValue(xdoc, "StrokeThickness", pointObject.StrokeThickness.ToString(CultureInfo.InvariantCulture)));
					extensions.Add(CreateExtensionValue(xdoc, "Fill", Helper.ColorToUInt32( ((SolidColorBrush)pointObject.Fill).Color).ToString()));
					wpt.extensions.Any = extensions.ToArray();

					wptList.Add(wpt);
				}
				else if (geoObject is RouteNetwork)
				{
					// Every route segment becomes its own trkseg. The segment's points also widen
					// area, so the bounds cover the network.
					RouteNetwork routeNetwork = geoObject as RouteNetwork;
					List<trksegType> segmentList = new List<trksegType>();
					foreach (LineObject lineObject in routeNetwork.RouteSegments)
					{
						trksegType seg = new trksegType();
						List<wptType> pointList = new List<wptType>();
						for (int pt = 0; pt < lineObject.Points.Count; pt++)
						{
							WayPointObject point = lineObject.Points[pt];
							if (first)
							{
								area = new WelnoTor.Box2D(new Point(point.Point.X, point.Point.Y), new Point(point.Point.X, point.Point.Y));
							}
							else
							{
								area.expand(point.Point.X, point.Point.Y);
							}
							first = false;
							wptType wpt = new wptType();
							wpt.lat = (decimal)point.Point.Y;
							wpt.lon = (decimal)point.Point.X;
							if (point.Time.HasValue)
							{
								wpt.time = point.Time.Value;
								wpt.timeSpecified = true;
							}
							if (!double.IsNaN(point.Point.Z))
							{
								if (point.Point.Z != WelnoTor.WelnoTor.NO_ELEVATION_VALUE)
								{
									wpt.ele = (decimal)point.Point.Z;
									wpt.eleSpecified = true;
								}
							}
							pointList.Add(wpt);
						}
						seg.trkpt = pointList.ToArray();
						seg.extensions = new extensionsType();
						List<XmlElement> extensions = new List<XmlElement>();
						extensions.Add(CreateExtensionValue(xdoc, "ID", lineObject.ID.ToString()));
						extensions.Add(CreateExtensionValue(xdoc, "StartID", lineObject.StartPointID.ToString()));
						extensions.Add(CreateExtensionValue(xdoc, "EndID", lineObject.EndPointID.ToString()));
						// IsRouting "1" marks a RouteNetworkRouteSegment, and the loader then
						// rebuilds that class. Any other line object is written with "0" and comes
						// back as a plain LineObject.
						extensions.Add(CreateExtensionValue(xdoc, "IsRouting", (lineObject is RouteNetworkRouteSegment) ? "1" : "0"));
						extensions.Add(LineRangesToXML(xdoc, lineObject));
						seg.extensions.Any = extensions.ToArray();
						segmentList.Add(seg);
					}
					trkType trace = new trkType();
					trace.trkseg = segmentList.ToArray();
					trace.name = routeNetwork.Caption;
					List<XmlElement> extensions2 = new List<XmlElement>();;
					// Marks the trace with RouteNetwork "1", which is what LoadGPXFiles checks to
					// take the network path.
					extensions2.Add(CreateExtensionValue(xdoc, "RouteNetwork", "1"));
					extensions2.Add(CreateExtensionValue(xdoc, "Stroke", Helper.ColorToUInt32(((SolidColorBrush)routeNetwork.Stroke).Color).ToString()));
					extensions2.Add(CreateExtensionValue(xdoc, "StartPointID", routeNetwork.StartPointID.ToString()));
					extensions2.Add(CreateExtensionValue(xdoc, "EndPointID", routeNetwork.EndPointID.ToString()));
					trace.extensions = new extensionsType();
					trace.extensions.Any = extensions2.ToArray();
					traceList.Add(trace);
				}
			}
			gpx.trk = traceList.ToArray();
			gpx.wpt = wptList.ToArray();
			// The bounds come from area. If no coordinate was visited, they come from the
			// default-constructed Box2D.
			gpx.metadata.bounds = new boundsType() { minlon = (decimal)area.XMin, minlat = (decimal)area.YMin, maxlat = (decimal)area.YMax, maxlon = (decimal)area.XMax };
			// Serializes and closes the writer before returning true. The finally block then
			// disposes it on both the success path and the failure path.
			serializer.Serialize(writer, gpx);
			writer.Close();

			return true;
		}
		catch (Exception)
		{
		}
		finally
		{
			if (writer != null)
			{
				writer.Dispose();
			}
		}
		return false;
	}
	/// <summary>
	/// Gives access to the object list of the search layer.
	/// </summary>
	public ObservableCollectionEx<GeoObject> SearchResultList
	{
		get
		{
			return _searchLayer.GeoObjectList;
		}
	}

		/// <summary>
		///   ruft das aktuelle Suchergebnis ab.<br />
		/// </summary>
		[System.ComponentModel.Category("Maps")]
		public GeoObject SelectedSearchResult
		{
			// This wrapper only calls GetValue and SetValue, because WPF bindings and styles
			// change the value through the property system without going through this accessor.
			get
			{
				return (GeoObject)GetValue(SelectedSearchResultProperty);
			}
			set
			{
				SetValue(SelectedSearchResultProperty, value);
			}
		}

		[System.ComponentModel.Category("Maps")]
		public bool SelectedSearchResultZoomTo
		{
			// Reads the dependency property with GetValue and casts the result to bool.
			get
			{
				return (bool)GetValue(SelectedSearchResultZoomToProperty);
			}
			set
			{
				SetValue(SelectedSearchResultZoomToProperty, value);
			}
		}

		/// <summary>
		///   übernimmt das aktuelle Suchergebnis als ShapeObject in die GeoObjectList.<br />
		/// </summary>
		public void TakeSearchPoint()
		{
			// Only a PushpinObject result is taken; null or any other kind leaves GeoObjectList
			// unchanged. The new shape gets the pushpin's caption and point, and its bounding box
			// is computed before it is added.
			if (SelectedSearchResult is PushpinObject po)
			{
				ShapeObject so = new ShapeObject();
				so.Caption = po.Caption;
				so.Point = po.Point;
				so.CalculateBoundingBox();
				GeoObjectList.Add(so);
			}
		}
	}
}
