/*
 * Handles place search, the map's editing and view commands, its routed events and the creation of
 * new map objects at a clicked position. An async search clears SearchResultList and sets
 * IsSearching. Its callback fills the list with numbered pushpins, zooms to their combined bounds
 * and clears IsSearching. The sync variant only returns pushpins. Command properties wrap methods
 * in RelayCommands, nearly all cached in backing fields, and many act on ContextPosition or
 * SelectedObject. Each New* method turns pixel coordinates into clamped Mercator, adds height when
 * elevation data exists, computes bounds, sets a caption, raises NewGeoObject and adds the object
 * to GeoObjectList unless a handler marked the event handled.
 */
using GeoJSON.Net.Geometry;
using GeoJSON.Net.Feature;
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Image = System.Windows.Controls.Image;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using Microsoft.Win32;
using WelnoTor;
using PELLERIX.Common;
using PELLERIX.Maps.GeoObjects;

namespace PELLERIX.Maps
{
    public partial class Map : Control, IDisposable
    {
        /// <summary>
        /// Acts only when the selected search result is a PushpinObject; any other selection, or
        /// none, does nothing. The caption and point are copied into a new RouteWayPointObject,
        /// which is appended to Routing.WayPoints.
        /// </summary>
        public void UseSearchPointForRouting()
        {
            var selected = this.SelectedSearchResult;
            if (selected is PushpinObject pp)
            {
                var wp = new RouteWayPointObject()
                {
                    Caption = selected.Caption,
                    Point = pp.Point
                };
                // Called after Point is assigned, so the box is built from the copied position
                // before the waypoint is handed to Routing.
                wp.CalculateBoundingBox();
                Routing.WayPoints.Add(wp);
            }
        }

        /// <summary>
        /// Read-only dependency property backed by a property key, so only this class can change
        /// it. SearchLocations sets it to true and the geocode callback sets it back to false.
        /// </summary>
        [Category("Maps")]
        public bool IsSearching
        {
            get { return (bool)GetValue(IsSearchingPropertyKey.DependencyProperty); }
            private set { SetValue(IsSearchingPropertyKey, value); }
        }

        /// <summary>
        /// Public, settable dependency property. Nothing here reads it; it is exposed for bindings.
        /// </summary>
        [Category("Maps")]
        public bool SearchResultVisible
        {
            get { return (bool)GetValue(SearchResultVisibleProperty); }
            set { SetValue(SearchResultVisibleProperty, value); }
        }

        /// <summary>
        /// Empties the list only and leaves IsSearching as it is. A geocode callback still pending
        /// afterwards will fill the list again.
        /// </summary>
        public void ClearSearchResult()
        {
            SearchResultList.Clear();
        }

        /// <summary>
        /// Blocking variant of the search: it waits for RestServices.Geocode and returns a new
        /// list. It does not touch SearchResultList, sets no PointNumber, does not zoom and does
        /// not change IsSearching.
        /// </summary>
        public List<PushpinObject> SearchLocationsSync(string query)
        {
            var locations = new List<PushpinObject>();
            // Uses the current backend key and the map's culture, the same arguments the async
            // search passes.
            var results = RestServices.Geocode(RestServices.CurrentBackendKey, MapCulture, query);
            foreach (var location in results)
            {
                var pp = new PushpinObject()
                { Point = new Point3D(location.Point.X, location.Point.Y, double.NaN) };
                pp.CalculateBoundingBox();
                pp.Caption = location.Name;
                locations.Add(pp);
            }
            return locations;
        }

        /// <summary>
        /// The list is cleared before the request, so results of an earlier search never mix with
        /// the new ones. IsSearching stays true until GeocodeAsync_Callback runs. A query that came
        /// through SearchLocationsCommand with a non-string parameter arrives here as null.
        /// </summary>
        public void SearchLocations(string query)
        {
            this.SearchResultList.Clear();
            this.IsSearching = true;
            // Passes this control as the user state and GeocodeAsync_Callback as the completion
            // handler; the callback does not use the state.
            RestServices.GeocodeAsync(RestServices.CurrentBackendKey, MapCulture, query, this, GeocodeAsync_Callback);
        }

