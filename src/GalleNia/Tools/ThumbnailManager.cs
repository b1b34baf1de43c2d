using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;

namespace GalleNia.Tools
{
	/// <summary>
	/// Manages Thumbnails in memory
	/// </summary>
	class ThumbnailManager
	{
		/// <summary>
		/// The cache owns each bitmap; replacing or removing an entry disposes the old one.
		/// </summary>
		private static Dictionary<string, Bitmap> _thumbs = new Dictionary<string, Bitmap>();
		/// <summary>
		/// Get a thumbnail in memory
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public static Bitmap GetThumbnail(string name)
		{
			if (_thumbs.ContainsKey(name))
			{
				// Returns the cached instance itself, so callers must not dispose it.
				return _thumbs[name];
			}
			return null;
		}

		/// <summary>
		/// Get the filename of one thumbnail
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public static string GetFilename(string name)
		{
			string tmpDir = GeneralTool.GetTmpDir();
			// The name is appended directly, so the temp dir value must already end with a
			// separator.
			string file = tmpDir + name + ".png";
			return file;
		}

		/// <summary>
		/// Load a thumbnail from file to memory
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public static bool LoadCache(string name)
		{
			try
			{
				string filename = ThumbnailManager.GetFilename(name);
				if (System.IO.File.Exists(filename) == true)
				{
					Bitmap loaded = GeneralTool.LoadImageFromFile(filename) as Bitmap;
					if (_thumbs.ContainsKey(name) == true)
					{
						// The old bitmap is disposed before it is replaced, so earlier callers
						// must not keep using it.
						_thumbs[name].Dispose();
					}
					_thumbs[name] = loaded;
					return true;
				}
				return false;
			}
			catch (Exception)
			{
				// Any read failure is reported as a cache miss.
				return false;
			}

		}
		/// <summary>
		/// Save a thumbnail in cache file
		/// </summary>
		/// <param name="name"></param>
		/// <param name="bmp"></param>
		private static void SaveCache(string name, Bitmap bmp)
		{
			string filename = ThumbnailManager.GetFilename(name);
			bmp.Save(filename);
		}

		/// <summary>
		/// Update thumbnail both in file and memory
		/// </summary>
		/// <param name="name"></param>
		/// <param name="bmp"></param>
		public static void Refresh(string name, Bitmap bmp)
		{
			if (_thumbs.ContainsKey(name))
			{
				_thumbs[name].Dispose();
				// The cache takes ownership of bmp; the caller must not dispose it afterwards.
				_thumbs[name] = bmp;
			}
			_thumbs[name] = bmp;
			// The same bitmap is also written to the temp file, so LoadCache can restore it later.
			SaveCache(name, bmp);
		}

		/// <summary>
		/// Dispose thumbnail in memory
		/// </summary>
		/// <param name="name"></param>
		public static void Remove(string name)
		{
			if (_thumbs.ContainsKey(name))
			{
				_thumbs[name].Dispose();
				_thumbs.Remove(name);
			}
		}

		/// <summary>
		/// Dispose everything
		/// </summary>
		public static void Clear()
		{
			foreach (KeyValuePair<string, Bitmap> p in _thumbs)
			{
				p.Value.Dispose();
			}
			_thumbs.Clear();
		}
	}
}
