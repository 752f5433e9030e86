using GeoJSON.Net;
using GeoJSON.Net.Feature;
using GeoJSON.Net.Geometry;

using Newtonsoft.Json.Linq;
using PELLERIX.Maps.Dialogs;

using System.Collections.Generic;
using System.Windows;
using Point = System.Windows.Point;
using System.Windows.Media;
using System.ComponentModel;

using WelnoTor;

namespace PELLERIX.Maps.GeoObjects
{
    /// <summary>
    /// Provides a point object that uses an image as its symbol - manages location and scaling
    /// </summary>
    public class ImagePointObject : PointObject
    {
        /// <summary>
        /// Image to be shown
        /// </summary>
        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.Register("Source", typeof(ImageSource), typeof(ImagePointObject),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, delegate (DependencyObject o,
            DependencyPropertyChangedEventArgs e)
            { (o as ImagePointObject).StoreValue(UndoProperties.Source, e.OldValue); }));
        /// <summary>
        /// Change permanant size of image
        /// </summary>
        public static readonly DependencyProperty ImageSizeProperty =
            DependencyProperty.Register("ImageSize", typeof(Size), typeof(ImagePointObject),
            new FrameworkPropertyMetadata(new Size(32.0,32.0), FrameworkPropertyMetadataOptions.AffectsMeasure,
            delegate (DependencyObject o,
            DependencyPropertyChangedEventArgs e)
            { (o as ImagePointObject).StoreValue(UndoProperties.ImageSize, e.OldValue); }));
        /// <summary>
        /// Rescale per zoom
        /// </summary>
        public static readonly DependencyProperty ScaleProperty =
            DependencyProperty.Register("Scale", typeof(Vector2D), typeof(ImagePointObject),
            new FrameworkPropertyMetadata(new Vector2D(1.0,1.0), FrameworkPropertyMetadataOptions.AffectsMeasure,
            delegate (DependencyObject o,
            DependencyPropertyChangedEventArgs e)
            { (o as ImagePointObject).StoreValue(UndoProperties.Scale, e.OldValue); }));

        /// <summary>
        /// Each change stores the old value for undo, including changes made by DoRestore itself.
        /// </summary>
        public static readonly DependencyProperty CenterProperty =
            DependencyProperty.Register("Center", typeof(Point2D), typeof(ImagePointObject),
            new FrameworkPropertyMetadata(new Point2D(0.5,0.5), FrameworkPropertyMetadataOptions.AffectsRender,
            delegate (DependencyObject o,
            DependencyPropertyChangedEventArgs e)
            { (o as ImagePointObject).StoreValue(UndoProperties.Center, e.OldValue); }));


        /// <summary>
        /// Symbol to be shown
        /// </summary>
        [Category("Maps")]
        public ImageSource Source { get { return (ImageSource)GetValue(SourceProperty); } set { SetValue(SourceProperty, value); } }

        /// <summary>
        /// Size of image in pixels - temporary scaling should be done via Scale()
        /// </summary>
        [Category("Maps")]
        public Size ImageSize { get { return (Size)GetValue(ImageSizeProperty); } set { SetValue(ImageSizeProperty, value); } }


        /// <summary>
        /// Rescale image at application time - may be independet x,y
        /// </summary>
        [Category("Maps")]
        [TypeConverter(typeof(Vector2DConverter))]
        public Vector2D Scale { get { return (Vector2D)GetValue(ScaleProperty); } set { SetValue(ScaleProperty, value); } }

        /// <summary>
        /// Which point on the image should be our anchor point - this allows for customizing the image anchor so that fixed points on an image can be used
        /// instead of the center
        /// </summary>
        [TypeConverter(typeof(Point2DConverter))]
        [Category("Maps")]
        public Point2D Center { get { return (Point2D)GetValue(CenterProperty); } set { SetValue(CenterProperty, value); } }


        public ImagePointObject() : base()
        {
           
        }


        // FrameworkElement Overrides------------------------------------------------------------------------------------------------------------
        protected override Size MeasureOverride(Size constraint)
        {
            // The unscaled ImageSize is reported for both measure and arrange; Scale is applied
            // only when drawing and in ArrangeObject.
            return ImageSize;
        }
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            return ImageSize;
        }

        internal override void ArrangeObject()
        {
            Point2D p1 = _map.MercatorToView(this.PointMercator);
            Point pm = this._map.GeneralTransform.Transform(new Point(p1.X, p1.Y));
            // Center is a fraction of the image size, so (0.5, 0.5) puts the image middle on the
            // point; with a 32x32 image the rect starts at (pm.X - 16, pm.Y - 16). The offset is
            // scaled like width and height, so the anchor stays on the chosen point at any Scale.
            this.Arrange(new Rect(pm.X - ImageSize.Width * Scale.X * Center.X, pm.Y - ImageSize.Height * Scale.Y * Center.Y, ImageSize.Width * Scale.X, ImageSize.Height * Scale.Y));
        }
        protected override void OnRender(DrawingContext dc)
        {
            if (this.Source != null)
            {
                Rect render_rect = new Rect(0.0,0.0, ImageSize.Width * Scale.X, ImageSize.Height * Scale.Y);
                dc.DrawImage(this.Source, render_rect);
            }
        }

        //------------------------------------------------------------------------------------------------------

        // Undo/Redo---------------------------------------------
        internal override void DoRestore(UndoState state)
        {
            // The base restores the shared point state; only properties recorded for this type are
            // handled below.
            base.DoRestore(state);

            foreach (KeyValuePair<UndoProperties, object> kvp in state.Properties)
            {
                switch (kvp.Key)
                {
                    case UndoProperties.Source:
                        this.Source = (ImageSource)kvp.Value;
                        break;
                    case UndoProperties.ImageSize:
                        this.ImageSize = (Size)kvp.Value;
                        break;
                    case UndoProperties.Scale:
                        this.Scale = (WelnoTor.Vector2D)kvp.Value;
                        break;
                    case UndoProperties.Center:
                        this.Center = (WelnoTor.Point2D)kvp.Value;
                        break;
                }
            }

        }
       
    }
}