        /// <summary>
        /// Builds one pushpin per location in order and merges their boxes into one area to zoom
        /// to. If locations is null, or empty, the list stays empty, no zoom happens, and
        /// IsSearching is still reset at the end.
        /// </summary>
        private void GeocodeAsync_Callback(object userState, List<Location> locations)
        {
            if (locations != null)
            {
                System.Nullable<Box2D> totalBounds = null;
                for (int i = 0; i < locations.Count; i++)
                {
                    var location = locations[i];
                    var ppItem = new PushpinObject()
                    { Point = new Point3D(location.Point.X, location.Point.Y, double.NaN) };
                    ppItem.CalculateBoundingBox();
                    ppItem.Caption = location.Name;
                    // Numbers are 1-based in result order: three results get PointNumber 1, 2 and
                    // 3.
                    ppItem.PointNumber = i + 1;
                    SearchResultList.Add(ppItem);

                    // The first pushpin's box seeds the total, and each later box widens it. With
                    // two results, the first box becomes totalBounds and the second is merged into
                    // it by expand.
                    if (totalBounds == null)
                        totalBounds = ppItem.BoundingBox;
                    else
                    {
                        // Box2D is a struct, since it is wrapped in Nullable. Value returns a
                        // copy, so the copy is expanded and then stored back; expanding Value in
                        // place would leave totalBounds unchanged.
                        var bbox = totalBounds.Value;
                        bbox.expand(ppItem.BoundingBox);
                        totalBounds = bbox;
                    }
                }
                // Null only when no location was returned, so the view does not move for an empty
                // result.
                if (totalBounds != null)
                    this.ZoomTo(totalBounds.Value);
            }
            // Runs on every path, including a null result, so the searching flag never stays set
            // after the callback.
            this.IsSearching = false;
        }

        #region =============================  Commands ==============================================
        /// <summary>
        /// Each command getter creates its RelayCommand on first access and caches it in a backing
        /// field, so bindings keep getting the same instance. The lambda reads ContextPosition when
        /// the command runs, not when it was created.
        /// </summary>
        public ICommand NewShapePointCommand
        {
            get
            {
                if (newShapePointCommand == null)
                {
                    newShapePointCommand = new RelayCommand(param => { NewPoint(ContextPosition); });
                }

                return newShapePointCommand;
            }
        }

        public ICommand NewPushpinCommand
        {
            get
            {
                if (newPushpinCommand == null)
                {
                    newPushpinCommand = new RelayCommand(param => { NewPushpin(ContextPosition); });
                }

                return newPushpinCommand;
            }
        }

        public ICommand NewTextPointCommand
        {
            get
            {
                if (newTextPointCommand == null)
                {
                    newTextPointCommand = new RelayCommand(param => { NewTextPoint(ContextPosition); });
                }

                return newTextPointCommand;
            }
        }

        public ICommand NewImagePointCommand
        {
            get
            {
                if (newImagePointCommand == null)
                {
                    newImagePointCommand = new RelayCommand(param => { NewImagePoint(ContextPosition); });
                }

                return newImagePointCommand;
            }
        }

        public ICommand NewSignCommand
        {
            get
            {
                if (newSignCommand == null)
                {
                    newSignCommand = new RelayCommand(param => { NewSign(ContextPosition); });
                }

                return newSignCommand;
            }
        }

        public ICommand NewCircleCommand
        {
            get
            {
                if (newCircleCommand == null)
                {
                    newCircleCommand = new RelayCommand(param => { NewCircle(ContextPosition); });
                }

                return newCircleCommand;
            }
        }

        public ICommand NewLineCommand
        {
            get
            {
                if (newLineCommand == null)
                {
                    newLineCommand = new RelayCommand(param => { NewLine(ContextPosition); });
                }

                return newLineCommand;
            }
        }

        public ICommand NewPolygonCommand
        {
            get
            {
                if (newPolygonCommand == null)
                {
                    newPolygonCommand = new RelayCommand(param => { NewPolygon(ContextPosition); });
                }

                return newPolygonCommand;
            }
        }

        public ICommand NewRouteNetworkCommand
        {
            get
            {
                if (newRouteNetworkCommand == null)
                {
                    newRouteNetworkCommand = new RelayCommand(param => { NewRouteNetwork(ContextPosition); });
                }

                return newRouteNetworkCommand;
            }
        }

