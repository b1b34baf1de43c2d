/*
 * Wraps Win32 clipboard and GDI calls for enhanced metafiles. One method reports whether such a
 * metafile is on the clipboard, another saves it as a PNG file, and a third places a copy of a
 * Metafile on the clipboard.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;



namespace GalleNia.tabs.main.SlideDisplayCtrl
{
	public class ClipboardMetafileHelper
	{
		/// <summary>
		/// Standard Win32 clipboard format ids for old-style and enhanced metafiles.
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
		private static extern bool EmptyClipboard();
		
		[DllImport("user32.dll")]
		private static extern IntPtr SetClipboardData(
			uint uFormat, 
			IntPtr hMem);


		[DllImport("gdi32.dll")] 
		private static extern IntPtr CopyEnhMetaFile(
			IntPtr hemfSrc, 
			IntPtr hNULL);

		[DllImport("gdi32.dll")] 
		private static extern bool DeleteEnhMetaFile(IntPtr hemf);
		

		public static bool CheckMetaOnClipboard()
		{
			return (IsClipboardFormatAvailable(CF_ENHMETAFILE));
		}

		public static void CheckMetaOnClipboard(IntPtr wnd, string fn)
		{
			OpenClipboard(wnd);
			if (IsClipboardFormatAvailable(CF_ENHMETAFILE))
			{
				IntPtr mfh = GetClipboardData(ClipboardMetafileHelper.CF_ENHMETAFILE);
				// deleteEmf false leaves the handle to the clipboard, which owns data returned by
				// GetClipboardData.
				Metafile mf = new Metafile(mfh, false);
				mf.Save(fn, ImageFormat.Png);
				mf.Dispose();
			}
			CloseClipboard();
		}
		public static bool PutEnhMetafileOnClipboard(IntPtr hWnd, Metafile mf) 
		{ 
			bool bResult = false; 
			IntPtr hEMF, hEMF2; 

			// After GetHenhmetafile the Metafile object can no longer be used, and the handle
			// belongs to the caller.
			hEMF = mf.GetHenhmetafile(); 
			if (!hEMF.Equals(new IntPtr(0))) 
			{ 
				// The clipboard takes ownership of the handle given to SetClipboardData, so a copy
				// is passed and the original is deleted below.
				hEMF2 = CopyEnhMetaFile(hEMF, new IntPtr(0)); 
				if (!hEMF2.Equals(new IntPtr(0))) 
				{ 
					if (OpenClipboard(hWnd)) 
					{ 
						if (EmptyClipboard()) 
						{ 
							IntPtr hRes = SetClipboardData(ClipboardMetafileHelper.CF_ENHMETAFILE, hEMF2); 
							// Success means SetClipboardData returned the handle it was given;
							// another result, or a failed open or empty, leaves the result false.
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
}
