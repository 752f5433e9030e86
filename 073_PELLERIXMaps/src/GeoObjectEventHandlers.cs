using PELLERIX.Maps.GeoObjects;

namespace PELLERIX.Maps
{
    public delegate void RoutedNewGeoObjectEventHandler(object sender, RoutedNewGeoObjectEventArgs args);
    public delegate void RoutedDeleteGeoObjectEventHandler(object sender, RoutedDeleteGeoObjectEventArgs args);
    public delegate void RoutedSetObjectPositionEventHandler(object sender, RoutedSetObjectPositionEventArgs args);
}

namespace PELLERIX.Maps.GeoObjects
{
#if DUPLICATE_MEMBER
  /// <summary>
  /// Called with the collection before it is cleared.
  /// </summary>
  public delegate void ListClearingHandler<T>(ObservableCollectionEx<T> collection);
#endif
  public delegate void RadiusChangedEventHandler(object sender, double oldRadius, double newRadius);
}