        public ICommand AddRoutePointCommand
        {
            get
            {
                if (addRoutePointCommand == null)
                {
                    // Builds a fresh Point2D from ContextPosition's X and Y before delegating to
                    // AddRoutePoint.
                    addRoutePointCommand = new RelayCommand(param => { AddRoutePoint(new Point2D(ContextPosition.X, ContextPosition.Y)); });
                }

                return addRoutePointCommand;
            }
        }

        /// <summary>
        /// This command and the other parameterless ones below have no CanExecute predicate, so
        /// they are always enabled. The target method must cope with whatever SelectedObject is.
        /// </summary>
        public ICommand DeleteObjectCommand
        {
            get
            {
                if (deleteObjectCommand == null)
                {
                    deleteObjectCommand = new RelayCommand(param => { DeleteObject(); });
                }

                return deleteObjectCommand;
            }
        }

        public ICommand DeleteLinePointCommand
        {
            get
            {
                if (deleteLinePointCommand == null)
                {
                    deleteLinePointCommand = new RelayCommand(param => { DeleteLinePoint(); });
                }

                return deleteLinePointCommand;
            }
        }

        public ICommand SplitLineCommand
        {
            get
            {
                if (splitLineCommand == null)
                {
                    splitLineCommand = new RelayCommand(param => { SplitLine(); });
                }

                return splitLineCommand;
            }
        }

        /// <summary>
        /// The parameter must be the string "true" or "false", in any letter case. A non-string
        /// throws InvalidCastException, null throws from bool.Parse, and any other text throws
        /// FormatException.
        /// </summary>
        public ICommand SetTunnelCommand
        {
            get
            {
                if (setTunnelCommand == null)
                {
                    setTunnelCommand = new RelayCommand(param => { SetTunnel(bool.Parse((string)param)); });
                }

                return setTunnelCommand;
            }
        }

        /// <summary>
        /// Same string parameter rule as SetTunnelCommand.
        /// </summary>
        public ICommand SetSprintCommand
        {
            get
            {
                if (setSprintCommand == null)
                {
                    setSprintCommand = new RelayCommand(param => { SetSprint(bool.Parse((string)param)); });
                }

                return setSprintCommand;
            }
        }

        /// <summary>
        /// Same string parameter rule as SetTunnelCommand.
        /// </summary>
        public ICommand SetHillCommand
        {
            get
            {
                if (setHillCommand == null)
                {
                    setHillCommand = new RelayCommand(param => { SetHill(bool.Parse((string)param)); });
                }

                return setHillCommand;
            }
        }

        public ICommand DeleteRangeCommand
        {
            get
            {
                if (deleteRangeCommand == null)
                {
                    deleteRangeCommand = new RelayCommand(param => { DeleteRange(); });
                }

                return deleteRangeCommand;
            }
        }

        public ICommand DeleteRoutePointCommand
        {
            get
            {
                if (deleteRoutePointCommand == null)
                {
                    deleteRoutePointCommand = new RelayCommand(param => { DeleteRoutePoint(); });
                }

                return deleteRoutePointCommand;
            }
        }

        /// <summary>
        /// Complements UseSearchPointForRoutingCommand below; both work from the current search
        /// selection.
        /// </summary>
        public ICommand TakeSearchPointCommand
        {
            get
            {
                if (takeSearchPointCommand == null)
                {
                    takeSearchPointCommand = new RelayCommand(param => { TakeSearchPoint(); });
                }

                return takeSearchPointCommand;
            }
        }

        public ICommand UseSearchPointForRoutingCommand
        {
            get
            {
                if (useSearchPointForRoutingCommand == null)
                {
                    useSearchPointForRoutingCommand = new RelayCommand(param => { UseSearchPointForRouting(); });
                }

                return useSearchPointForRoutingCommand;
            }
        }

        public ICommand AddRouteSegmentCommand
        {
            get
            {
                if (addRouteSegmentCommand == null)
                {
                    addRouteSegmentCommand = new RelayCommand(param => { AddRouteSegment(); });
                }

                return addRouteSegmentCommand;
            }
        }

