using System;
using System.IO;

namespace PELLERIX.Maps
{
	/// <summary>
	/// Disk cache of map tiles and of small temporary files (layer metadata, tile sessions) below
	/// one folder. A tile the server does not have is recorded as a no-tile, so it is not asked
	/// for again.
	/// </summary>
	public class MapCaching : IDisposable
	{
		readonly string _folder;
		bool _open;

		public MapCaching(string folder)
		{
			_folder = folder;
			Directory.CreateDirectory(folder);
			_open = true;
		}

		public bool IsOpen()
		{
			return _open;
		}

		/// <summary>
		/// The cached tile, or null when it is not cached; noTile tells that the server has none.
		/// </summary>
		public byte[] GetTile(string layerKey, string quadKey, string culture, out bool noTile)
		{
			string file = TileFile(layerKey, quadKey, culture);
			noTile = _open && File.Exists(file + ".notile");
			if (!_open || noTile || !File.Exists(file))
				return null;
			return File.ReadAllBytes(file);
		}

		public void SetTile(string layerKey, string quadKey, string culture, byte[] data, bool noTile)
		{
			if (!_open)
				return;
			string file = TileFile(layerKey, quadKey, culture);
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			if (noTile)
			{
				File.WriteAllBytes(file + ".notile", new byte[0]);
				File.Delete(file);
			}
			else
			{
				File.WriteAllBytes(file, data);
				File.Delete(file + ".notile");
			}
		}

		public byte[] GetTempFile(string name)
		{
			string file = Path.Combine(_folder, "temp", name);
			return _open && File.Exists(file) ? File.ReadAllBytes(file) : null;
		}

		public void SetTempFile(string name, byte[] data)
		{
			if (!_open)
				return;
			Directory.CreateDirectory(Path.Combine(_folder, "temp"));
			File.WriteAllBytes(Path.Combine(_folder, "temp", name), data);
		}

		public void Dispose()
		{
			_open = false;
		}

		string TileFile(string layerKey, string quadKey, string culture)
		{
			return Path.Combine(_folder, "tiles", layerKey, string.IsNullOrEmpty(culture) ? "_" : culture, quadKey);
		}
	}
}
