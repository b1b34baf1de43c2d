/*
 * Loads bitmap fonts from a PNG atlas and a binary .dat glyph table, and builds tinted or gradient
 * variants of each font with shadow and reflection bitmaps. GetFont is the entry point: it looks
 * in the static _fonts list for a matching variant, and otherwise gets the atlas from
 * GetBasicFont, which also caches in the static _basicfonts list. Clean(f) and Dispose(f) remove
 * one variant but leave its atlas cached, while Clean() disposes and empties both lists.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.IO;

namespace GalleNia.Tools
{
	internal class SETextResourceManager
	{
		/// <summary>
		/// Holds all the fonts
		/// </summary>
		private static List<TFontResources> _fonts = new List<TFontResources>();
        /// <summary>
		/// Holds all the basic fonts
		/// </summary>
		private static List<TBasicFontResources> _basicfonts = new List<TBasicFontResources>();

		/// <summary>
		/// Font resource member
		/// </summary>
		public class TFontResources
		{
			public string _name;
			public Color _color;
			public Color _gradient;
			public bool _gradientEnabled;
			public Bitmap _texture;
			public Bitmap _shadow;
			public Bitmap _reflection;
			public TBasicFontResources _basicFonts;
		}

        /// <summary>
		/// Font resource member
		/// </summary>
        public class TBasicFontResources
        {
            public string _name;
            public Bitmap _bmp;
            public Dictionary<char, TextStruct> _letters = new Dictionary<char, TextStruct>();
            public int _lineHeight;
        }

        /// <summary>
		/// Expression to texture coord conversion for one letter
		/// </summary>
		public class TextStruct
        {
            public TextStruct(int x, int y, int w, int h)
            {
                _x = x;
                _y = y;
                _w = w;
                _h = h;
            }

            public int _x;
            public int _y;
            public int _h;
            public int _w;
        }

        /// <summary>
        /// Returns basic font resources
        /// </summary>
        /// <param name="name">Font name</param>
        /// <returns></returns>
        private static TBasicFontResources GetBasicFont(string name)
        {
            // The user font directory wins only when it holds the .png, and the .dat is then read
            // from the same base path, so a user font needs both files; no separator is inserted
            // between directory and name.
            string fontPath = MainForm.Instance().Font2DPath;
            string userFontDir = GeneralTool.GetUserFontDir();

            // Is it a basic font already loaded ?
            foreach (TBasicFontResources r in _basicfonts)
            {
                if (r._name == name)
                {
                    return r;
                }
            }

            // Language path
            TBasicFontResources res = new TBasicFontResources();
            res._name = name;
            string path = fontPath + name;
            string userFont = userFontDir + name;
            if (System.IO.File.Exists(userFont + ".png"))
            {
                path = userFont;
            }
            res._bmp = SEResourceManager.GetImage(path + ".png");
            FileStream file = System.IO.File.OpenRead(path + ".dat");
            BinaryReader reader = new BinaryReader(file);

            // The header is nine little-endian Int32 values in fixed order, and the glyph table
            // follows right after it, so this read order must match the file layout exactly.
            int open = reader.ReadInt32();
            int close = reader.ReadInt32();
            int width = reader.ReadInt32();
            int height = reader.ReadInt32();
            int reserved = reader.ReadInt32();
            int charCount = reader.ReadInt32();
            res._lineHeight = reader.ReadInt32();
            int spaceWidth = reader.ReadInt32();
            int unknownCount = reader.ReadInt32();

            // The space glyph is added before the table is read, so a space record in the file
            // overrides this width.
            res._letters[' '] = new TextStruct(0, 0, spaceWidth, res._lineHeight);

            for (int i = 0; i < charCount; ++i)
            {
                // Each glyph record is four Int32 values (16 bytes): code, x, y and width; the
                // code is cast to char, and a duplicate code keeps the later record.
                char charCode = (char)reader.ReadInt32();
                int x = reader.ReadInt32();
                int y = reader.ReadInt32();
                int w = reader.ReadInt32();
                // Glyph height is not stored per letter; every letter takes the font's line
                // height.
                int h = res._lineHeight;

                // Negative coordinates or sizes are clamped to zero, so later rectangles never get
                // negative values.
                if (x < 0) x = 0;
                if (y < 0) y = 0;
                if (h < 0) h = 0;
                if (w < 0) w = 0;

                res._letters[charCode] = new TextStruct(x, y, w, h);
            }

            reader.Close();
            file.Close();

            // Atlases stay cached until Clean() runs, because Clean(f) only touches _fonts.
            _basicfonts.Add(res);
            return res;
        }
		/// <summary>
		/// Returns font resources
		/// </summary>
		/// <param name="name">Font name</param>
		/// <param name="c">Color</param>
		/// <param name="g">Gradient</param>
		/// <param name="ge">Gradient enabled</param>
		/// <returns></returns>
		public static TFontResources GetFont(string name, Color c, Color g, bool ge)
		{
			// Is the font is already loaded ?
			foreach (TFontResources r in _fonts)
			{
				// A cached variant matches on name and color, and then either both have gradients
				// off (the gradient color is then ignored) or both have them on with the same
				// gradient color; && binds tighter than ||.
				if (r._name == name && r._color == c)
				{
					if (r._gradientEnabled == false && ge == false
						|| r._gradientEnabled == ge && r._gradient == g)
					{
						return r;
					}
				}
			}

            // Create a new font in memory
			TFontResources res = new TFontResources();
			
			res._name = name;
			res._color = c;
			res._gradient = g;
            res._gradientEnabled = ge;
            res._basicFonts = GetBasicFont(name);

            if (!ge)
            {
                // We need to colorize the font
                Bitmap res_coloredFont = (Bitmap)res._basicFonts._bmp.Clone();
                Graphics g2 = Graphics.FromImage(res_coloredFont);
                ImageAttributes imageAttr = new ImageAttributes();

                // The matrix keeps each source channel and adds (channel/256 - 1) as an offset, so
                // white glyph pixels take the target color and darker pixels clamp toward black.
                // For example, c.R = 128 gives 0.5, the offset is -0.5, and a white pixel ends at
                // 0.5 red. Alpha is left unchanged.
                float r = c.R / (float)0x100;
                float green = c.G / (float)0x100;
                float b = c.B / (float)0x100;

                float[][] colorMatrixElements = {
				                        new float[] {1.0f, 0.0f, 0.0f, 0.0f, 0.0f},
								        new float[] {0.0f, 1.0f, 0.0f, 0.0f, 0.0f},
								        new float[] {0.0f, 0.0f, 1.0f, 0.0f, 0.0f},
                                        new float[] {0.0f, 0.0f, 0.0f, 1.0f, 0.0f},
                                        new float[] {r - 1.0f, green - 1.0f, b - 1.0f, 0.0f, 1.0f}
							        };

                ColorMatrix colorMatrix = new ColorMatrix(colorMatrixElements);
                imageAttr.SetColorMatrix(colorMatrix);

                Rectangle region = new Rectangle(0, 0, res_coloredFont.Width, res_coloredFont.Height);
                // SourceCopy overwrites the cloned pixels, alpha included, instead of blending the
                // tinted result over the original colors.
                g2.CompositingMode = CompositingMode.SourceCopy;
                g2.DrawImage(res._basicFonts._bmp, region, region.X, region.Y, region.Width, region.Height, GraphicsUnit.Pixel, imageAttr);

                g2.Dispose();

                res._texture = res_coloredFont;

                // Estimated size in KB at 4 bytes per pixel, for the log; a 512x512 texture gives
                // 512*512*4/1024 = 1024.
                int memAlloc = res_coloredFont.Width * res_coloredFont.Height * 4 / 1024;
                string s = ";RMF;" + name + ";" + memAlloc;
                Log.WriteInFile(s);
            }
            else
            {
                Bitmap res_coloredFont = (Bitmap)res._basicFonts._bmp.Clone();
                GeneralTool.AddGradient(res_coloredFont, c, g, res._basicFonts._lineHeight);
                res._texture = res_coloredFont;

                int memAlloc = res_coloredFont.Width * res_coloredFont.Height * 4 / 1024;
                string s = ";RMF;" + name + ";" + memAlloc;
                Log.WriteInFile(s);
            }

			// Create shadow for this texture
			res._shadow = GeneralTool.CreateShadow(res._texture);
            
			// Create reflection for this texture
			res._reflection = GeneralTool.CreateReflection(res._texture);

			// New variants are appended, and lookup is a linear scan by value.
			_fonts.Add(res);
			Log.WriteInFile("TRM::GetFont " + res._name + " nbr res:" + _fonts.Count.ToString());
			return res;
		}
        /// <summary>
        /// Clean a font resources
        /// </summary>
        /// <param name="f">Font resources</param>
        public static void Clean(TFontResources f)
        {
            // The list is changed inside the foreach, but the method returns at once, so the
            // enumerator is never advanced after the change; the match is by reference.
            foreach (TFontResources r in _fonts)
            {
                if (r == f)
                {
                    if (r._texture != null) r._texture.Dispose();
                    if (r._shadow != null) r._shadow.Dispose();
                    if (r._reflection != null) r._reflection.Dispose();

                    _fonts.Remove(r);
                    return;
                }
            }
        }
        /// <summary>
        /// Dispose a font resources (clean it if necessary)
        /// </summary>
        /// <param name="f">Font resources</param>
        public static void Dispose(TFontResources f)
        {
            // The font is kept only when the current document uses it and more than 200 MB is
            // reported free; with 150 MB free even a font in use is cleaned.
            int init = GeneralTool.GetMemoryAvailable();
            Log.WriteInFile("TRM::Available RAM:" + init + " MB");

            if (MainForm.Instance().getCurrentDoc().isFontUsed(f._name) && init > 200)
            {
                // Never clean this font
                return;
            }

            Clean(f);
        }
		/// <summary>
		/// Clean font resources
		/// </summary>
		public static void Clean()
		{
			// After this, any TFontResources still held by callers points to disposed bitmaps, and
			// later GetFont calls reload from disk.
			foreach (TFontResources r in _fonts)
			{
                if (r._texture != null) r._texture.Dispose();
                if (r._shadow != null) r._shadow.Dispose();
                if (r._reflection != null) r._reflection.Dispose();
			}
			_fonts.Clear();

            foreach (TBasicFontResources r in _basicfonts)
            {
                if (r._bmp != null) r._bmp.Dispose();
                r._letters.Clear();
            }
            _basicfonts.Clear();
		}
	}
}