        public ICommand DeleteRouteNetworkPointCommand
        {
            get
            {
                if (deleteRouteNetworkPointCommand == null)
                {
                    deleteRouteNetworkPointCommand = new RelayCommand(param => { DeleteRouteNetworkPoint(); });
                }

                return deleteRouteNetworkPointCommand;
            }
        }

        public ICommand AddRoutingSegmentCommand
        {
            get
            {
                if (addRoutingSegmentCommand == null)
                {
                    addRoutingSegmentCommand = new RelayCommand(param => { AddRoutingSegment(); });
                }

                return addRoutingSegmentCommand;
            }
        }

        public ICommand ToLineObjectCommand
        {
            get
            {
                if (toLineObjectCommand == null)
                {
                    toLineObjectCommand = new RelayCommand(param => { ToLineObject(); });
                }

                return toLineObjectCommand;
            }
        }

        public ICommand ToRouteSegmentCommand
        {
            get
            {
                if (toRouteSegmentCommand == null)
                {
                    toRouteSegmentCommand = new RelayCommand(param => { ToRouteSegment(); });
                }

                return toRouteSegmentCommand;
            }
        }

        public ICommand SetStartRoutePointCommand
        {
            get
            {
                if (setStartRoutePointCommand == null)
                {
                    setStartRoutePointCommand = new RelayCommand(param => { SetStartRoutePoint(); });
                }

                return setStartRoutePointCommand;
            }
        }

        public ICommand SetEndRoutePointCommand
        {
            get
            {
                if (setEndRoutePointCommand == null)
                {
                    setEndRoutePointCommand = new RelayCommand(param => { SetEndRoutePoint(); });
                }

                return setEndRoutePointCommand;
            }
        }

        /// <summary>
        /// A parameter that is not a string becomes a null query.
        /// </summary>
        public ICommand SearchLocationsCommand
        {
            get
            {
                if (searchLocationsCommand == null)
                {
                    searchLocationsCommand = new RelayCommand(param => { SearchLocations(param as string); });
                }
                return searchLocationsCommand;
            }
        }

        public ICommand ReverseLineCommand
        {
            get
            {
                if (reverseLineCommand == null)
                {
                    // Enabled only while the selected object is a LineObject; AddLegCommand uses
                    // the same check.
                    reverseLineCommand = new RelayCommand(param => { ReverseLine(); }, param => SelectedObject is LineObject);
                }
                return reverseLineCommand;
            }
        }

        public ICommand SimplifyLineCommand
        {
            get
            {
                if (simplifyLineCommand == null)
                {
                    simplifyLineCommand = new RelayCommand(param => { SimplifyLine(); });
                }
                return simplifyLineCommand;
            }
        }

        public ICommand RasterizeLineCommand
        {
            get
            {
                if (rasterizeLineCommand == null)
                {
                    rasterizeLineCommand = new RelayCommand(param => { RasterizeLine(); });
                }
                return rasterizeLineCommand;
            }
        }
        public ICommand WriteHeightDataInNewLineCommand
        {
            get
            {
                if (writeHeightDataInNewLineCommand == null)
                {
                    writeHeightDataInNewLineCommand = new RelayCommand(param => { WriteHeightDataInNewLine(); });
                }
                return writeHeightDataInNewLineCommand;
            }
        }

        public ICommand AddLegCommand
        {
            get
            {
                if (addLegCommand == null)
                {
                    addLegCommand = new RelayCommand(param => { AddLeg(); }, param => SelectedObject is LineObject);
                }
                return addLegCommand;
            }
        }

        public ICommand DeleteLegCommand
        {
            get
            {
                if (deleteLegCommand == null)
                {
                    // Enabled only when the parameter is a LineLeg and a LineObject is selected,
                    // so DeleteLeg never receives null through this command.
                    deleteLegCommand = new RelayCommand(param => { DeleteLeg(param as LineLeg); }, param => param is LineLeg && SelectedObject is LineObject);
                }
                return deleteLegCommand;
            }
        }

