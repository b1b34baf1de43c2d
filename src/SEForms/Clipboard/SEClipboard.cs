/*
 * Reads the system clipboard into lists of SEClipboardItem and writes items back as tagged text.
 * GetItems checks formats in a fixed order (text, dropped files, bitmap, enhanced metafile), and
 * only the first one present yields items. Images and metafiles are saved as PNG files, and their
 * items carry the file paths. Items and IsEmpty rebuild the static list from the clipboard on each
 * call, so entries added with AddObject come back only by parsing the clipboard text. SEDragDrop
 * keeps its own list, filled from a drag-and-drop data object through the same GetItems.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using GalleNia;
using GalleNia.Tools;
using GalleNia.SEControls;
using System.IO;

namespace SEForms.Clipboard
{
	public class SEClipboard
	{
		private static List<SEClipboardItem> _items = new List<SEClipboardItem>();
		
		public static Boolean IsEmpty()
		{
			Refresh();
			return _items.Count == 0;
		}

		public static List<SEClipboardItem> Items
		{
			get
			{
				Refresh();
				return _items;
			}
		}

		private static void Refresh()
		{
			IDataObject o = System.Windows.Forms.Clipboard.GetDataObject();
			// Under mono an empty clipboard gives no data object at all.
			_items = o == null ? new List<SEClipboardItem>() : GetItems(o);
		}
		
		public static List<SEClipboardItem> GetItems(IDataObject o)
		{
			List<SEClipboardItem> items = new List<SEClipboardItem>();
			// Text that starts with the internal tag is parsed back into its typed item; any other
			// text becomes a TEXT2D item holding the raw string.
			if (o.GetDataPresent(DataFormats.StringFormat))
			{
				String data = (String)(o.GetData(DataFormats.StringFormat));
				SEClipboardItem item = SEClipboardItem.FromString(data);
				if(item == null)
				{
					item = new SEClipboardItem();
					item._type = SEClipboardType.TEXT2D;
					item._data = data;
				}
				items.Add(item);
			}
			else if (o.GetDataPresent(DataFormats.FileDrop))
			{
				// Dropped files are filtered by extension; images are listed before videos, and
				// files with other extensions are skipped.
				String [] l= (String[])(o.GetData(DataFormats.FileDrop));
				List<String> imglist = GetPictures(l);
				List<String> movlist = GetMovies(l);
				for (int i = 0; i < imglist.Count; i++)
				{
					SEClipboardItem item = new SEClipboardItem();
					item._type = SEClipboardType.IMAGE;
					item._data = imglist[i];
					items.Add(item);
				}
				for(int i=0;i<movlist.Count;i++)
				{
					SEClipboardItem item = new SEClipboardItem();
					item._type = SEClipboardType.VIDEO;
					item._data =movlist[i];
					items.Add(item);
				}
			}
			else if (o.GetDataPresent(DataFormats.Bitmap))
			{	
				// Bitmaps are written to a fixed bitmap.png under the temp folder, replacing any
				// earlier one, so a later bitmap read overwrites the file that an older item
				// points to.
				String fn = GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath + "/bitmap.png";
				using (Bitmap bitmap =(Bitmap)(o.GetData(DataFormats.Bitmap)))
				{	
					if(bitmap!=null)
					{
						if (File.Exists(fn))
							File.Delete(fn);
						bitmap.Save(fn);
						bitmap.Dispose();
						SEClipboardItem item1 = new SEClipboardItem();
						item1._type = SEClipboardType.IMAGE;
						item1._data = fn;
						items.Add(item1);
					}
				}
			}
			else if (ClipboardMetafileHelper.CheckMetaOnClipboard())
			{
				// Enhanced metafiles are rendered to meta.png through the helper, which opens the
				// clipboard with the main control's window handle.
				String fn = GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath + "/meta.png";
				if (File.Exists(fn))
					File.Delete(fn);
				
				ClipboardMetafileHelper.CheckMetaOnClipboard(MainForm.Instance().InnerControl.Handle,fn);
				SEClipboardItem item1 = new SEClipboardItem();
				item1._type = SEClipboardType.IMAGE;
				item1._data = fn;
				items.Add(item1);
			}
			return items;
		}
		
		public static void Clear()
		{
			_items.Clear();
			System.Windows.Forms.Clipboard.Clear();
		}
		
		/// <summary>
		/// Writes the item as TAG#TYPE#data text; for example, IMAGE with data a.png becomes
		/// --SE_INTERNAL_CLIPBOARD_FORMAT--#IMAGE#a.png, which GetItems turns back into an IMAGE
		/// item.
		/// </summary>
		public static void AddObject(SEClipboardType type,String data)
		{
			SEClipboardItem item = new SEClipboardItem();
			item._type = type;
			item._data = data;
			_items.Add(item);
			System.Windows.Forms.Clipboard.SetText(item.ToString());
		}
		
		public static void AddText(String data)
		{
			// Clipboard failures are logged and swallowed, so callers cannot tell whether the copy
			// worked.
			try
			{
				System.Windows.Forms.Clipboard.SetText(data);
			}
			catch(Exception ex)
			{
				Log.WriteInFile("Unable to copy a text to clipboard: " + ex.Message + " stack:" + ex.StackTrace);
			}
		}
		
		private static List<String> GetPictures(String[]l)
		{
			List<String> imgList = new List<String>();
			for(int i=0;i<l.Length;i++)
			{
				String fn = (String)l[i];
				// Matching is case-insensitive, so PHOTO.JPG counts as an image.
				if(fn.ToLower().EndsWith(".bmp")
				   || fn.ToLower().EndsWith(".jpg")
				   || fn.ToLower().EndsWith(".png")
				   || fn.ToLower().EndsWith(".gif"))
				{
					imgList.Add(fn);
				}
			}
			return imgList;
		}
		private static List<String> GetMovies(String[]l)
		{
			List<String> movList = new List<String>();
			for(int i=0;i<l.Length;i++)
			{
				String fn = (String)l[i];
				if(fn.ToLower().EndsWith(".avi")
				   || fn.ToLower().EndsWith(".wmv")
				   || fn.ToLower().EndsWith(".flv"))
				{
					movList.Add(fn);
				}
			}
			return movList;
		}
		
	}
	public class ClipboardMetafileHelper
	{


		/// <summary>
		/// Standard Win32 clipboard format IDs; only CF_ENHMETAFILE is used here.
		/// </summary>
		public const uint CF_METAFILEPICT = 3;
		public const uint CF_ENHMETAFILE = 14;
		
		[DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
		public static extern bool OpenClipboard(IntPtr hWndNewOwner);
		
		[DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
		public static extern bool CloseClipboard();
		
		[DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
		public static extern IntPtr GetClipboardData(uint format);
		
		[DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
		public static extern bool IsClipboardFormatAvailable(uint format);
		
		[DllImport("user32.dll")]
		static extern bool EmptyClipboard();
		
		[DllImport("user32.dll")]
		static extern IntPtr SetClipboardData(uint uFormat, IntPtr hMem);
		[DllImport("gdi32.dll")]
		static extern IntPtr CopyEnhMetaFile(IntPtr hemfSrc,		IntPtr hNULL);
		[DllImport("gdi32.dll")]
		static extern bool DeleteEnhMetaFile(IntPtr hemf);

		
		public static bool CheckMetaOnClipboard()
		{
			return IsClipboardFormatAvailable(CF_ENHMETAFILE);
		}
		
		/// <summary>
		/// Holds the clipboard open while reading and closes it in finally, even if saving fails.
		/// The Metafile is built with deleteEmf false because the handle belongs to the clipboard,
		/// so disposing the Metafile leaves the handle alone.
		/// </summary>
		public static void CheckMetaOnClipboard(IntPtr wnd, String fn)
		{
			OpenClipboard(wnd);
			try
			{
				if (IsClipboardFormatAvailable(CF_ENHMETAFILE))
				{
					IntPtr hEnhMeta = GetClipboardData(CF_ENHMETAFILE);
					Metafile mf = new Metafile(hEnhMeta, false);
					try
					{
						mf.Save(fn,ImageFormat.Png);
					}
					finally
					{
						mf.Dispose();
					}
				}
			}
			finally
			{
				CloseClipboard();
			}
		}
		
		/// <summary>
		/// Puts a copy of the metafile on the clipboard, because the clipboard takes ownership of
		/// the handle passed to SetClipboardData; the handle from GetHenhmetafile is deleted
		/// afterwards whenever it was non-zero. Returns true only when SetClipboardData hands back
		/// the copied handle.
		/// </summary>
		public static bool PutEnhMetafileOnClipboard(IntPtr hWnd, Metafile mf)
		{
			bool bResult = false;
			IntPtr hEMF, hEMF2;
			hEMF = mf.GetHenhmetafile(); // invalidates mf
			if (!hEMF.Equals(new IntPtr(0)))
			{
				hEMF2 = CopyEnhMetaFile(hEMF, new IntPtr(0));
				if (!hEMF2.Equals(new IntPtr(0)))
				{
					if (OpenClipboard(hWnd))
					{
						if (EmptyClipboard())
						{
							IntPtr hRes = SetClipboardData(ClipboardMetafileHelper.CF_ENHMETAFILE, hEMF2);
							bResult = hRes.Equals(hEMF2);
							CloseClipboard();
						}
					}
				}
				DeleteEnhMetaFile(hEMF);
			}
			return bResult;
		}
	}
	
	
	public class SEClipboardItem
	{
		private const String SE_INTERNAL_CLIPBOARD_FORMAT_TAG = "--SE_INTERNAL_CLIPBOARD_FORMAT--";
		public SEClipboardType _type;
		public String _data;
		
		public override String ToString()
		{
			return SE_INTERNAL_CLIPBOARD_FORMAT_TAG + "#" + _type + "#" + _data;
		}

		/// <summary>
		/// Skips the tag and the '#' after it, then splits at the first remaining '#', so the data
		/// may itself contain '#'. Example: tag#VIDEO#a#b.avi gives type VIDEO and data a#b.avi. A
		/// type name that matches none of the checks leaves _type at the enum's default value;
		/// tagged text with no second '#' makes Substring throw ArgumentOutOfRangeException.
		/// </summary>
		public static SEClipboardItem FromString(String s)
		{
			if(s.StartsWith(SE_INTERNAL_CLIPBOARD_FORMAT_TAG))
			{
				s=s.Substring(SE_INTERNAL_CLIPBOARD_FORMAT_TAG.Length + 1);
				int j = s.IndexOf('#');
				String typeString = s.Substring(0, j);
				String data = s.Substring(j + 1);
				SEClipboardItem item = new SEClipboardItem();
				if(typeString == SEClipboardType.SEOBJECT.ToString())
				{
					item._type = SEClipboardType.SEOBJECT;
				}
				if(typeString == SEClipboardType.IMAGE.ToString())
				{
					item._type = SEClipboardType.IMAGE;
				}
				if(typeString == SEClipboardType.VIDEO.ToString())
				{
					item._type = SEClipboardType.VIDEO;
				}
				if(typeString == SEClipboardType.TEXT2D.ToString())
				{
					item._type = SEClipboardType.TEXT2D;
				}
				if(typeString == SEClipboardType.TEXT3D.ToString())
				{
					item._type = SEClipboardType.TEXT3D;
				}
				if(typeString == SEClipboardType.CUBE.ToString())
				{
					item._type = SEClipboardType.CUBE;
				}
				if(typeString == SEClipboardType.NONE.ToString())
				{
					item._type = SEClipboardType.NONE;
				}
				if(typeString == SEClipboardType.TEXTIMAGE.ToString())
				{
					item._type = SEClipboardType.TEXTIMAGE;
				}
				item._data = data;
				return item;
			}
			return null;
		}
		
		/// <summary>
		/// Inverse of ConvertToInt for 0 to 6; any other number maps to NONE, and ConvertToInt maps
		/// NONE to -1, so NONE survives a round trip.
		/// </summary>
		public static SEClipboardType ConvertFromInt(int type)
		{
			switch(type)
			{
				case 0:
					return SEClipboardType.SEOBJECT;
				case 1:
					return SEClipboardType.IMAGE;
				case 2:
					return SEClipboardType.VIDEO;
				case 3:
					return SEClipboardType.TEXT2D;
				case 4:
					return SEClipboardType.TEXT3D;
				case 5:
					return SEClipboardType.CUBE;
				case 6:
					return SEClipboardType.TEXTIMAGE;
			}
			return SEClipboardType.NONE;
		}
		
		public static int ConvertToInt(SEClipboardType type)
		{
			switch(type)
			{
				case SEClipboardType.SEOBJECT:
					return 0;
				case SEClipboardType.IMAGE:
					return 1;
				case SEClipboardType.VIDEO:
					return 2;
				case SEClipboardType.TEXT2D:
					return 3;
				case SEClipboardType.TEXT3D:
					return 4;
				case SEClipboardType.CUBE:
					return 5;
				case SEClipboardType.TEXTIMAGE:
					return 6;
			}
			return -1;
		}
	}
	
	/// <summary>
	/// Its list is separate from SEClipboard's, is never refreshed from the system clipboard, and
	/// changes only through AddObject and Clear.
	/// </summary>
	class SEDragDrop
	{
		private static List<SEClipboardItem> _items = new List<SEClipboardItem>();
		
		public static Boolean IsEmpty()
		{
			return _items.Count == 0;
		}

		public static List<SEClipboardItem> Items
		{
			get
			{
				return _items;
			}
		}
		
		public static void Clear()
		{
			_items.Clear();
		}
		
		public static void AddObject(IDataObject o)
		{
			// Replaces the current list rather than appending to it.
			_items=SEClipboard.GetItems(o);
		}
	}
}
