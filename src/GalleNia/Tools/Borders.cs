/*
 * Cuts a decorative border into a copy of an image. Create copies the source into a 32-bit ARGB
 * bitmap. Depending on mode, it either builds a same-sized greyscale mask that BlendColorToAlpha
 * multiplies into the copy's alpha, or it feathers the copy's edges in place with random fur.
 * Every shape works on a rectangle rw by rh centred in the bitmap, and size arguments are divided
 * by scale. An optional outline pass then repaints the first visible pixels met from each side of
 * that rectangle.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace GalleNia.Tools
{
	/// <summary>
	/// Creates borders for image.
	/// </summary>
	internal class Borders
	{
		/// <summary>
		/// Create border of a specified type.
		/// </summary>
		public static Bitmap Create(Bitmap src, int rw, int rh, int mode, int outlineWidth, Color outlineColor, float scale, bool alphamode)
		{
			// For mode 0 without an outline the caller gets null. Any other input returns a new
			// bitmap the caller owns; if mode is outside 1 to 13, that bitmap holds only the copy
			// plus any outline.
			if (mode == 0 && outlineWidth == 0)
			{
				return null;
			}
			Bitmap res = new Bitmap(src.Width, src.Height, PixelFormat.Format32bppArgb);
			// DrawImageUnscaled sizes the drawing by the image's resolution, so matching it here
			// keeps the copy pixel for pixel.
			res.SetResolution(src.HorizontalResolution, src.VerticalResolution);
			Graphics g = Graphics.FromImage(res);
			g.InterpolationMode = InterpolationMode.HighQualityBicubic;
			g.DrawImageUnscaled(src, 0, 0);
			g.Dispose();

			Bitmap rounded;
			switch (mode)
			{
				case 1:
					// Sizes shrink as scale grows. Mode 1 at scale 2 asks for a corner of 8, and
					// at scale 0.5 for 32; CreateRoundedCorner still clamps it to half the
					// rectangle.
					rounded = CreateRoundedCorner(res, rw, rh, (int)(16f / scale));
					// The mask is a separate bitmap, so it is blended into res and then disposed.
					// Only the alpha of res changes, never its colours.
					BlendColorToAlpha(rounded, res);
					rounded.Dispose();
					rounded = null;
					break;
				case 2:
					rounded = CreateRoundedCorner(res, rw, rh, (int)(50f / scale));
					BlendColorToAlpha(rounded, res);
					rounded.Dispose();
					rounded = null;
					break;
				case 3:
					rounded = CreateRoundedCorner(res, rw, rh, (int)(100f / scale));
					BlendColorToAlpha(rounded, res);
					rounded.Dispose();
					rounded = null;
					break;
				case 4:
					rounded = CreateAlphaRoundedCorner(res, rw, rh, (int)(20f / scale));
					BlendColorToAlpha(rounded, res);
					rounded.Dispose();
					rounded = null;
					break;
				case 5:
					rounded = CreateAlphaRoundedCorner(res, rw, rh, (int)(60f / scale));
					BlendColorToAlpha(rounded, res);
					rounded.Dispose();
					rounded = null;
					break;
				case 6:
					// Fur edits res directly and returns it, so there is no mask to blend or
					// dispose.
					CreateFurBorder(res, rw, rh, (int)(20f / scale));
					break;
				case 7:
					CreateFurBorder(res, rw, rh, (int)(40f / scale));
					break;
				case 8:
					// After the band depth come the minimum and maximum vertex step. At scale 1,
					// mode 8 steps 50 to 79 pixels for long jagged lines, and mode 9 steps 5 or 6
					// for a fine ragged edge.
					rounded = CreateBrokenLines(res, rw, rh, (int)(10f / scale), (int)(50f / scale), (int)(80f / scale));
					BlendColorToAlpha(rounded, res);
					rounded.Dispose();
					rounded = null;
					break;
				case 9:
					rounded = CreateBrokenLines(res, rw, rh, (int)(10f / scale), (int)(5f / scale), (int)(7f / scale));
					BlendColorToAlpha(rounded, res);
					rounded.Dispose();
					rounded = null;
					break;
				case 10:
					// A margin of 0 makes the dots touch, so only circle interiors stay visible;
					// mode 11 uses dots of twice the diameter.
					rounded = CreateCircleFrame(res, rw, rh, (int)(10f / scale), 0);
					BlendColorToAlpha(rounded, res);
					rounded.Dispose();
					rounded = null;
					break;
				case 11:
					rounded = CreateCircleFrame(res, rw, rh, (int)(20f / scale), 0);
					BlendColorToAlpha(rounded, res);
					rounded.Dispose();
					rounded = null;
					break;
				case 12:
					rounded = CreateCircleFrame2(res, rw, rh);
					BlendColorToAlpha(rounded, res);
					rounded.Dispose();
					rounded = null;
					break;
				case 13:
					rounded = CreateHeartFrame(res, rw, rh);
					BlendColorToAlpha(rounded, res);
					rounded.Dispose();
					rounded = null;
					break;
			}

			// The outline runs after the mask so it follows the shape's new transparent edges
			// rather than the plain rectangle.
			if (outlineWidth > 0)
			{
				AddOutline(res, rw, rh, outlineWidth, outlineColor, alphamode);
			}

			return res;
		}





		/// <summary>
		/// Feathers each side of the rectangle in place, with a random depth per column or row. The
		/// first r+1 pixels become transparent, and from r to size the existing alpha is multiplied
		/// by a linear ramp up to 255. Example with size 20 and r 5: offset 12 keeps 119/255 of its
		/// alpha, and offset 20 keeps all of it. Corners are covered by two passes, so they fade
		/// twice.
		/// </summary>
		private static Bitmap CreateFurBorder(Bitmap bm, int rw, int rh, int size)
		{
			if (size < 2) return bm;

			BitmapData data = bm.LockBits(new Rectangle(0, 0, bm.Width, bm.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

			uint sy = (uint)(bm.Height - rh) / 2;
			uint sx = (uint)(bm.Width - rw) / 2;
			uint ex = (uint)(sx + rw);
			uint ey = (uint)(sy + rh);
			Random rand = new Random();

			unsafe
			{
				// Pixels are addressed as x + y * Width, which holds because 32bpp rows have a
				// stride of exactly Width * 4.
				uint* pPixel = (uint*)data.Scan0;
				uint col;
				for (uint i = sx; i < ex; i++)
				{
					// The upper bound size/2 is exclusive, so r stays below size and size - r in
					// the ramp never reaches zero.
					uint r = (uint)rand.Next(0, size / 2);
					for (int j = 0; j <= r; j++)
					{
						*(pPixel + i + (j + sy) * bm.Width) = 0;
					}
					for (uint j = r; j <= size; j++)
					{
						uint opc = (uint)((j - r) * 255 / (size - r));
						col = *(pPixel + i + (j + sy) * bm.Width);
						uint ccol = col & 0x00ffffff;
						uint calpha = (col & 0xff000000) >> 24;
						// Multiplying by the current alpha keeps transparent pixels transparent
						// and lets a second pass over a corner compound the fade.
						opc = (opc * calpha) / 255;
						col = (opc << 24) + ccol;
						*(pPixel + i + (j + sy) * bm.Width) = col;
					}
				}
				// The bottom edge uses the same ramp, counting rows upward from ey - 1. The left
				// and right passes below count columns inward from sx and from ex - 1.
				for (uint i = sx; i < ex; i++)
				{
					uint r = (uint)rand.Next(0, size / 2);
					for (int j = 0; j <= r; j++)
					{
						*(pPixel + i + (ey - 1 - j) * bm.Width) = 0;
					}
					for (uint j = r; j <= size; j++)
					{
						uint opc = (uint)((j - r) * 255 / (size - r));
						col = *(pPixel + i + (ey - 1 - j) * bm.Width);
						uint ccol = col & 0x00ffffff;
						uint calpha = (col & 0xff000000) >> 24;
						opc = (opc * calpha) / 255;
						col = (opc << 24) + ccol;
						*(pPixel + i + (ey - 1 - j) * bm.Width) = col;
					}
				}

				for (uint i = sy; i < ey; i++)
				{
					uint r = (uint)rand.Next(0, size / 2);
					for (int j = 0; j <= r; j++)
					{
						*(pPixel + j + sx + i * bm.Width) = 0;
					}
					for (uint j = r; j <= size; j++)
					{
						uint opc = (uint)((j - r) * 255 / (size - r));
						col = *(pPixel + j + sx + i * bm.Width);
						uint ccol = col & 0x00ffffff;
						uint calpha = (col & 0xff000000) >> 24;
						opc = (opc * calpha) / 255;
						col = (opc << 24) + ccol;
						*(pPixel + j + sx + i * bm.Width) = col;
					}
				}
				for (uint i = sy; i < ey; i++)
				{
					uint r = (uint)rand.Next(0, size / 2);
					for (int j = 0; j <= r; j++)
					{
						*(pPixel + ex - j - 1 + i * bm.Width) = 0;
					}
					for (uint j = r; j <= size; j++)
					{
						uint opc = (uint)((j - r) * 255 / (size - r));
						col = *(pPixel + ex - j - 1 + i * bm.Width);
						uint ccol = col & 0x00ffffff;
						uint calpha = (col & 0xff000000) >> 24;
						opc = (opc * calpha) / 255;
						col = (opc << 24) + ccol;
						*(pPixel + ex - j - 1 + i * bm.Width) = col;
					}
				}

			}

			bm.UnlockBits(data);
			return bm;
		}

		/// <summary>
		/// Builds a white polygon on a transparent bitmap, walking clockwise with vertices that
		/// wander inside a band of depth size along each side. The walk crosses the top left to
		/// right, goes down the right edge, crosses the bottom right to left, then goes up the left
		/// edge and closes at the start vertex. Positions are tracked relative to the rectangle and
		/// offset by sx, sy when added.
		/// </summary>
		private static Bitmap CreateBrokenLines(Bitmap src, int rw, int rh, int size, int minl, int maxl)
		{
			// Clamping keeps each band at most half the rectangle deep. Random.Next(minl, maxl)
			// throws when minl exceeds maxl, so scaled callers must keep minl no greater than
			// maxl.
			if (size * 2 > rw) size = rw / 2;
			if (size * 2 > rh) size = rh / 2;
			if (size < 2) size = 2;
			if (maxl < 2) maxl = 2;

			int sy, sx, ex, ey;

			sy = (src.Height - rh) / 2;
			sx = (src.Width - rw) / 2;
			ex = sx + rw;
			ey = sy + rh;

			Random rand = new Random();
			List<Point> verts = new List<Point>();

			int x1 = rand.Next(0, size), y1 = rand.Next(0, size);
			int tx = x1, ty = y1;

			verts.Add(new Point(x1 + sx, y1 + sy));

			bool exit = false;
			int x, y;
			while (!exit)
			{
				y = rand.Next(0, size);
				x = x1 + rand.Next(minl, maxl);
				// Each side ends once a step lands within size of the far edge, and that last
				// vertex is clamped inside the rectangle.
				if (x > ex - sx - size)
				{
					exit = true;
					if (x > ex - sx - 1) x = ex - sx - 1;
				}

				verts.Add(new Point(x + sx, y + sy));
				x1 = x;
				y1 = y;

			}


			exit = false;
			while (!exit)
			{
				x = rand.Next(0, size);
				// x is now a column in the right band, from rw - size - 1 to rw - 2.
				x = x + ex - sx - size - 1;
				y = y1 + rand.Next(minl, maxl);
				if (y > ey - sy - size)
				{
					exit = true;
					if (y > ey - sy - 1) y = ey - sy - 1;
				}
				verts.Add(new Point(x + sx, y + sy));
				x1 = x;
				y1 = y;

			}

			exit = false;
			while (!exit)
			{
				x = rand.Next(0, size);
				// On the bottom side the variables swap roles: x holds the row, computed from ey -
				// sy (which is rh), and y holds the column moving left. The Point below swaps them
				// back, and x1, y1 keep column and row again.
				x = x + ey - sy - size - 1;
				y = x1 - rand.Next(minl, maxl);
				if (y < size)
				{
					exit = true;
					if (y < 0) y = 1;
				}
				verts.Add(new Point(y + sx, x + sy));
				x1 = y;
				y1 = x;

			}

			exit = false;
			while (!exit)
			{
				x = rand.Next(0, size);
				y = y1 - rand.Next(minl, maxl);
				if (y < size)
				{
					exit = true;
					// The last vertex of the left side is replaced by the start point, so the
					// polygon closes exactly.
					x = tx;
					y = ty;
				}
				verts.Add(new Point(x + sx, y + sy));
				x1 = x;
				y1 = y;
			}

			// A new bitmap starts fully transparent, so outside the polygon the mask's low byte is
			// 0 and BlendColorToAlpha clears those pixels.
			Bitmap bm = new Bitmap(src.Width, src.Height, PixelFormat.Format32bppArgb);
			bm.SetResolution(src.HorizontalResolution, src.VerticalResolution);
			Graphics g = Graphics.FromImage(bm);
			g.InterpolationMode = InterpolationMode.HighQualityBicubic;
			g.FillPolygon(Brushes.White, verts.ToArray());
			g.Dispose();

			return bm;
		}

		/// <summary>
		/// Draws a heart on black, where ex and ey hold the rectangle's top-left corner and ssz its
		/// right edge. Two lobes rs by rh2 fill the top corners with a central block below them.
		/// Two black ellipses 4.3 rs wide then meet at the horizontal centre on the bottom row,
		/// carving the lower sides to a point. Example with rw and rh of 200: the lobes are 100 by
		/// 100, the block spans ex+50 to ex+150, and the black ellipses span ex-330 to ex+100 and
		/// ex+100 to ex+530.
		/// </summary>
		private static Bitmap CreateHeartFrame(Bitmap src, int rw, int rh)
		{
			int ey = (src.Height - rh) / 2;
			int ex = (src.Width - rw) / 2;

			int ssz = ex + rw;
			Bitmap bm = new Bitmap(src.Width, src.Height, PixelFormat.Format32bppArgb);
			bm.SetResolution(src.HorizontalResolution, src.VerticalResolution);
			Graphics g = Graphics.FromImage(bm);
			g.InterpolationMode = InterpolationMode.HighQualityBicubic;
			g.FillRectangle(Brushes.Black, 0, 0, src.Width, src.Height);

			int rs = (rw) / 2;
			int rh2 = (rh) / 2;
			g.FillEllipse(Brushes.White, ex, ey - rh2 / 2, rs * 2, rh2 * 2);
			g.FillRectangle(Brushes.Black, ex, ey, rs * 2, rh2 / 2);
			g.FillEllipse(Brushes.White, ex, ey, rs, rh2);
			g.FillRectangle(Brushes.White, ex + rs / 2, ey + rh2, rs, rh2);
			g.FillEllipse(Brushes.White, ex + ssz - ex - rs, ey, rs, rh2);

			g.FillEllipse(Brushes.Black, (int)(ex - rs * 4.3 + rs), ey + rh2, (int)(rs * 4.3), rh2 * 2);
			g.FillEllipse(Brushes.Black, ex + rs, ey + rh2, (int)(rs * 4.3), rh2 * 2);
			g.Dispose();

			return bm;

		}

		/// <summary>
		/// Only the ellipse inscribed in the centred rectangle stays visible after blending.
		/// </summary>
		private static Bitmap CreateCircleFrame2(Bitmap src, int rw, int rh)
		{
			int sy = (src.Height - rh) / 2;
			int sx = (src.Width - rw) / 2;

			Bitmap bm = new Bitmap(src.Width, src.Height, PixelFormat.Format32bppArgb);
			bm.SetResolution(src.HorizontalResolution, src.VerticalResolution);
			Graphics g = Graphics.FromImage(bm);
			g.InterpolationMode = InterpolationMode.HighQualityBicubic;
			g.FillRectangle(Brushes.Black, 0, 0, src.Width, src.Height);

			g.FillEllipse(Brushes.White, sx, sy, rw, rh);


			g.Dispose();

			return bm;

		}

		/// <summary>
		/// Covers the rectangle with a grid of white dots of diameter size, placed every size +
		/// margin pixels starting one pixel in. Example: rw 400, size 10 and margin 0 give 40 dots
		/// per row at sx+1, sx+11 and onward. The gaps between the round dots become transparent
		/// after blending.
		/// </summary>
		private static Bitmap CreateCircleFrame(Bitmap src, int rw, int rh, int size, int margin)
		{
			int sy = (src.Height - rh) / 2;
			int sx = (src.Width - rw) / 2;
			int ex = sx + rw;
			int ey = sy + rh;

			Bitmap bm = new Bitmap(src.Width, src.Height, PixelFormat.Format32bppArgb);
			bm.SetResolution(src.HorizontalResolution, src.VerticalResolution);
			Graphics g = Graphics.FromImage(bm);
			g.InterpolationMode = InterpolationMode.HighQualityBicubic;
			g.FillRectangle(Brushes.Black, 0, 0, src.Width, src.Height);

			// Keeps the grid step above zero so the divisions below cannot divide by zero when
			// margin is 0.
			if (size < 1) size = 1;
			int numw = (ex - sx) / (size + margin) + margin;
			int numh = (ey - sy) / (size + margin) + margin;
			for (int i = 0; i < numw; i++)
			{
				for (int j = 0; j < numh; j++)
				{
					g.FillEllipse(Brushes.White, sx + 1 + i * (size + margin), sy + 1 + j * (size + margin), size, size);
				}
			}

			g.Dispose();

			return bm;
		}


		/// <summary>
		/// Builds a hard-edged rounded rectangle from a cross of two white bars plus four corner
		/// circles of diameter 2 * corner_size. Example with rw 300, rh 200 and corner 16: one bar
		/// is full height from sx+16 to sx+284, and the other is full width from sy+16 to sy+184.
		/// </summary>
		private static Bitmap CreateRoundedCorner(Bitmap src, int rw, int rh, int corner_size)
		{
			// Clamping keeps the bars' sizes from going negative; a corner of 0 leaves a plain
			// rectangle.
			if (corner_size * 2 > rw) corner_size = rw / 2;
			if (corner_size * 2 > rh) corner_size = rh / 2;

			int sy = (src.Height - rh) / 2;
			int sx = (src.Width - rw) / 2;

			Bitmap bm = new Bitmap(src.Width, src.Height, PixelFormat.Format32bppArgb);
			bm.SetResolution(src.HorizontalResolution, src.VerticalResolution);
			Graphics g = Graphics.FromImage(bm);
			g.InterpolationMode = InterpolationMode.HighQualityBicubic;
			g.FillRectangle(Brushes.Black, 0, 0, src.Width, src.Height);

			g.FillRectangle(Brushes.White, sx + corner_size, sy, rw - 2 * corner_size, rh);
			g.FillRectangle(Brushes.White, sx, sy + corner_size, rw, rh - 2 * corner_size);

			g.FillEllipse(Brushes.White, sx, sy, corner_size * 2, corner_size * 2);
			g.FillEllipse(Brushes.White, sx + rw - 2 * corner_size - 1, sy, corner_size * 2, corner_size * 2);
			g.FillEllipse(Brushes.White, sx, sy + rh - 2 * corner_size - 1, corner_size * 2, corner_size * 2);
			g.FillEllipse(Brushes.White, sx + rw - 2 * corner_size - 1, sy + rh - 2 * corner_size - 1, corner_size * 2, corner_size * 2);

			g.Dispose();


			return bm;
		}

		/// <summary>
		/// A soft version of CreateRoundedCorner. Its bars are inset along with the corner circles,
		/// so straight edges fade across the same width as corners.
		/// </summary>
		private static Bitmap CreateAlphaRoundedCorner(Bitmap src, int rw, int rh, int corner_size)
		{
			if (corner_size * 2 > rw) corner_size = rw / 2;
			if (corner_size * 2 > rh) corner_size = rh / 2;

			int sy = (src.Height - rh) / 2;
			int sx = (src.Width - rw) / 2;

			Bitmap bm = new Bitmap(src.Width, src.Height, PixelFormat.Format32bppArgb);
			bm.SetResolution(src.HorizontalResolution, src.VerticalResolution);
			Graphics g = Graphics.FromImage(bm);
			g.InterpolationMode = InterpolationMode.HighQualityBicubic;
			g.FillRectangle(Brushes.Black, 0, 0, src.Width, src.Height);

			Brush b = Brushes.White;

			// Each pass insets the shape by 1 pixel and draws a lighter grey, so the mask rises
			// from black at the border. Example: with corner_size 20, pass 10 draws grey 140 and
			// the last pass white. If corner_size is 0, nothing is drawn and the mask stays black.
			for (int i = 0; i < corner_size; i++)
			{
				int col = (i + 1) * 255 / corner_size;
				b = new SolidBrush(Color.FromArgb(col, col, col));
				g.FillEllipse(b, sx, sy, (corner_size - i) * 2, (corner_size - i) * 2);
				g.FillEllipse(b, sx + rw - 2 * (corner_size - i) - 1, sy, (corner_size - i) * 2, (corner_size - i) * 2);
				g.FillEllipse(b, sx, sy + rh - 2 * (corner_size - i) - 1, (corner_size - i) * 2, (corner_size - i) * 2);
				g.FillEllipse(b, sx + rw - 2 * (corner_size - i) - 1, sy + rh - 2 * (corner_size - i) - 1, (corner_size - i) * 2, (corner_size - i) * 2);

				g.FillRectangle(b, sx + (corner_size - i), sy, rw - 2 * (corner_size - i), rh);
				g.FillRectangle(b, sx, sy + (corner_size - i), rw, rh - 2 * (corner_size - i));
				b.Dispose();
				// The loop shrinks rw and rh by one pixel per side on each pass. They are value
				// parameters, so the caller's sizes are unaffected.
				sx++;
				sy++;
				rw -= 2;
				rh -= 2;

			}

			g.Dispose();


			return bm;
		}

		/// <summary>
		/// Multiplies each src pixel's alpha by the low byte of the same mask pixel and keeps the
		/// RGB of src. Greyscale masks have equal channels, so white keeps the alpha and black
		/// clears it. Example: alpha 128 over mask grey 140 gives 128 * 140 / 255 = 70. The mask is
		/// locked with the src rectangle, so it must be at least as large as src.
		/// </summary>
		private static unsafe void BlendColorToAlpha(Bitmap color, Bitmap src)
		{
			BitmapData datad = src.LockBits(new Rectangle(0, 0, src.Width, src.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
			BitmapData datac = color.LockBits(new Rectangle(0, 0, src.Width, src.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			uint* pPixel = (uint*)datad.Scan0;
			uint* pcPixel = (uint*)datac.Scan0;
			uint src_alpha;
			uint col_red;

			for (int y = 0; y < datad.Height; y++)
			{
				for (int x = 0; x < datad.Width; x++)
				{
					src_alpha = *(pPixel + x + y * datad.Width);
					col_red = *(pcPixel + x + y * datad.Width);

					src_alpha = (src_alpha & 0xff000000) >> 24;
					col_red = (col_red & 0x000000ff);

					uint res = ((src_alpha * col_red) / 255);
					res <<= 24;

					*(pPixel + x + y * datad.Width) = res + (*(pPixel + x + y * datad.Width) & 0x00ffffff);
				}
			}

			src.UnlockBits(datad);
			color.UnlockBits(datac);
		}

		/// <summary>
		/// Paints a band of color over the first visible pixels met when scanning the rectangle
		/// from each side, in four passes: columns top-down, then bottom-up, then rows left to
		/// right, then right to left. Each painted pixel becomes fully opaque, whatever its alpha
		/// was.
		/// </summary>
		private static unsafe void AddOutline(Bitmap src, int rw, int rh, int size, Color color, bool alphaMode)
		{
			int sy = (src.Height - rh) / 2;
			int sx = (src.Width - rw) / 2;
			int ex = sx + rw;
			int ey = sy + rh;
			// Alpha is forced to 0xff and the color's own alpha is ignored; Red, for example,
			// gives 0xffff0000.
			uint lineCol = 0xff000000 + ((uint)color.R << 16) + ((uint)color.G << 8) + color.B;

			BitmapData data = src.LockBits(new Rectangle(0, 0, src.Width, src.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
			unsafe
			{
				uint* pPixel = (uint*)data.Scan0;

				uint col;
				for (int i = sx; i < ex; i++)
				{
					// mode works as a state: -1 searches for a visible pixel, 0 or more is the
					// index where the run began, and -2 waits for a transparent pixel. Visible
					// pixels in a run are painted. Example: size 3 over alphas
					// 0,0,255,255,255,255,255 from sy paints rows sy+2 to sy+5, four pixels,
					// because the stop test comes after the paint.
					int mode = -1;
					for (int j = sy; j < ey; j++)
					{
						col = *(pPixel + i + j * data.Width);
						int op = (int)((col & 0xff000000) >> 24);
						if (op > 0 && mode == -1)
						{
							mode = j;
						}
						if (op == 0 && mode == -2)
						{
							mode = -1;
						}
						if (mode > -1 && op > 0)
						{
							*(pPixel + i + j * data.Width) = lineCol;
						}
						if (mode != -1 && (j - mode) >= size)
						{
							// With alphaMode the scan continues after a run, so each visible
							// region beyond a transparent gap on this line is outlined too.
							// Without it, only the first run per line is painted.
							if (!alphaMode) j = ey; //exit
							else mode = -2;
						}
					}
				}
				for (int i = sx; i < ex; i++)
				{
					int mode = -1;
					// Scanning upward makes the index fall, so the run length is compared against
					// -size.
					for (int j = ey - 1; j >= sy; j--)
					{
						col = *(pPixel + i + j * data.Width);
						int op = (int)((col & 0xff000000) >> 24);
						if (op > 0 && mode == -1)
						{
							mode = j;
						}
						if (op == 0 && mode == -2)
						{
							mode = -1;
						}
						if (mode > -1 && op > 0)
						{
							*(pPixel + i + j * data.Width) = lineCol;
						}
						if (mode != -1 && (j - mode) <= -size)
						{
							if (!alphaMode) j = sy; //exit
							else mode = -2;
						}
					}
				}

				// The row passes repeat the same logic with x and y swapped, addressing pixels as
				// j + i * Width.
				for (int i = sy; i < ey; i++)
				{
					int mode = -1;
					for (int j = sx; j < ex; j++)
					{
						col = *(pPixel + j + i * data.Width);
						int op = (int)((col & 0xff000000) >> 24);
						if (op > 0 && mode == -1)
						{
							mode = j;
						}
						if (op == 0 && mode == -2)
						{
							mode = -1;
						}
						if (mode > -1 && op > 0)
						{
							*(pPixel + j + i * data.Width) = lineCol;
						}
						if (mode != -1 && (j - mode) >= size)
						{
							if (!alphaMode) j = ex; //exit
							else mode = -2;
						}
					}
				}
				for (int i = sy; i < ey; i++)
				{
					int mode = -1;
					for (int j = ex - 1; j >= sx; j--)
					{
						col = *(pPixel + j + i * data.Width);
						int op = (int)((col & 0xff000000) >> 24);
						if (op > 0 && mode == -1)
						{
							mode = j;
						}
						if (op == 0 && mode == -2)
						{
							mode = -1;
						}
						if (mode > -1 && op > 0)
						{
							*(pPixel + j + i * data.Width) = lineCol;
						}
						if (mode != -1 && (j - mode) <= -size)
						{
							if (!alphaMode) j = sx; //exit
							else mode = -2;
						}
					}
				}
			}
			// Unlocking writes the edited pixels back into src.
			src.UnlockBits(data);

		}
	}
}