        /// <summary>
        /// Not cached: each read returns a new RelayCommand. It is enabled for a selected
        /// LineObject, RouteNetwork or PointObject.
        /// </summary>
        public ICommand ResetHeightDataCommand
        {
            get
            {
                return new RelayCommand(param => { ResetHeightData(); }, param => SelectedObject is LineObject || SelectedObject is RouteNetwork || SelectedObject is PointObject);
            }
        }

        public ICommand UndoCommand
        {
            get
            {
                if (undoCommand == null)
                {
                    undoCommand = new RelayCommand(param => { Undo(); });
                }
                return undoCommand;
            }
        }

        public ICommand ClearUndoQueueCommand
        {
            get
            {
                if (clearUndoQueueCommand == null)
                {
                    clearUndoQueueCommand = new RelayCommand(param => { ClearUndoQueue(); });
                }
                return clearUndoQueueCommand;
            }
        }

        public ICommand ClearMapCommand
        {
            get
            {
                if (clearMapCommand == null)
                {
                    clearMapCommand = new RelayCommand(param => { ClearMap(); });
                }
                return clearMapCommand;
            }
        }

        public ICommand EndRoutingCommand
        {
            get
            {
                if (endRoutingCommand == null)
                {
                    endRoutingCommand = new RelayCommand(param => { EndRouting(); });
                }

                return endRoutingCommand;
            }
        }

        public ICommand RouteCommand
        {
            get
            {
                if (routeCommand == null)
                {
                    // Expects an object[] whose elements are all strings. A null or non-array
                    // parameter makes ToList throw ArgumentNullException, and a non-string element
                    // makes the final ToList throw InvalidCastException while casting.
                    routeCommand = new RelayCommand(param => { Route((param as object[]).ToList<object>().Cast<string>().ToList()); });
                }

                return routeCommand;
            }
        }

        public ICommand ZoomInCommand
        {
            get
            {
                if (zoomInCommand == null)
                {
                    zoomInCommand = new RelayCommand(param => { ZoomIn(); });
                }
                return zoomInCommand;
            }
        }

        public ICommand ZoomOutCommand
        {
            get
            {
                if (zoomOutCommand == null)
                {
                    zoomOutCommand = new RelayCommand(param => { ZoomOut(); });
                }
                return zoomOutCommand;
            }
        }

        public ICommand ZoomToObjectCommand
        {
            get
            {
                if (zoomToObjectCommand == null)
                {
                    // A parameter that is not a GeoObject is passed on as null.
                    zoomToObjectCommand = new RelayCommand(param => { ZoomToObject(param as GeoObject); });
                }
                return zoomToObjectCommand;
            }
        }
        #endregion ==========================================  Commands ==============================================

        #region ===================================== Events ===========================================

        /// <summary>
        /// Each public event wraps a routed event through AddHandler and RemoveHandler. Each Raise
        /// method returns args.Handled, so a handler can tell the caller to skip its own default
        /// handling.
        /// </summary>
        public event RoutedNewGeoObjectEventHandler OnNewGeoObject
        {
            add { AddHandler(NewGeoObjectEvent, value); }
            remove { RemoveHandler(NewGeoObjectEvent, value); }
        }

        /// <summary>
        /// The New* methods add the object to GeoObjectList only when this returns false, that is,
        /// when no handler set Handled.
        /// </summary>
        private bool RaiseNewGeoObjectEvent(GeoObject newObject)
        {
            RoutedNewGeoObjectEventArgs args = new RoutedNewGeoObjectEventArgs(newObject, NewGeoObjectEvent);
            RaiseEvent(args);
            return args.Handled;
        }

        public event RoutedDeleteGeoObjectEventHandler OnDeleteGeoObject
        {
            add { AddHandler(DeleteGeoObjectEvent, value); }
            remove { RemoveHandler(DeleteGeoObjectEvent, value); }
        }

        /// <summary>
        /// Follows the same Handled contract as RaiseNewGeoObjectEvent, for an object about to be
        /// deleted.
        /// </summary>
        private bool RaiseDeleteGeoObjectEvent(GeoObject deleteObject)
        {
            RoutedDeleteGeoObjectEventArgs args = new RoutedDeleteGeoObjectEventArgs(deleteObject, DeleteGeoObjectEvent);
            RaiseEvent(args);
            return args.Handled;
        }

