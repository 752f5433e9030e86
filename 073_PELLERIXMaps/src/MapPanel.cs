using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using WelnoTor;

namespace PELLERIX.Maps
{
	/// <summary>
	/// The template part that draws the tiles. Its render transform (Scaling, Rotation,
	/// Translation) maps view coordinates (Mercator shifted by 180, Y down) to pixels; the map
	/// keeps the visible area in ViewPortRect/ViewPortCoords (view coordinates).
	/// </summary>
	public class MapPanel : Panel
	{
		public MapPanel()
		{
			var group = new TransformGroup();
			group.Children.Add(Scaling);
			group.Children.Add(Rotation);
			group.Children.Add(Translation);
			RenderTransform = group;
			ClipToBounds = false;
		}

		// Zoom 1 (zoom level 1): the 360 view units of the world are 512 pixels.
		public ScaleTransform Scaling { get; } = new ScaleTransform(512.0 / 360.0, 512.0 / 360.0);
		public RotateTransform Rotation { get; } = new RotateTransform();
		public TranslateTransform Translation { get; } = new TranslateTransform();

		public Rect ViewPortRect { get; set; }
		public Point[] ViewPortCoords { get; } = new Point[4];
		public Size PixelSize { get; set; }
		public MapLayer SelectedMapLayer { get; set; }
		public Map ParentMap { get; set; }

		ImageCache _cache;
		internal ImageCache Cache
		{
			get { return _cache; }
			set
			{
				_cache = value;
				// A downloaded tile redraws the panel on its own thread.
				_cache.TileReady = (s, e) => Dispatcher.BeginInvoke((Action)InvalidateVisual);
			}
		}

		/// <summary>
		/// The visible area changed: draw again.
		/// </summary>
		public void CheckNeedUpdate()
		{
			InvalidateVisual();
		}

		/// <summary>
		/// Draws the tiles of the layer's zoom level that cover the visible area.
		/// </summary>
		protected override void OnRender(DrawingContext dc)
		{
			base.OnRender(dc);
			if (Cache == null || ParentMap == null || SelectedMapLayer == null)
				return;
			int level = (int)Math.Round(ParentMap.ZoomLevel);
			level = Math.Max(Math.Max(1, SelectedMapLayer.MinZoom), Math.Min(level, SelectedMapLayer.MaxZoom));
			Point2D a = ParentMap.ViewToMercator(new Point2D(ViewPortRect.Left, ViewPortRect.Top));
			Point2D b = ParentMap.ViewToMercator(new Point2D(ViewPortRect.Right, ViewPortRect.Bottom));
			Box2D box = new Box2D(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
			Cache.UsedImageKeys.Clear();
			foreach (ulong handle in QuadTile64.getHandlesFromBox(Map.QuadBox, box, level))
			{
				ImageTile tile = Cache.GetImage(handle, false);
				if (tile == null || tile.NoTile || tile.Image == null)
					continue;
				QuadTile64 qt = new QuadTile64();
				qt.setUInt(handle);
				Box2D tb = QuadTile64.getBBox(Map.QuadBox, qt);
				Point2D tl = ParentMap.MercatorToView(new Point2D(tb.XMin, tb.YMax));
				Point2D br = ParentMap.MercatorToView(new Point2D(tb.XMax, tb.YMin));
				Rect r = new Rect(tl.X, tl.Y, br.X - tl.X, br.Y - tl.Y);
				dc.DrawImage(tile.Image, r);
				if (tile.OverlayImage != null)
					dc.DrawImage(tile.OverlayImage, r);
			}
			Cache.CheckGarbage();
		}
	}
}
