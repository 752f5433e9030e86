/*
 * Sets up the map control and handles its raw mouse input. The static constructor registers the
 * control's dependency properties and default style. The instance constructor creates the image
 * cache, a 30 ms redraw timer, three geo-object layers, a hidden coordinate label and a hidden
 * position marker. The mouse handlers record where and when presses happen for later dragging and
 * context-menu use. The wheel handler zooms around the pointer by comparing its transformed
 * position before and after the zoom change. Dispose releases the caches and stops the timer.
 */
using GeoJSON.Net;
using GeoJSON.Net.Feature;
using GeoJSON.Net.Geometry;
using Microsoft.Maps.MapControl.WPF;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Point = System.Windows.Point;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using System.Xml.Linq;
using System.Xml.Serialization;
using WelnoTor;
using PELLERIX.Maps.GeoObjects;
using PELLERIX.Maps.Properties;

namespace PELLERIX.Maps
{
    public partial class Map : Control, IDisposable
    {
        RouteObject _routeObject = new RouteObject();
        HeightProfile _heightProfile = new HeightProfile();

        /// <summary>
        /// A stack, so the most recent undo step is popped first.
        /// </summary>
        Stack<UndoStep> _undoQueue = new Stack<UndoStep>();

        static Map()
        {
            // Makes WPF look up the theme style keyed by the Map type, which supplies the control
            // template.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Map), new FrameworkPropertyMetadata(typeof(Map)));
            CurrentMouseActionProperty = DependencyProperty.Register(nameof(CurrentMouseAction), typeof(MouseAction), typeof(Map), new PropertyMetadata(MouseAction.MoveMap));
            CurrentMousePosGeoPropertyKey = DependencyProperty.RegisterReadOnly(nameof(CurrentMousePosGeo), typeof(WelnoTor.Point2D), typeof(Map), new PropertyMetadata(new WelnoTor.Point2D()));
            MapLayerConfigPropertyKey = DependencyProperty.RegisterReadOnly(nameof(MapLayerConfig), typeof(MapLayerConfig), typeof(Map), new PropertyMetadata(null));
            SelectedMapLayerProperty = DependencyProperty.Register(nameof(SelectedMapLayer), typeof(MapLayer), typeof(Map), new PropertyMetadata(null, SelectedMapLayerPropertyChanged));
            // Zoom and ZoomLevel both default to 1.0, and each has its own change callback.
            ZoomLevelProperty = DependencyProperty.Register(nameof(ZoomLevel), typeof(double), typeof(Map), new PropertyMetadata(1.0, ZoomLevelPropertyChanged));
            ZoomProperty = DependencyProperty.Register(nameof(Zoom), typeof(double), typeof(Map), new PropertyMetadata(1.0, ZoomPropertyChanged));
            MapAngleProperty = DependencyProperty.Register(nameof(MapAngle), typeof(double), typeof(Map), new PropertyMetadata(0.0, MapAnglePropertyChanged));
            MapCenterGeoProperty = DependencyProperty.Register(nameof(MapCenterGeo), typeof(WelnoTor.Point2D), typeof(Map), new PropertyMetadata(new WelnoTor.Point2D(), MapCenterGeoPropertyChanged));
            SelectedSearchResultProperty = DependencyProperty.Register(nameof(SelectedSearchResult), typeof(GeoObject), typeof(Map), new PropertyMetadata(null, SelectedSearchResultPropertyChanged));
        }



        public Map()
        {
            Focusable = true;
            EnableInput = true;
            EnableEdit = true;

            imageCache = new ImageCache(this, 8);

            // This constructor overload starts the timer at once, so TimerUpdate runs every 30 ms
            // on the control's dispatcher until Dispose stops it.
            timer = new DispatcherTimer(TimeSpan.FromMilliseconds(30), DispatcherPriority.Input, new EventHandler(TimerUpdate), Dispatcher);



            _geoObjectLayer = new PELLERIX.Maps.GeoObjects.GeoObjectLayer();
            _overlayLayer = new PELLERIX.Maps.GeoObjects.GeoObjectLayer();
            _searchLayer = new PELLERIX.Maps.GeoObjects.GeoObjectLayer();


            PELLERIX.Maps.GeoObjects.TemplatedPointObject coordText = new PELLERIX.Maps.GeoObjects.TemplatedPointObject();
            // A resource reference resolves the template by key at runtime and follows later
            // changes to that resource.
            coordText.SetResourceReference(TemplatedPointObject.TemplateProperty, "MapCoordText");
            coordText.Visibility = Visibility.Collapsed;
            coordText.IsSelectable = false;
            // Pointing DataObject at the label itself lets its template bind to the label's own
            // properties.
            coordText.DataObject = coordText;
            PointCoordText = coordText;

            _positionMarker = new PELLERIX.Maps.GeoObjects.PositionMarker();
            // Stays hidden until a position is to be shown.
            _positionMarker.Visibility = Visibility.Collapsed;
        }