        public event RoutedSetObjectPositionEventHandler OnSetObjectPosition
        {
            add { AddHandler(SetObjectPositionEvent, value); }
            remove { RemoveHandler(SetObjectPositionEvent, value); }
        }

        /// <summary>
        /// The Handled result is ignored by SetObjectPosition, so a handler cannot cancel the move.
        /// </summary>
        private bool RaiseSetObjectPositionEvent(GeoObject obj)
        {
            RoutedSetObjectPositionEventArgs args = new RoutedSetObjectPositionEventArgs(obj, SetObjectPositionEvent);
            RaiseEvent(args);
            return args.Handled;
        }

        /// <summary>
        /// Moves the selected point object to a pixel position; a selection that is not a
        /// PointObject is ignored. The order is position, height, bounds, reverse geocode, mouse
        /// mode back to MoveMap, then the event, so handlers see the finished object.
        /// </summary>
        public void SetObjectPosition(Point2D pos)
        {
            if (SelectedObject != null)
            {
                if (SelectedObject is PointObject pointO && pointO != null)
                {
                    // The position is converted from pixel to view to Mercator coordinates and
                    // passed through CheckWorldPixel.
                    pointO.PointMercator = CheckWorldPixel(ViewToMercator(PixelToView(pos)));

                    if (_elevation != null)
                    {
                        // The point is read, its Z is changed and it is assigned back so the
                        // setter runs with the new height; the lookup always uses the fixed second
                        // argument 11.
                        var p = pointO.Point;
                        p.Z = _elevation.GetHeightValue(new Point2D(p.X, p.Y), 11);
                        pointO.Point = p;
                    }
                    // Recomputed after the height is written, so the box reflects the final point.
                    pointO.CalculateBoundingBox();
                    ReverseGeocode(pointO);
                    CurrentMouseAction = MouseAction.MoveMap;
                    RaiseSetObjectPositionEvent(pointO);
                }
            }
        }
        #endregion =================================== Events ===========================================

        /// <summary>
        /// Creates a ShapeObject at a pixel position. The caption is set before ReverseGeocode
        /// runs. If a NewGeoObject handler marks the event handled, the object is not added to
        /// GeoObjectList but is still selected.
        /// </summary>
        public void NewPoint(Point2D pos)
        {
            var obj = new ShapeObject();
            obj.PointMercator = CheckWorldPixel(ViewToMercator(PixelToView(pos)));

            if (_elevation != null)
            {
                var p = obj.Point;
                p.Z = _elevation.GetHeightValue(new Point2D(p.X, p.Y), 11);
                obj.Point = p;
            }
            obj.CalculateBoundingBox();
            // The resource key is looked up, and the English text is the fallback when the key is
            // not found.
            obj.Caption = GetStringResource("PELLERIXMaps2_Map_NewPointName", "New Point");
            ReverseGeocode(obj);
            if (!RaiseNewGeoObjectEvent(obj))
                GeoObjectList.Add(obj);
            // Ends any placement mode; the single-point creators all return to MoveMap.
            CurrentMouseAction = MouseAction.MoveMap;
            SelectedObject = obj;
        }

        /// <summary>
        /// Same sequence as NewPoint, for a PushpinObject with its own caption resource.
        /// </summary>
        public void NewPushpin(Point2D pos)
        {
            var obj = new PushpinObject();
            obj.PointMercator = CheckWorldPixel(ViewToMercator(PixelToView(pos)));

            if (_elevation != null)
            {
                var p = obj.Point;
                p.Z = _elevation.GetHeightValue(new Point2D(p.X, p.Y), 11);
                obj.Point = p;
            }
            obj.CalculateBoundingBox();
            obj.Caption = GetStringResource("PELLERIXMaps2_Map_NewPushpinName", "New Pushpin");
            ReverseGeocode(obj);
            if (!RaiseNewGeoObjectEvent(obj))
                GeoObjectList.Add(obj);
            CurrentMouseAction = MouseAction.MoveMap;
            SelectedObject = obj;
        }

