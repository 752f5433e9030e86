/*
 * Plain data holder for one map tile: base and overlay bitmaps, their URLs, layer key, quad key,
 * culture and numeric ID, plus Tick, InQueue and NoTile fields; it has no methods.
 */
using System;
using System.Windows;
using WelnoTor;
using Microsoft.Maps.MapControl.WPF;

namespace PELLERIX.Maps
{
	using System.Windows.Controls;
	using System.Windows.Media.Imaging;

	//**************** Common **********************
	/// <summary>
	/// Image Tile Information
	/// </summary>
	internal class ImageTile
	{
		// Tile Image
		public BitmapSource Image;
		public BitmapSource OverlayImage;
		public long Tick;
		public Boolean InQueue;

		// Information
		public ulong TileID;
		public String URL;
		public String OverlayURL;
		public String LayerKey;
		public String QuadKey;
		public String Culture;
		public Boolean NoTile;
	}
}