        public void Dispose()
        {
            imageCache.Dispose();
            // Caching may never have been assigned, so it is checked for null, unlike imageCache,
            // which the constructor always creates.
            if (Caching != null)
                Caching.Dispose();

            timer.Stop();
        }


        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            // Stores the last mouse position before the base class opens the menu, so menu actions
            // can use the point that was clicked.
            ContextPosition = currentMousePos;

            base.OnContextMenuOpening(e);
        }

        private void bi_DownloadCompleted(object sender, EventArgs e)
        {
            // Only the brand logo's download updates the image, and only once the logoImage
            // template part exists.
            if (sender == brandLogo)
                if (this.logoImage != null)
                    this.logoImage.Source = brandLogo;
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            // Clears the left-button press so movement after the pointer leaves is not treated as
            // a drag.
            _mouseDown = false;
        }

         

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            if (!EnableInput)
                return;

            this.Focus();

            // A right-button start point is recorded only while editing is enabled.
            if (this.EnableEdit && e.ChangedButton == MouseButton.Right && e.ButtonState == MouseButtonState.Pressed)
            {
                Point p = e.GetPosition(mapCanvas);
                rightMouseStartPos = new WelnoTor.Point2D(p.X, p.Y);
            }


            if (e.ChangedButton == MouseButton.Left) //left mouse button
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    _mouseDown = true; //left mouse button pressed

                    Point p = e.GetPosition(mapCanvas);
                    mouseStartPos = new WelnoTor.Point2D(p.X, p.Y);


                    mouseStart = mouseStartPos;
                    // The start point and UTC tick count mark where and when the left press began.
                    mouseStartTime = DateTime.UtcNow.Ticks;
                }
            // Capture is taken for any button, including presses that recorded nothing, so mouse
            // events keep arriving outside the control.
            CaptureMouse();
        }

         

        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            if (!EnableInput)
                return;
            if (SelectedMapLayer == null || GeneralTransform == null)
                return;
            e.GetPosition(mapCanvas);
                                             
            // Example: with Zoom 4 and Delta 120, the new zoom is 4 + 1.2 × 1 = 5.2. With Zoom 1
            // and Delta -120, it is 0.7, which is clamped up to 1. With MaxZoom 18 the limit is
            // 2^17, and a larger value leaves Zoom unchanged rather than capped.
            Point oldMouseMapPanelPoint = System.Windows.Input.Mouse.GetPosition(mapPanel);
            Point oldTransformedPoint = GeneralTransform.Transform(oldMouseMapPanelPoint);
             

            //calculate new zoom factor
            double newZoom = Zoom + (e.Delta / 100.0) * (Zoom / 4);

            if (newZoom < 1)
                newZoom = 1;

            //test if the specified zoom rate exceeds the maximum
            if (mapPanel != null && mapPanel.SelectedMapLayer != null)
                if (newZoom <= Math.Pow(2, SelectedMapLayer.MaxZoom - 1))
                    Zoom = ((double)newZoom);

            // get new transformed position
            Point MouseMapPanelPoint = GeneralTransform.Transform(oldMouseMapPanelPoint);

            // calculate delta 
            Point translatedDelta = new Point(MouseMapPanelPoint.X - oldTransformedPoint.X, MouseMapPanelPoint.Y - oldTransformedPoint.Y);

            //sets new translation 
            mapPanel.Translation.X -= translatedDelta.X;
            // The same panel point is transformed again after the zoom. Its shift is subtracted
            // from the translation, so the spot under the cursor stays put.
            mapPanel.Translation.Y -= translatedDelta.Y;

            UpdateViewport();

            UpdateCopyright();
        }


        /// <summary>
        /// Can be set only from inside Map.
        /// </summary>
        public PELLERIX.Maps.GeoObjects.GeoObject LastContextMenuGeoObject { get; private set; }

    }
}