        /// <summary>
        /// Same sequence as NewPoint, for a TextPointObject.
        /// </summary>
        public void NewTextPoint(Point2D pos)
        {
            var obj = new TextPointObject();
            obj.PointMercator = CheckWorldPixel(ViewToMercator(PixelToView(pos)));

            if (_elevation != null)
            {
                var p = obj.Point;
                p.Z = _elevation.GetHeightValue(new Point2D(p.X, p.Y), 11);
                obj.Point = p;
            }
            obj.CalculateBoundingBox();
            obj.Caption = GetStringResource("PELLERIXMaps2_Map_NewTextPointName", "New Text Point");
            ReverseGeocode(obj);
            if (!RaiseNewGeoObjectEvent(obj))
                GeoObjectList.Add(obj);
            CurrentMouseAction = MouseAction.MoveMap;
            SelectedObject = obj;
        }

        /// <summary>
        /// Asks the user for a PNG file before creating anything. Cancelling creates no object. Any
        /// exception while opening or decoding is swallowed, so a bad file also creates nothing.
        /// </summary>
        public void NewImagePoint(Point2D pos)
        {
            var dlg = new OpenFileDialog()
            {
                Filter = "Bild-Datei (*.png)|*.png"
            };
            if (dlg.ShowDialog() == true)
            {
                try
                {
                    // Only the first frame of the decoded PNG is used; FirstOrDefault yields null
                    // for a file with no frames.
                    var frame = new PngBitmapDecoder(File.OpenRead(dlg.FileName), BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.None).Frames.FirstOrDefault();
                    if (frame != null)
                    {
                        var obj = new ImagePointObject();
                        obj.Source = frame;
                        obj.PointMercator = CheckWorldPixel(ViewToMercator(PixelToView(pos)));

                        if (_elevation != null)
                        {
                            var p = obj.Point;
                            p.Z = _elevation.GetHeightValue(new Point2D(p.X, p.Y), 11);
                            obj.Point = p;
                        }
                        obj.CalculateBoundingBox();
                        obj.Caption = GetStringResource("PELLERIXMaps2_Map_NewImagePointName", "New Image Point");
                        ReverseGeocode(obj);
                        if (!RaiseNewGeoObjectEvent(obj))
                            GeoObjectList.Add(obj);
                        SelectedObject = obj;
                    }
                }
                catch (Exception)
                { }
            }
            // Runs after cancel, failure and success alike, so the mouse mode always returns to
            // MoveMap.
            CurrentMouseAction = MouseAction.MoveMap;
        }

        /// <summary>
        /// Same sequence as NewPoint, for a SignObject.
        /// </summary>
        public void NewSign(Point2D pos)
        {
            var obj = new SignObject();
            obj.PointMercator = CheckWorldPixel(ViewToMercator(PixelToView(pos)));
            if (_elevation != null)
            {
                var p = obj.Point;
                p.Z = _elevation.GetHeightValue(new Point2D(p.X, p.Y), 11);
                obj.Point = p;
            }
            obj.CalculateBoundingBox();
            obj.Caption = GetStringResource("PELLERIXMaps2_Map_NewSignName", "New Sign");
            ReverseGeocode(obj);
            if (!RaiseNewGeoObjectEvent(obj))
                GeoObjectList.Add(obj);
            CurrentMouseAction = MouseAction.MoveMap;
            SelectedObject = obj;
        }

        /// <summary>
        /// Like the point creators, but no ReverseGeocode call is made for a circle.
        /// </summary>
        public void NewCircle(Point2D pos)
        {
            var obj = new CircleObject();
            obj.PointMercator = CheckWorldPixel(ViewToMercator(PixelToView(pos)));
            if (_elevation != null)
            {
                var p = obj.Point;
                p.Z = _elevation.GetHeightValue(new Point2D(p.X, p.Y), 11);
                obj.Point = p;
            }
            obj.CalculateBoundingBox();
            obj.Caption = GetStringResource("PELLERIXMaps2_Map_NewCircleName", "New Circle");
            if (!RaiseNewGeoObjectEvent(obj))
                GeoObjectList.Add(obj);
            CurrentMouseAction = MouseAction.MoveMap;
            SelectedObject = obj;
        }

