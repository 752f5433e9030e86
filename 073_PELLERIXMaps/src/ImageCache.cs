/*
 * Keeps map tile images in memory, keyed by 64-bit quad tile IDs, and fills them in on background
 * workers. On a hit, GetImage returns the tile at once. On a miss, it stores a pending ImageTile
 * holding its base and optional overlay URLs and queues it. The workers started by the constructor
 * drain that queue: they try the offline MapCaching store first and fall back to HTTP, decode into
 * frozen bitmaps, recolour DEM elevation tiles and raise TileReady. The dictionary and
 * usedImageKeys are guarded by a lock on imageCache and the queue by downloadQueueMutex; where
 * both are held, the lock is taken first, and CheckGarbage evicts stale unused tiles and prunes
 * the queue.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media.Imaging;
using PELLERIX.Common;

namespace PELLERIX.Maps
{
	/// <summary>
	/// Represents the Cache to hold Map-Tile Images in Memory
	/// </summary>
	internal class ImageCache : IDisposable
	{
		#region Private Properties		
		/// <summary>
		/// The lock on this dictionary also guards usedImageKeys in GetImage and CheckGarbage;
		/// workers write tile fields without it, reaching the entries through the queued
		/// references.
		/// </summary>
		private Dictionary<UInt64, ImageTile> imageCache = new Dictionary<UInt64, ImageTile>();
		/// <summary>
		/// Holds the keys touched by cache hits plus all their ancestors; CheckGarbage spares the
		/// tiles listed here and keeps queued downloads only for them. Nothing in this class
		/// removes keys from it.
		/// </summary>
		private HashSet<UInt64> usedImageKeys = new HashSet<ulong>();

		/// <summary>
		/// Holds the time in ticks of the last sweep, which CheckGarbage compares against.
		/// </summary>
		private long GarbageCollector = DateTime.Now.Ticks;

		private MapCaching caching;
		public MapCaching Caching
		{
			get { return caching; }
			set { caching = value; }
		}

		private Queue<ImageTile> downloadQueue = new Queue<ImageTile>();
		private Mutex downloadQueueMutex = new Mutex();

		/// <summary>
		/// Round-robin index into the layer's SubDomains; it is incremented before use, so with
		/// four subdomains successive misses use 1, 2, 3, 0, 1.
		/// </summary>
		private int mapServNum;
		private Map parent;
		private bool abortThreads = false;
		#endregion

		private EventHandler _tileReady;
		public EventHandler TileReady
		{
			get { return _tileReady; }
			set { _tileReady = value; }
		}

		private List<Task> downloadThreads;

		public HashSet<UInt64> UsedImageKeys
		{
			get { return usedImageKeys; }
		}

		#region Constructor
		/// <summary>
		/// Starts one long-running task per worker, each running DownloadExecuter until Dispose;
		/// with worker 0, queued tiles are never fetched and stay InQueue.
		/// </summary>
		public ImageCache(Map _parent, int worker)
		{
			parent = _parent;
			downloadThreads = new List<Task>();
			for (int i = 0; i < worker; i++)
			{
				Task thread = Task.Factory.StartNew(new Action(this.DownloadExecuter), TaskCreationOptions.LongRunning);
				downloadThreads.Add(thread);
			}
		}

		/// <summary>
		/// Idle workers see the flag after at most one 100 ms sleep; nothing else is released here.
		/// </summary>
		public void Dispose()
		{
			// This stops the workers of this ImageCache instance. A
			// worker finishes its current tile before it sees the flag.
			abortThreads = true;
		}
		#endregion Constructor

		#region Get an Image
		public ImageTile GetImage(UInt64 hnd, bool doNotDownload)
		{
			try
			{
				lock (imageCache)
				{
				if (imageCache.ContainsKey(hnd))
				{
					if (!usedImageKeys.Contains(hnd))
					{
						usedImageKeys.Add(hnd);
					}

					// Marks every ancestor up to level 1 as used, so CheckGarbage keeps the
					// coarser tiles above a tile that is being shown.
					WelnoTor.QuadTile64 qt = new WelnoTor.QuadTile64();
					qt.setUInt(hnd);
					do
					{
						qt = qt.getParent();
						if (!usedImageKeys.Contains(qt.getUInt()))
						{
							usedImageKeys.Add(qt.getUInt());
						}
					} while (qt.getLevel() > 1);

					// Refreshes Tick on each hit; this is the only place where the age checked by
					// CheckGarbage is reset.
					var it = imageCache[hnd];
					it.Tick = DateTime.Now.Ticks;
					imageCache[hnd] = it;

					return it;
				}
				else
				{
					// Returns null without creating an entry, so a later call with doNotDownload
					// false can still queue the tile.
					if (parent == null || parent.SelectedMapLayer == null || doNotDownload)
					{
						// Nicht gefunden - und soll laut Aufruf auch keine Daten holen - also zurück und gleich zur Übergeordneten springen!
						return null;
					}

					// Gesuchten Kachel-Key holen
					WelnoTor.QuadTile64 qt = new WelnoTor.QuadTile64();
					qt.setUInt(hnd);

					// Quad-Key erstellen
					string quadKey = qt.getName();

					// Tile suchen
					int tilex, tiley;
					int levelofdetail = 0;

					// Converts the quad key into tile x, y and level, so GetUri receives both the
					// quad key and the x, y, level form.
					WelnoTor.QuadTile64.convertMM2XYZ(WelnoTor.QuadTile64.getMMStringFromID(WelnoTor.QuadTile64.convertBing2ID(quadKey)), out tilex, out tiley, out levelofdetail);


					// Tile-Url erstellen
					mapServNum++;
					if (mapServNum >= parent.SelectedMapLayer.SubDomains.Length) mapServNum = 0;
					string url = parent.SelectedMapLayer.GetUri(mapServNum, quadKey, Map.MapCulture, 
						parent.UseSession ? Map.BingSessionKey : Map.BingMapsKey, tilex, tiley, levelofdetail);

					string overlayUrl = null;
					if (parent.SelectedMapLayer.HasOverlay)
					{
						overlayUrl = parent.SelectedMapLayer.GetOverlayUri(mapServNum, quadKey, Map.MapCulture, 
							parent.UseSession ? Map.BingSessionKey : Map.BingMapsKey, tilex, tiley, levelofdetail);
					}


					var it = new ImageTile()
					{
						Image = null,
						Tick = DateTime.Now.Ticks,
						InQueue = true,
						TileID = hnd,
						URL = url,
						OverlayURL = overlayUrl,
						NoTile = false,
						LayerKey = parent.SelectedMapLayer.Key,
						QuadKey = qt.getName(),
						Culture = Map.MapCulture
					};

					// Storing the pending entry before queuing means repeated requests for the
					// same key hit it and get the tile with Image still null, instead of queuing
					// it twice. This miss path does not add hnd to usedImageKeys.
					imageCache[hnd] = it;

					// in die Download-Queue packen!
					downloadQueueMutex.WaitOne();
					downloadQueue.Enqueue(it);
					downloadQueueMutex.ReleaseMutex();

					return it;
				}
				}
			}
			catch (Exception ex)
			{
			}


			// Reached only when an exception inside the try was swallowed.
			return null;
		}
		#endregion

		#region Download-Executor
		/// <summary>
		/// Every worker task runs this loop: take one tile under the mutex, resolve it, then
		/// repeat; an empty queue costs a 100 ms sleep.
		/// </summary>
		private void DownloadExecuter()
		{
			// Thread für die Map-Download, läuft die ganze Zeit durch...
			while (!abortThreads)
			{
				ImageTile iti = null;

				///////////////////////////////////////////////////////////////
				// Get next download
				// mit Mutex, da kann kein anderer Thread parallel ne Anfrage
				// aus der Queue entfernen oder drin einfügen
				// zweiter Thread wird in der anderen Anfrage benutzt
				// die Kacheln nachzuladen...

				downloadQueueMutex.WaitOne();
				if (downloadQueue.Count > 0) iti = downloadQueue.Dequeue();
				downloadQueueMutex.ReleaseMutex();

				///////////////////////////////////////////////////////////////
				// Download it...
				if (iti != null)
				{
					// The offline store is tried first, and the overlay is looked up only when the
					// base is not marked no-tile.
					if (caching != null)
					{
						bool noTile;
						var tileData = caching.GetTile(iti.LayerKey, iti.QuadKey, iti.Culture, out noTile);
						byte[] overlayTileData = null;
						if (iti.OverlayURL != null && !noTile)
						{
							bool dummy;
							overlayTileData = caching.GetTile(iti.LayerKey + "_overlay", iti.QuadKey, iti.Culture, out dummy);
						}
						// Ein- Fallunterscheidung für die Darstellung von NoTile-Kacheln!
						if (noTile)
						{
							// No-Tile-Kacheln nicht anzeigen!!
							iti.NoTile = noTile;
						}
						else
						{
							try
							{
							if (tileData != null)
							{
								MemoryStream st = new MemoryStream(tileData);
								// Frames.Single throws on a multi-frame image; that and any other
								// decode error clear tileData in the catch below, which sends the
								// tile on to the HTTP download.
								var image = new WriteableBitmap(BitmapDecoder.Create(st, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.None).Frames.Single());

								// DEM tiles carry 16-bit elevation samples in a 256 by 256 image
								// (stride 512 bytes), mapped into a 24-bit colour image of 196608
								// bytes (65536 pixels times 3). Negative values become blue. From
								// 0 to 750 green ramps from 128 to 255, from 750 to 850 it blends
								// into brown (108,40,43), up to 1800 it stays brown, then it
								// brightens toward white, reached at 2400 and clamped above. A
								// decoded image of another size or format throws at CopyPixels.
								if (iti.LayerKey == "DEM")
								{
									var newImage = new WriteableBitmap(256, 256, 96, 96, System.Windows.Media.PixelFormats.Rgb24, null);
									short[] data = new short[65536];
									image.CopyPixels(data, 256 * 2, 0);

									byte[] newData = new byte[196608];

									for (int i = 0; i < data.Length; i++)
									{
									byte red = 0;
									byte green = 0;
									byte blue = 0;
										if (data[i] < 0)
											blue = 255;
										else if (data[i] >= 0 && data[i] <= 750)
										{
											// Example: 375 gives factor 0.5 and green 128 +
											// Math.Round(63.5) = 192, since Math.Round rounds half
											// to even.
											double factor = (double)data[i] / 750.0;
											green = (byte)(128 + Math.Round(127 * factor));
										}
										else if (data[i] > 750 && data[i] < 850)
										{
											red = 0;
											green = 255;
											blue = 0;
											double factor = ((double)data[i] - 750.0) / 100.0;
											// Example: 800 gives factor 0.5, so red 54, green 255
											// - 108 = 147 and blue 22.
											red = (byte)Math.Round(108 * factor);
											green = (byte)(255 - (byte)Math.Round(215 * factor));
											blue = (byte)Math.Round(43 * factor);
										}
										else if (data[i] >= 850 && data[i] < 1800)
										{
											red = 108; green = 40; blue = 43;
										}
										else
										{
											// Example: 2100 gives factor 0.5, so red 108 + 74 =
											// 182, green 40 + 108 = 148 and blue 43 + 106 = 149.
											double factor = ((double)data[i] - 1800.0) / 600.0;
											if(factor > 1.0) factor = 1.0;
											red = (byte)(108 + Math.Round(147 * factor));
											green = (byte)(40 + Math.Round(215 * factor));
											blue = (byte)(43 + Math.Round(212 * factor));
										}
	
										newData[i * 3] = red;
										newData[i * 3 + 1] = green;
										newData[i * 3 + 2] = blue;
									}

									newImage.WritePixels(new System.Windows.Int32Rect(0, 0, 256, 256), newData, 256 * 3, 0);
									image = newImage;
								}
								// Freezing lets the UI thread read a bitmap that was created on
								// this worker thread.
								image.Freeze();
								iti.Image = image;
								 
								st.Close();

								if (overlayTileData != null)
								{
									st = new MemoryStream(overlayTileData);
									image = new WriteableBitmap(BitmapDecoder.Create(st, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.None).Frames.Single());
									image.Freeze();
									iti.OverlayImage = image;
									st.Close();
								}
							}
							}
							catch (Exception)
							{
								tileData = null;
							}
						}
						// InQueue is cleared only when the cache produced the tile and any overlay
						// it needs. Otherwise the tile falls through to the network download below.
						if ((tileData != null && (iti.OverlayURL == null || overlayTileData != null)) || iti.NoTile)
						{
							// REM: Also wenn man "no-tile"-Kacheln nicht anzeigen will 
							// müssen die Images "dennoch" zugewiesen werden!
							// da die Ereignismethode der Map-Klasse sonst immer auf null zeiht,
							// da die Anforderung quasi noch im Gange ist...
							iti.InQueue = false;

							// TileReady is raised on the worker thread, with this cache as sender
							// and null arguments.
							if (_tileReady != null)
							{
								Helper.callDelegate(_tileReady, this, null);
							}
						}
					}

					// Still true when there is no offline store, on a cache miss or failed decode,
					// or when the base was cached but its overlay was not; in that last case the
					// base is downloaded again too.
					if (iti.InQueue)
					{
						HttpWebResponse resp = null;
						try
						{
							// Verbindung herstellen
							HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(iti.URL);
							// A five-second timeout; when it expires, the request throws into the
							// catch below.
							req.Timeout = 5000;
							req.UserAgent = "Mozilla/5.0 (Windows NT x.y; rv:10.0) Gecko/20100101 Firefox/10.0";
							resp = (HttpWebResponse)req.GetResponse();

							// A no-tile answer leaves Image null, sets NoTile and records the flag
							// in the offline store with no data.
							if (resp.Headers["X-VE-Tile-Info"] == "no-tile")
							{
								// Nichrt vorhandene Tile holen...
								iti.NoTile = true;

								if (caching != null)
								{
									caching.SetTile(iti.LayerKey, iti.QuadKey, iti.Culture, null, true);
								}
							}
							else
							{


								// Bildstream holen
								long filesize = resp.ContentLength;
								Stream st = resp.GetResponseStream();
								BinaryReader br = new BinaryReader(st);
								// Reads exactly ContentLength bytes; when the server sends no
								// length, ContentLength is -1 and ReadBytes throws into the catch.
								byte[] tileData = br.ReadBytes((int)filesize);
								MemoryStream ms = new MemoryStream(tileData);
								var image = new WriteableBitmap(BitmapDecoder.Create(ms, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.None).Frames.Single());

								// The same elevation colouring as in the offline branch above.
								if (iti.LayerKey == "DEM")
								{
									var newImage = new WriteableBitmap(256, 256, 96, 96, System.Windows.Media.PixelFormats.Rgb24, null);
									short[] data = new short[65536];
									image.CopyPixels(data, 256 * 2, 0);

									byte[] newData = new byte[196608];

									for(int i = 0; i < data.Length; i++)
									{
										byte red = 0;
										byte green = 0;
										byte blue = 0;
										if(data[i] < 0)
											blue = 255;
										else if (data[i] >= 0 && data[i] <= 750)
										{
											double factor = (double)data[i] / 750.0;
											green = (byte)(128 + Math.Round(127 * factor));
										}
										else if (data[i] > 750 && data[i] < 850)
                                        {
											red = 0;
											green = 255;
											blue = 0;
											double factor = ((double)data[i] - 750.0) / 100.0;
											red = (byte)Math.Round(108 * factor);
											green = (byte)(255 - (byte)Math.Round(215 * factor));
											blue = (byte)Math.Round(43 * factor);
										}
										else if (data[i] >= 850 && data[i] < 1800)
										{
											red = 108; green = 40; blue = 43;
										}
										else
										{
											double factor = ((double)data[i] - 1800.0) / 600.0;
											if(factor > 1.0) factor = 1.0;
											red = (byte)(108 + Math.Round(147 * factor));
											green = (byte)(40 + Math.Round(215 * factor));
											blue = (byte)(43 + Math.Round(212 * factor));
										}
	
										newData[i * 3] = red;
										newData[i * 3 + 1] = green;
										newData[i * 3 + 2] = blue;
									}

									newImage.WritePixels(new System.Windows.Int32Rect(0, 0, 256, 256), newData, 256 * 3, 0);
									image = newImage;
                                }

								image.Freeze();
								iti.Image = image;

								ms.Dispose();
								br.Dispose();
								st.Dispose();

								if (caching != null)
								{
									// The raw downloaded bytes are stored, not the recoloured
									// image, so a DEM tile is recoloured again each time it is
									// read from the store.
									caching.SetTile(iti.LayerKey, iti.QuadKey, iti.Culture, tileData, false);
								}
							}

							// The overlay is fetched even after a no-tile base answer, and it is
							// stored under the layer key plus "_overlay", the key the offline
							// lookup uses.
							if (iti.OverlayURL != null)
							{
								// Verbindung herstellen
								HttpWebRequest overlayReq = (HttpWebRequest)HttpWebRequest.Create(iti.OverlayURL);
								overlayReq.Timeout = 5000;
								overlayReq.UserAgent = "Mozilla/5.0 (Windows NT x.y; rv:10.0) Gecko/20100101 Firefox/10.0";
								resp = (HttpWebResponse)overlayReq.GetResponse();

								// Bildstream holen
								long filesize = resp.ContentLength;
								Stream st = resp.GetResponseStream();
								BinaryReader br = new BinaryReader(st);
								byte[] tileData = br.ReadBytes((int)filesize);
								MemoryStream ms = new MemoryStream(tileData);
								var image = new WriteableBitmap(BitmapDecoder.Create(ms, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.None).Frames.Single());
								image.Freeze();
								iti.OverlayImage = image;

								ms.Dispose();
								br.Dispose();
								st.Dispose();

								if (caching != null)
								{
									caching.SetTile(iti.LayerKey + "_overlay", iti.QuadKey, iti.Culture, tileData, false);
								}
							}

						
							// Cleared only after the base and any overlay succeeded; a throw
							// anywhere above leaves InQueue true and goes to the catch.
							iti.InQueue = false;

							// Event auslösen, dass eine neue Kachel da ist 
							// und die Anzeige aktualisert werden kann
							if (_tileReady != null)
							{
								Helper.callDelegate(_tileReady, this, null);
							}
						}
						catch (Exception ex)
						{
							// rausnehmen, ist irgendwie falsch gelaufen...	
							// A base tile already read from the offline cache is kept and shown
							// without its overlay.
							if (iti.Image == null)
								lock (imageCache) imageCache.Remove(iti.TileID);
							else if (_tileReady != null)
								Helper.callDelegate(_tileReady, this, null);
						}
						finally
						{
							if (resp != null)
							{
								resp.Close();
							}
						}
						
					}
				}
				else
				{
					// Wenn nichts los ist, dann auch ein bischel warten
					Thread.Sleep(100);
				}
			}
		}
		#endregion

		#region Clear
		/// <summary>
		/// Empties the queue, then the dictionary, taking the mutex and the lock one after the
		/// other rather than nested. usedImageKeys is left as it is, and a worker still finishes
		/// and announces a tile it already took, though the tile is no longer held here.
		/// </summary>
		public void Clear()
		{
			downloadQueueMutex.WaitOne();
			downloadQueue.Clear();
			downloadQueueMutex.ReleaseMutex();

			lock (imageCache) imageCache.Clear();
		}
		#endregion

		#region Garbage collection
		public void CheckGarbage()
		{
			// Nur in bestimmten Zeitabständen (alle 10 Sekunden...) wird der GC mal aufgerufen!
			CheckGarbage(false);
		}

		public void CheckGarbage(bool force)
		{
			// 1000000000/10 is 100,000,000 ticks of 100 ns, that is 10 seconds between sweeps
			// unless force is set.
			if ((force) || (DateTime.Now.Ticks - GarbageCollector > 1000000000/10))
			{
				lock (imageCache)
				{
				GarbageCollector = DateTime.Now.Ticks;

				// alle im Cache befindlichen, wenn seit 30 Sekunden nicht mehr aktiv und nicht in Benutzung: Entsorgung!
				var toRemove = new List<UInt64>();
				// Keys are collected first and removed afterwards, because changing a Dictionary
				// while enumerating it throws.
				foreach (var img in imageCache)
				{
					// abgefragt...
					WelnoTor.QuadTile64 qt = new WelnoTor.QuadTile64();
					qt.setUInt(img.Key);
					// Levels 1 to 4 are never evicted here. Deeper tiles go when they are unused
					// and their Tick is older than 30 * 1000 * 10000 = 300,000,000 ticks, that is
					// 30 seconds.
					if (qt.getLevel() > 4 && !usedImageKeys.Contains(img.Key))
					{
						// L5 - Blöcke, sowie nicht in Kürze verwendete Tiles entsorgen
						if (DateTime.Now.Ticks - img.Value.Tick > 30 * 1000 * 10000)
						{
							toRemove.Add(img.Key);
						}
					}
				}
				foreach (var itemtoRem in toRemove)
				{
					var itr = imageCache[itemtoRem];
					imageCache.Remove(itemtoRem);
				}

				// The mutex is taken inside the lock, in the same order as in GetImage.
				downloadQueueMutex.WaitOne();
				// Dowload-Queue bereinigen - Handles entfernen, die nciht mehr angezeigt werden	
				Queue<ImageTile> nQueue = new Queue<ImageTile>();
				while (downloadQueue.Count > 0)
				{
					var it = downloadQueue.Dequeue();
					// Pending tiles whose keys are not in usedImageKeys are dropped from both the
					// queue and the dictionary, at any level, so a later GetImage queues them
					// afresh. Because a miss does not mark its key, a tile queued by a miss
					// survives only if a hit on it or on a descendant, or a caller through
					// UsedImageKeys, has marked it.
					if (usedImageKeys.Contains(it.TileID))
					{
						nQueue.Enqueue(it);
					}
					else
					{
						imageCache.Remove(it.TileID);
					}
				}
				// Workers read this field under the same mutex, so they pick up the new queue.
				downloadQueue = nQueue;
				downloadQueueMutex.ReleaseMutex();
				}
			}
		}
		#endregion
	}
}
