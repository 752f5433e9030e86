using System;
using System.Collections.Generic;
using System.Windows;
using PELLERIX.Maps.GeoObjects;
using WelnoTor;

namespace PELLERIX.Maps
{
	/// <summary>
	/// The map's selected object changed: old and new object.
	/// </summary>
	public class MapEventArgs : RoutedPropertyChangedEventArgs<GeoObject>
	{
		public MapEventArgs(RoutedEvent routedEvent, object source, GeoObject oldValue, GeoObject newValue) : base(oldValue, newValue, routedEvent)
		{
			Source = source;
		}
	}

	/// <summary>
	/// A new object was created on the map; a handler that sets Handled takes it over.
	/// </summary>
	public class RoutedNewGeoObjectEventArgs : RoutedEventArgs
	{
		public RoutedNewGeoObjectEventArgs(GeoObject newObject, RoutedEvent routedEvent) : base(routedEvent)
		{
			NewObject = newObject;
		}

		public GeoObject NewObject { get; }
	}

	public class RoutedDeleteGeoObjectEventArgs : RoutedEventArgs
	{
		public RoutedDeleteGeoObjectEventArgs(GeoObject deleteObject, RoutedEvent routedEvent) : base(routedEvent)
		{
			DeleteObject = deleteObject;
		}

		public GeoObject DeleteObject { get; }
	}

	public class RoutedSetObjectPositionEventArgs : RoutedEventArgs
	{
		public RoutedSetObjectPositionEventArgs(GeoObject obj, RoutedEvent routedEvent) : base(routedEvent)
		{
			Object = obj;
		}

		public GeoObject Object { get; }
	}

	/// <summary>
	/// Heights of a request: the points with their Z values, and the caller's state.
	/// </summary>
	public class ElevationRequestDoneArgs : EventArgs
	{
		public List<Point3D> Points { get; set; }
		public object State { get; set; }
	}
}