        /// <summary>
        /// Starts a LineObject with one waypoint at the clicked position, owned by the new line. It
        /// leaves the map in AddPointEnd mode instead of MoveMap. No ReverseGeocode is made.
        /// </summary>
        public void NewLine(Point2D pos)
        {
            var obj = new LineObject();
            obj.Points.Add(WayPointObject.CreateWaypointMerc(CheckWorldPixel(ViewToMercator(PixelToView(pos))), obj));
            
            if (_elevation != null)
            {
                // Height is written into the single first waypoint, the only point the line has at
                // this stage.
                var p = obj.Points[0].Point;
                p.Z = _elevation.GetHeightValue(new Point2D(p.X, p.Y), 11);
                obj.Points[0].Point = p;
            }
            obj.CalculateBoundingBox();
            obj.Caption = GetStringResource("PELLERIXMaps2_Map_NewLineName", "New Line");
            if (!RaiseNewGeoObjectEvent(obj))
                GeoObjectList.Add(obj);
            SelectedObject = obj;
            CurrentMouseAction = MouseAction.AddPointEnd;
        }

        /// <summary>
        /// Same as NewLine but creates a PolygonObject with its own caption.
        /// </summary>
        public void NewPolygon(Point2D pos)
        {
            var obj = new PolygonObject();
            obj.Points.Add(WayPointObject.CreateWaypointMerc(CheckWorldPixel(ViewToMercator(PixelToView(pos))), obj));

            if (_elevation != null)
            {
                var p = obj.Points[0].Point;
                p.Z = _elevation.GetHeightValue(new Point2D(p.X, p.Y), 11);
                obj.Points[0].Point = p;
            }
            obj.CalculateBoundingBox();
            obj.Caption = GetStringResource("PELLERIXMaps2_Map_NewPolygonName", "New Polygon");
            if (!RaiseNewGeoObjectEvent(obj))
                GeoObjectList.Add(obj);
            SelectedObject = obj;
            CurrentMouseAction = MouseAction.AddPointEnd;
        }

        /// <summary>
        /// Builds a route network from one click. Two route points are made at the same position,
        /// networkPoint and segmentPoint, which copies networkPoint's point including its height.
        /// One segment is linked from the first to the second by their IDs and becomes the selected
        /// segment. This is the only creator here that stores an undo step.
        /// </summary>
        public void NewRouteNetwork(Point2D pos)
        {
            var routeNetwork = new RouteNetwork();
            routeNetwork.Caption = GetStringResource("PELLERIXMaps3_Map_NewNetworkName", "New route network");

            var networkPoint = new ShapeObject { PointMercator = CheckWorldPixel(ViewToMercator(PixelToView(pos))) };
            if (_elevation != null)
            {
                var p = networkPoint.Point;
                p.Z = _elevation.GetHeightValue(new Point2D(p.X, p.Y), 11);
                networkPoint.Point = p;
            }
            networkPoint.CalculateBoundingBox();
            routeNetwork.RoutePoints.Add(networkPoint);

            var segment = new LineObject();
            // The segment's first waypoint takes networkPoint's geographic point, so it already
            // carries any looked-up height.
            segment.Points.Add(WayPointObject.CreateWaypointGeo(networkPoint.Point, "", segment));
            segment.StartPointID = networkPoint.ID;

            var segmentPoint = new ShapeObject();
            segmentPoint.Point = networkPoint.Point;
            segmentPoint.CalculateBoundingBox();
            routeNetwork.RoutePoints.Add(segmentPoint);
            segment.EndPointID = segmentPoint.ID;

            routeNetwork.RouteSegments.Add(segment);
            routeNetwork.SelectedSegment = segment;
            if (!RaiseNewGeoObjectEvent(routeNetwork))
                GeoObjectList.Add(routeNetwork);
            SelectedObject = routeNetwork;
            CurrentMouseAction = MouseAction.AddPointEnd;
            // Runs after SelectedObject is assigned, so the undo step records the new network even
            // when a handler marked the creation event handled.
            StoreUndoStep(SelectedObject);
        }

        /// <summary>
        /// Used by AddRoutePointCommand; all route-point work is left to _routeObject.
        /// </summary>
        private void AddRoutePoint(Point2D pos)
        {
            _routeObject.AddRoutePoint(pos);
        }
    }
}
