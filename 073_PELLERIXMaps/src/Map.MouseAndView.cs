using GeoJSON.Net.Geometry;
using Microsoft.Maps.MapControl.WPF;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using Point = System.Windows.Point;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using PELLERIX.Maps.GeoObjects;
using WelnoTor;
using static PELLERIX.Maps.WMHelper;
using Helpers;
using static Helpers.Functions;
using System.Windows.Threading;

namespace PELLERIX.Maps
{
    public partial class Map : Control, IDisposable
    {
        /// <summary>
        /// Ends a click or drag: it releases capture, then either opens a context menu for a
        /// right-button release or performs the current edit action for a left-button click.
        /// </summary>
        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            // Capture is released before any other check, so the map never keeps the mouse
            // captured even when input is disabled.
            if (IsMouseCaptured)
                ReleaseMouseCapture();

            // With input disabled, nothing below runs: no menu, no edit action and no reset of
            // _mouseDown.
            if (!EnableInput)
            {
                return;
            }

            // Takes keyboard focus on every accepted mouse-up, before any menu is opened.
            Focus();

            // Context-menu mode uses shared menus from application resources with the map as their
            // data context; the else branch uses each object's own menu instead.
            if (EnableContextMenu)
            {
                // In this mode a map that cannot be edited shows no menus, and the left-click edit
                // actions further down are skipped as well.
                if (!EnableEdit)
                    return;

                if (e.ChangedButton == MouseButton.Right && e.ButtonState == MouseButtonState.Released)
                {
                    Point currentMousePos = e.GetPosition(mapCanvas);
                    // mousePos is built but not used in this branch; hit testing relies on each
                    // object's IsMouseOver state.
                    WelnoTor.Point2D mousePos = new WelnoTor.Point2D(currentMousePos.X, currentMousePos.Y);

                    #region LineObject
                    // The selected line is tested first, and its vertices are tested before the
                    // line body, so a vertex under the cursor gets the point menu rather than the
                    // line menu.
                    if ((SelectedObject is LineObject lineObj) && lineObj.IsVisible)
                    {
                        for (int i = 0; i < lineObj.Points.Count; i++)
                        {
                            if (lineObj.Points[i].IsMouseOver)
                            {
                                // If the resource is null no menu opens, but the return still ends
                                // the search, so no object further down is offered instead.
                                ContextMenu cm = (ContextMenu)Application.Current.Resources["LinePointObjectContextMenu"];
                                if (cm != null)
                                {
                                    // The menu's bindings resolve against the Map, so its commands
                                    // act on the map's current selection rather than on the object
                                    // under the cursor.
                                    cm.DataContext = this;
                                    cm.PlacementTarget = this;
                                    cm.IsOpen = true;
                                }
                                return;
                            }
                        }

                        if (lineObj.IsMouseOver)
                        {
                            ContextMenu cm = (ContextMenu)Application.Current.Resources["LineObjectContextMenu"];
                            if (cm != null)
                            {
                                cm.DataContext = this;
                                cm.PlacementTarget = this;
                                cm.IsOpen = true;
                            }
                            return;
                        }
                    }
                    #endregion

                    #region RouteNetworkObject
                    // A selected route network offers menus for its selected segment, or, when no
                    // segment is a LineObject, for its selected node; the segment's vertices again
                    // take priority over the segment itself.
                    if ((SelectedObject is RouteNetwork routeNetwork) && routeNetwork.IsVisible)
                    {
                        if (routeNetwork.SelectedSegment is LineObject lineObj_2)
                        {
                            for (int i = 0; i < lineObj_2.Points.Count; i++)
                            {
                                if (lineObj_2.Points[i].IsMouseOver)
                                {
                                    ContextMenu cm = (ContextMenu)Application.Current.Resources["LinePointObjectContextMenu"];
                                    if (cm != null)
                                    {
                                        cm.DataContext = this;
                                        cm.PlacementTarget = this;
                                        cm.IsOpen = true;
                                    }
                                    return;
                                }
                            }

                            if (routeNetwork.SelectedSegment.IsMouseOver)
                            {
                                // Route segments and plain line segments of the network get
                                // different menus from the same hit test.
                                ContextMenu cm = routeNetwork.SelectedSegment is RouteNetworkRouteSegment ? (ContextMenu)Application.Current.Resources["RouteNetworkRouteSegmentContextMenu"] : (ContextMenu)Application.Current.Resources["RouteNetworkLineObjectContextMenu"];
                                if (cm != null)
                                {
                                    cm.DataContext = this;
                                    cm.PlacementTarget = this;
                                    cm.IsOpen = true;
                                }
                                return;
                            }
                        }
                        else if (routeNetwork.SelectedPoint is ShapeObject shapeObj)
                        {
                            if (shapeObj.IsMouseOver)
                            {
                                ContextMenu cm = (ContextMenu)Application.Current.Resources["RoutePointObjectContextMenu"];
                                if (cm != null)
                                {
                                    cm.DataContext = this;
                                    cm.PlacementTarget = this;
                                    cm.IsOpen = true;
                                }
                                return;
                            }
                        }
                    }
                    #endregion

                    #region PointObject
                    // Only top-level point objects are checked here, and only selectable ones; a
                    // point nested inside a layer object is not visited by this loop.
                    foreach (GeoObjects.GeoObject go in this.GeoObjectList)
                    {
                        if (go is PointObject && go.IsVisible && go.IsSelectable && (go as PointObject).IsMouseOver)
                        {
                            ContextMenu cm = (ContextMenu)Application.Current.Resources["PointObjectContextMenu"];
                            if (cm != null)
                            {
                                cm.DataContext = this;
                                cm.PlacementTarget = this;
                                cm.IsOpen = true;
                            }
                            return;
                        }
                    }
                    #endregion

                    #region SearchResult
                    // Search results need no IsSelectable flag; the first visible result under the
                    // cursor gets the search menu.
                    foreach (GeoObjects.GeoObject go in SearchResultList)
                    {
                        if (go is PointObject && go.IsVisible && (go as PointObject).IsMouseOver)
                        {
                            ContextMenu cm = (ContextMenu)Application.Current.Resources["SearchPointObjectContextMenu"];
                            if (cm != null)
                            {
                                cm.DataContext = this;
                                cm.PlacementTarget = this;
                                cm.IsOpen = true;
                            }
                            return;
                        }
                    }
                    #endregion

                    #region RouteObject.WayPoints
                    // Way points of the route object come last, so a map point or search result at
                    // the same spot takes precedence.
                    foreach (GeoObjects.GeoObject go in _routeObject.WayPoints)
                    {
                        if (go is PointObject && go.IsVisible && (go as PointObject).IsMouseOver)
                        {
                            ContextMenu cm = (ContextMenu)Application.Current.Resources["RouteWayPointObjectContextMenu"];
                            if (cm != null)
                            {
                                cm.DataContext = this;
                                cm.PlacementTarget = this;
                                cm.IsOpen = true;
                            }
                            return;
                        }
                    }
                    #endregion

                }
            }
            else
            {
                #region NoContextMenu
                // Without context-menu mode, the menu is taken from the hit object itself, and the
                // right click is always marked handled.
                if (e.ChangedButton == MouseButton.Right && e.ButtonState == MouseButtonState.Released)
                {
                    // Cleared first so that, when no menu opens, no object from an earlier right
                    // click is still reported as the menu owner.
                    LastContextMenuGeoObject = null;
                    Point currentMousePos = e.GetPosition(mapCanvas);
                    WelnoTor.Point2D mousePos = new WelnoTor.Point2D(currentMousePos.X, currentMousePos.Y);

                    GeoObjects.GeoObject selObj = null;
                    // Finds the object under the cursor: only points and polygons count. A hit
                    // inside a layer does not stop the outer loop, so a later layer or a later
                    // top-level object under the cursor replaces it, while a hit on a top-level
                    // object ends the search at once.
                    foreach (GeoObjects.GeoObject go in this.GeoObjectList)
                    {
                        if (go is GeoObjectLayer glayer && go.IsVisible)
                        {
                            // Only one level of layer nesting is searched; a layer found inside a
                            // layer is neither a point nor a polygon and is skipped.
                            foreach (GeoObjects.GeoObject go2 in glayer.GeoObjectList)
                            {
                                if (go2.IsVisible)
                                {
                                    if (go2 is PointObject pobj)
                                    {
                                        if (!pobj.IsMouseOver)
                                            continue;
                                        else
                                            selObj = go2;
                                    }
                                    else if (go2 is PolygonObject pgon && pgon.IsMouseOver)
                                        selObj = go2;
                                    else
                                        continue;

                                    break;
                                }
                            }
                            continue;
                        }

                        if (!go.IsVisible)
                            continue;

                        // The inner else pairs with the IsMouseOver test and the outer else with
                        // the PointObject test, so a point not under the cursor is skipped and any
                        // other type falls through to the polygon check.
                        if (go is PointObject)
                            if (!(go as PointObject).IsMouseOver)
                                continue;
                            else
                                selObj = go;
                        else if (go is PolygonObject pgon && pgon.IsMouseOver)
                            selObj = go;
                        else
                            continue;

                        break;
                    }

                    // An object with IsContextMenuEnabled false gets no menu, but the event is
                    // still marked handled below.
                    if (selObj != null && selObj.IsContextMenuEnabled)
                    {
                        // For a line object the body menu is tried before the vertex menu, which
                        // is the reverse of the order used in context-menu mode.
                        if (selObj is LineObject lineObj)
                        {
                            if (selObj.IsMouseOver)
                            {
                                ContextMenu cm = selObj.ContextMenu;
                                if (cm != null)
                                {
                                    LastContextMenuGeoObject = selObj;
                                    // The object can supply its own binding source; otherwise the
                                    // menu binds to the Map.
                                    cm.DataContext = selObj.ContextMenuDataContext != null ? selObj.ContextMenuDataContext : this;
                                    cm.PlacementTarget = this;
                                    cm.IsOpen = true;
                                }
                                // Handled is set even if the menu is null, so a hit object with no
                                // menu still consumes the click.
                                e.Handled = true;
                                return;
                            }

                            for (int i = 0; i < lineObj.Points.Count; i++)
                            {
                                if (lineObj.Points[i].IsMouseOver)
                                {
                                    ContextMenu cm = lineObj.PointContextMenu;
                                    if (cm != null)
                                    {
                                        LastContextMenuGeoObject = selObj;
                                        cm.DataContext = selObj.ContextMenuDataContext != null ? selObj.ContextMenuDataContext : this;
                                        cm.PlacementTarget = this;
                                        cm.IsOpen = true;
                                    }
                                    e.Handled = true;
                                    return;
                                }
                            }
                        }
                        else
                        {
                            ContextMenu cm = selObj.ContextMenu;
                            if (cm != null)
                            {
                                LastContextMenuGeoObject = selObj;
                                cm.DataContext = selObj.ContextMenuDataContext != null ? selObj.ContextMenuDataContext : this;
                                cm.PlacementTarget = this;
                                cm.IsOpen = true;
                            }
                            e.Handled = true;
                            return;
                        }
                    }
                    // A right click that hits nothing is also consumed, and the method returns
                    // before the left-click handling.
                    e.Handled = true;
                    return;
                }
                #endregion
            }

            // Edit actions need EnableEdit in both modes; without it a left click only focuses the
            // map.
            if (!EnableEdit)
                return;

            if (e.ChangedButton == MouseButton.Left && e.ButtonState == MouseButtonState.Released)
            {
                // Clearing _mouseDown ends any pan, so later moves with the button up cannot shift
                // the map.
                _mouseDown = false;
                Point currentMousePos = e.GetPosition(mapCanvas);
                WelnoTor.Point2D mousePos = new WelnoTor.Point2D(currentMousePos.X, currentMousePos.Y);
                // The release counts as a click only if it lies within the system drag distance of
                // mouseStart on both axes. For example, with a 4 px threshold, moving 10 px to the
                // right counts as a drag and no object is created.
                WelnoTor.Vector2D diff = mouseStart - mousePos;
                if (Math.Abs(diff.X) <= SystemParameters.MinimumHorizontalDragDistance && Math.Abs(diff.Y) <= SystemParameters.MinimumVerticalDragDistance)
                {
                    switch (CurrentMouseAction)
                    {
                        case MouseAction.NewPoint:
                            NewPoint(mousePos);
                            break;
                        case MouseAction.NewPushpin:
                            NewPushpin(mousePos);
                            break;
                        case MouseAction.NewTextPoint:
                            NewTextPoint(mousePos);
                            break;
                        case MouseAction.NewImagePoint:
                            NewImagePoint(mousePos);
                            break;
                        case MouseAction.NewSign:
                            NewSign(mousePos);
                            break;
                        case MouseAction.NewCircle:
                            NewCircle(mousePos);
                            break;
                        case MouseAction.NewLine:
                            NewLine(mousePos);
                            break;
                        case MouseAction.NewPolygon:
                            NewPolygon(mousePos);
                            break;
                        case MouseAction.NewRouteNetwork:
                            NewRouteNetwork(mousePos);
                            break;
                        // AddRoutePoint takes no action on a click here.
                        case MouseAction.AddRoutePoint:
                            break;
                        case MouseAction.SetPosition:
                            SetObjectPosition(mousePos);
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Tracks the cursor in canvas pixels and in geographic coordinates, and pans the map while
        /// the left button is held after a press on the map.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // The cursor is reset to the arrow on every move.
            Cursor = System.Windows.Input.Cursors.Arrow;

            Point currentMousePos = e.GetPosition(mapCanvas);
            this.currentMousePos = new WelnoTor.Point2D(currentMousePos.X, currentMousePos.Y);
            // Pixel to view to Mercator, clamped by CheckWorldPixel, then to latitude and
            // longitude. This runs before the EnableInput check, so the coordinate readout keeps
            // updating while input is disabled.
            CurrentMousePosGeo = CoordConvert.mercatorToGeo(CheckWorldPixel(ViewToMercator(PixelToView(this.currentMousePos))));
            CoordsText = CurrentMousePosGeo.ToString();

            if (!EnableInput)
            {
                return;
            }

            // Both the button state and _mouseDown are required, so a drag that started outside
            // the map does not pan it.
            if (e.LeftButton == MouseButtonState.Pressed && _mouseDown)
            {
                // The delta is measured from the previous move, not from the press, because
                // mouseStartPos is moved forward on each call. For example, going from (100,50) to
                // (110,45) gives deltas -10 and 5, so Translation.X grows by 10 and Translation.Y
                // shrinks by 5, and the map follows the cursor.
                double deltaX = mouseStartPos.X - currentMousePos.X;
                double deltaY = mouseStartPos.Y - currentMousePos.Y;
                mouseStartPos = this.currentMousePos;
                mapPanel.Translation.X -= deltaX;
                mapPanel.Translation.Y -= deltaY;
                // Panning changes the visible area, so the viewport corners, layer sizes and map
                // center are recomputed on every step.
                UpdateViewport();
            }
            else
            {
                // Once the button is seen released, a later move with the button down will not pan
                // until _mouseDown is set again.
                _mouseDown = false;
            }
        }

        /// <summary>
        /// Fills the shared hover label for the object under the cursor. wp selects a vertex of a
        /// line and dp a point of a point line; when neither is given, the object's caption is
        /// used.
        /// </summary>
        internal void ShowCoordText(GeoObjects.GeoObject go, WayPointObject wp = null, DataPointObject dp = null)
        {
            if (go != null)
            {
                // The label appears only in edit mode or with hover info enabled; otherwise the
                // call does nothing and leaves the label as it was.
                if (EnableEdit || EnableHoverInfo)
                {
                    if (_pointCoordText != null)
                    {
                        // Plain text points return without hiding the label, so a label shown
                        // earlier for another object stays visible; signs are still labelled.
                        if (go is TextPointObject && !(go is SignObject))
                            return;

                        string txt = "";
                        // The order of these tests matters: a caption is used only when no vertex
                        // or data point is passed, and the vertex branches are reached only when
                        // one is.
                        if (go is LineObject tlineObj2 && wp == null)
                            txt = tlineObj2.Caption;
                        else if (go is RouteNetwork routeNetwork2 && wp == null)
                            txt = routeNetwork2.Caption;
                        else if (go is PointLineObject plineObj && dp == null)
                            txt = plineObj.Caption;
                        else if (go is PointLineObject plineObj2 && dp != null)
                        {
                            // The position is shown one-based; a point missing from the list gives
                            // IndexOf -1 and is shown as point 0.
                            int index = plineObj2.Points.IndexOf(dp);
                            txt = "Punkt: " + (index + 1) + "\r\n";
                            txt += "Position: " + dp.Point.ToString() + "\r\n";
                        }
                        else if (go is LineObject lineObj && wp != null)
                        {
                            int index = lineObj.Points.IndexOf(wp);
                            txt = "Punkt: " + (index + 1) + "\r\n";
                            txt += "Position: " + wp.Point.ToString() + "\r\n";
                            // Distances are stored in metres and shown in kilometres with two
                            // decimals, in the current culture's format; for example, 12345 m
                            // becomes 12.35 km.
                            txt += "Strecke: " + (wp.DistanceFromStart / 1000).ToString("F2") + " km\r\n";
                            if (index > 0)
                            {
                                // The segment length is the distance gained from the previous
                                // vertex, so the first vertex has none.
                                double val = lineObj.Points[index].DistanceFromStart - lineObj.Points[index - 1].DistanceFromStart;
                                txt += "Segmentlänge: " + val.ToString("F0") + " m";
                            }

                            // During a range selection that has a start, the label also shows the
                            // distance between the start vertex and the hovered one. It is
                            // positive in either direction: a start at 2000 m and a hover at 3500
                            // m give 1500 m either way, and hovering the start vertex itself gives
                            // 0.
                            if (CurrentMouseAction == MouseAction.RangeSelection && lineObj.currentLineRange != null && lineObj.currentLineRange.Start > -1)
                            {
                                double val;
                                double dist = lineObj.Points[lineObj.currentLineRange.Start].DistanceFromStart;
                                if (lineObj.currentLineRange.Start < index)
                                {
                                    val = wp.DistanceFromStart - dist;
                                }
                                else
                                {
                                    val = dist - wp.DistanceFromStart;
                                }
                                txt += "\r\nBereichslänge: " + val.ToString("F0") + " m";
                            }

                            // Each range that contains the hovered vertex adds a line, but only if
                            // both of its ends are valid indices and End lies after Start. For
                            // example, a range from 1500 m to 4250 m is shown as 1.500 - 4.250 km
                            // = 2750 m.
                            foreach (LineRange lr in lineObj.GetRangesFromPoint(wp))
                            {
                                string rangeText = "";
                                switch (lr.Type)
                                {
                                    case LineRange.RangeType.TUNNEL:
                                        rangeText = "Tunnel/Brücke: ";
                                        break;
                                    case LineRange.RangeType.MOUNTAIN:
                                        rangeText = "Bergwertung: ";
                                        break;
                                    case LineRange.RangeType.SPRINT:
                                        rangeText = "Sprintwertung: ";
                                        break;
                                    default:
                                        rangeText = "Bereich: ";
                                        break;
                                }

                                if (lr.Start >= 0 && lr.Start < lineObj.Points.Count)
                                {
                                    WayPointObject wps = lineObj.Points[lr.Start];
                                    if (lr.End > lr.Start && lr.End < lineObj.Points.Count)
                                    {
                                        WayPointObject wpe = lineObj.Points[lr.End];
                                        rangeText += (wps.DistanceFromStart / 1000).ToString("F3") + " - " + (wpe.DistanceFromStart / 1000).ToString("F3") + " km";
                                        rangeText += " = " + (wpe.DistanceFromStart - wps.DistanceFromStart).ToString("F0") + " m";
                                        txt += "\r\n" + rangeText;
                                    }
                                }
                            }
                        }
                        else if (go is ShapeObject shapeObject && shapeObject.ParentNetwork != null)
                            txt = "Netzwerkknoten: " + shapeObject.ID;
                        else if (go is PointObject pointObject)
                            txt = pointObject.Caption;

                        // By default the label sits at the cursor's geographic position; polygons
                        // and circles always keep that, while lines and point objects move it to
                        // their hover vertex or to their own point.
                        WelnoTor.Point3D pos = new WelnoTor.Point3D(CurrentMousePosGeo.X, CurrentMousePosGeo.Y, 0);
                        if (!(go is PolygonObject) && !(go is CircleObject))
                        {
                            if (go is LineObject polyLineObject)
                            {
                                if (polyLineObject.HoverPoint != null)
                                    pos = polyLineObject.HoverPoint.Point;
                            }
                            else if (go is RouteNetwork rn && rn.SelectedSegment is LineObject lon && lon.HoverPoint != null)
                                pos = lon.HoverPoint.Point;
                            else if (go is PointObject circleObj)
                                pos = circleObj.Point;
                            else if (go is PointLineObject ppl)
                                if (ppl.HoverPoint != null)
                                    pos = ppl.HoverPoint.Point;
                        }

                        // An empty or whitespace caption hides the label instead of showing an
                        // empty box.
                        if (!string.IsNullOrWhiteSpace(txt))
                        {
                            _pointCoordText.Caption = txt;
                            _pointCoordText.Point = pos;
                            // The data object comes from the data point when one is given,
                            // otherwise from the object.
                            _pointCoordText.DataObject = dp != null ? dp.DataObject : go.DataObject;
                            // The bounding box is recalculated and the overlay is arranged again,
                            // so the label's new text and position take effect.
                            _pointCoordText.CalculateBoundingBox();
                            _pointCoordText.Visibility = Visibility.Visible;
                            _overlayLayer.InvalidateArrange();
                        }
                        else
                            HideCoordText();
                    }
                }
            }
        }

        /// <summary>
        /// Hides the hover label, and only writes Visibility when it is not already collapsed.
        /// </summary>
        internal void HideCoordText()
        {
            if (_pointCoordText != null && _pointCoordText.Visibility != Visibility.Collapsed)
            {
                _pointCoordText.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Keeps the tile panel and the object layers in step with what the canvas shows after a
        /// pan or a transform change.
        /// </summary>
        private void UpdateViewport()
        {
            try
            {
                // Without an invertible transform nothing is updated, and the previous viewport
                // values stay in place.
                if ((GeneralTransform != null) && (GeneralTransform.Inverse != null))
                {
                    // Each canvas corner is mapped back into view coordinates through the inverse
                    // transform.
                    Point vp1 = new Point(0, 0);
                    vp1 = GeneralTransform.Inverse.Transform(vp1);
                    Point vp2 = new Point(mapCanvas.ActualWidth, mapCanvas.ActualHeight);
                    vp2 = GeneralTransform.Inverse.Transform(vp2);
                    Point vp3 = new Point(0, mapCanvas.ActualHeight);
                    vp3 = GeneralTransform.Inverse.Transform(vp3);
                    Point vp4 = new Point(mapCanvas.ActualWidth, 0);
                    vp4 = GeneralTransform.Inverse.Transform(vp4);

                    // The rectangle uses only the top-left and bottom-right corners, so all four
                    // corners are also stored, in the order top-left, top-right, bottom-right,
                    // bottom-left.
                    mapPanel.ViewPortRect = new Rect(vp1, vp2);
                    mapPanel.ViewPortCoords[0] = vp1;
                    mapPanel.ViewPortCoords[1] = vp4;
                    mapPanel.ViewPortCoords[2] = vp2;
                    mapPanel.ViewPortCoords[3] = vp3;
                    mapPanel.PixelSize = new Size(mapCanvas.RenderSize.Width, mapCanvas.RenderSize.Height);
                    // Called after the rectangle, corners and pixel size are set, so the panel
                    // checks against the new values.
                    mapPanel.CheckNeedUpdate();

                    // Every layer is sized to the canvas and arranged again so its objects are
                    // placed for the new view; the route object is optional and is skipped when
                    // null.
                    _geoObjectLayer.Width = mapCanvas.ActualWidth;
                    _geoObjectLayer.Height = mapCanvas.ActualHeight;
                    _geoObjectLayer.InvalidateArrange();

                    if (_routeObject != null)
                    {
                        _routeObject.Width = mapCanvas.ActualWidth;
                        _routeObject.Height = mapCanvas.ActualHeight;
                        _routeObject.InvalidateArrange();
                    }

                    _overlayLayer.Width = mapCanvas.ActualWidth;
                    _overlayLayer.Height = mapCanvas.ActualHeight;
                    _overlayLayer.InvalidateArrange();

                    _searchLayer.Width = mapCanvas.ActualWidth;
                    _searchLayer.Height = mapCanvas.ActualHeight;
                    _searchLayer.InvalidateArrange();

                    // internSetMapCenter is true only while MapCenterGeo is assigned from the
                    // view, which separates this assignment from other assignments of the
                    // property.
                    internSetMapCenter = true;
                    // The center is taken from the control's own size, not the canvas size, and is
                    // clamped and converted like the cursor position.
                    MapCenterGeo = CoordConvert.mercatorToGeo(CheckWorldPixel(ViewToMercator(PixelToView(new WelnoTor.Point2D(ActualWidth / 2, ActualHeight / 2)))));
                    internSetMapCenter = false;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Timer callback that only forwards to Refresh.
        /// </summary>
        private void TimerUpdate(object sender, EventArgs e)
        {
            Refresh();
        }

        /// <summary>
        /// Performs the deferred first Load once the control is loaded and has a panel, then
        /// repaints the tile panel at a limited rate.
        /// </summary>
        private void Refresh()
        {
            if (!initialized && this.IsLoaded && mapPanel != null)
            {
                this.Load();
            }

            // Nothing is repainted without a map layer, the canvases and panel, or while the
            // control is hidden.
            if (SelectedMapLayer == null || mapCanvas == null || ObjectCanvas == null || mapPanel == null || !this.IsVisible)
                return;

            // Ticks are 100 ns, so 50,000,000 ticks means the panel is repainted at most once
            // every 5 seconds, however often the timer fires.
            if (DateTime.UtcNow.Ticks - lastUpdate > 50000000)
            {
                mapPanel.InvalidateVisual();
                lastUpdate = DateTime.UtcNow.Ticks;
            }
        }

        private void UpdateCopyright()
        {
            if (updateCopyrightOp == null || updateCopyrightOp.Status == DispatcherOperationStatus.Completed)
            {
                updateCopyrightOp = this.Dispatcher.BeginInvoke(new Action(_UpdateCopyright), DispatcherPriority.Background);
            }
        }

        /// <summary>
        /// Lists the names of the providers whose coverage includes the visible area at the current
        /// zoom.
        /// </summary>
        private void _UpdateCopyright()
        {
            string copyright = "";
            if (SelectedMapLayer != null && mapCanvas != null && mapPanel != null)
            {
                // The center and the four canvas corners are sampled; one of them inside a
                // coverage area is enough to list the provider.
                List<WelnoTor.Point2D> points = new List<WelnoTor.Point2D>();
                points.Add(CoordConvert.mercatorToGeo(ViewToMercator(PixelToView(new WelnoTor.Point2D(mapCanvas.ActualWidth / 2, mapCanvas.ActualHeight / 2)))));
                points.Add(CoordConvert.mercatorToGeo(ViewToMercator(PixelToView(new WelnoTor.Point2D(0, 0)))));
                points.Add(CoordConvert.mercatorToGeo(ViewToMercator(PixelToView(new WelnoTor.Point2D(0, mapCanvas.ActualHeight)))));
                points.Add(CoordConvert.mercatorToGeo(ViewToMercator(PixelToView(new WelnoTor.Point2D(mapCanvas.ActualWidth, mapCanvas.ActualHeight)))));
                points.Add(CoordConvert.mercatorToGeo(ViewToMercator(PixelToView(new WelnoTor.Point2D(mapCanvas.ActualWidth, 0)))));

                foreach (LayerImageryProvider lip in SelectedMapLayer.Providers)
                {
                    bool found = false;
                    foreach (LayerImageryProviderCoverage lipc in lip.Coverage)
                    {
                        // Zoom limits are inclusive; for example, at ZoomLevel 12 a coverage from
                        // 1 to 19 is checked, while one from 13 to 19 is not.
                        if (ZoomLevel >= lipc.ZoomFrom && ZoomLevel <= lipc.ZoomTo)
                        {
                            foreach (WelnoTor.Point2D p in points)
                            {
                                if (lipc.CoverageArea.isContaining(p))
                                {
                                    found = true;
                                    break;
                                }
                            }
                        }

                        // The first matching coverage is enough, so a provider is listed at most
                        // once.
                        if (found)
                            break;
                    }

                    if (found)
                    {
                        // Names are joined with single spaces in the order of
                        // SelectedMapLayer.Providers.
                        copyright += (copyright != "" ? " " : "") + lip.Name;
                    }
                }
            }

            CopyrightText = copyright;
            CopyrightVisible = !string.IsNullOrWhiteSpace(CopyrightText);
        }

        /// <summary>
        /// Starts ExecuteInitialization as a long-running task, but only if no task was started yet
        /// and no layer configuration is present; repeated calls start nothing more.
        /// </summary>
        public void LoadMapLayers()
        {
            if (initializeThread == null && this.MapLayerConfig == null)
            {
                initializeThread = Task.Factory.StartNew(ExecuteInitialization, TaskCreationOptions.LongRunning);
            }
        }
    }
}
