/*
 * Exports images as GIF or PNG files, and holds the dialog that asks for the GIF frame rate.
 * GifExportDlg offers a frame rate from 1 to 50 and records through DialogClosedWithOk which
 * button closed it, so a caller reads FPS after it closes. GifHelper saves a color image as an
 * octree-quantized GIF, turning pixels with low alpha into one fully transparent palette entry,
 * and saves text images as 16-level grey images built from the alpha channel alone.
 * MakeTransparentGif re-encodes a bitmap as GIF and patches its byte stream, marking a chosen
 * color as the transparent index.
 */
using System;
using System.Text;
using System.Drawing;
using Tools = GalleNia.Tools;
using System.IO;
using GalleNia.Tools;
using System.Drawing.Imaging;

namespace GalleNia.SelraFen
{
    /// <summary>
    /// Fixed 400×200 dialog owned by the main form, with the frame rate control and Create and
    /// Cancel buttons.
    /// </summary>
    class GifExportDlg : SEForms.Forms.SEForm
    {
        SEForms.Forms.SELabel _infoLabel;
        SEForms.Forms.SELabel _fpsLabel;
        SEForms.Forms.SENumericUpDown _fpsValue;
        SEForms.Forms.SEButton _cancelButton;
        SEForms.Forms.SEButton _createButton;

        /// <summary>
        /// Read after the dialog closes; the control keeps whole numbers from 1 to 50, starting at
        /// 5.
        /// </summary>
        public float FPS
        {
            get
            {
                return _fpsValue.Value;
            }
        }

        public GifExportDlg() : base(400, 200, false, false, MainForm.Instance())
        {
            InitializeComponent();
            SetText();
        }

        private void SetText()
        {
            _createButton.Text = Properties.Resources.BannerSettingsButtonCreate;
            _cancelButton.Text = Properties.Resources.cancelButton;
            Text = Properties.Resources.GIFExportTitle;
            _infoLabel.Text = Properties.Resources.GIFExportInfo;
            _fpsLabel.Text = Properties.Resources.GIFExportLabel;
        }

        private void InitializeComponent()
        {
            _infoLabel = new SEForms.Forms.SELabel();
            _fpsLabel = new SEForms.Forms.SELabel();
            _cancelButton = new SEForms.Forms.SEButton();
            _createButton = new SEForms.Forms.SEButton();
            _fpsValue = new SEForms.Forms.SENumericUpDown();

            _infoLabel.AutoSize = false;
            _infoLabel.Location = new System.Drawing.Point(10, 10);
            _infoLabel.Size = new System.Drawing.Size(380, 80);

            _fpsLabel.AutoSize = true;
            _fpsLabel.Location = new System.Drawing.Point(10, 100);
            
            _fpsValue.Size = new Size(100, 23);
            _fpsValue.Location = new Point(200, 100);
            _fpsValue.Min = 1;
            _fpsValue.Max = 50;
            _fpsValue.DecimalPlaces = 0;
            _fpsValue.Increment = 1;
            _fpsValue.Value = 5;
            
            _cancelButton.Location = new System.Drawing.Point(240, 155);
            _cancelButton.Size = new System.Drawing.Size(150, 30);
            _cancelButton.Clicked += new EventHandler(_cancelButton_Clicked);

            _createButton.Location = new System.Drawing.Point(80, 155);
            _createButton.Size = new System.Drawing.Size(150, 30);
            _createButton.Clicked += new EventHandler(_createButton_Clicked);

            Controls.Add(_infoLabel);
            Controls.Add(_fpsLabel);
            Controls.Add(_cancelButton);
            Controls.Add(_createButton);
            Controls.Add(_fpsValue);
        }

        /// <summary>
        /// Cancel and Create both close the dialog; only DialogClosedWithOk tells the caller which
        /// button was used.
        /// </summary>
        void _cancelButton_Clicked(object sender, EventArgs e)
        {
            DialogClosedWithOk = false;
            this.Close();
        }

        void _createButton_Clicked(object sender, EventArgs e)
        {
            DialogClosedWithOk = true;
            this.Close();
        }
    }

    /// <summary>
    /// Static helpers that write indexed images with LZW compression or patch GIF transparency.
    /// Each method locks the bitmap bits as 32bpp ARGB to read pixels.
    /// </summary>
    class GifHelper
    {
        /// <summary>
        /// Takes ownership of bmp: it may change its pixels and always disposes it, so the caller
        /// must not use it afterwards. colors sets the palette size given to the quantizer.
        /// </summary>
        public static void SaveGif(Bitmap bmp, string filename, int colors)
        {
            // test if the iamge is transparent
            bool hasTransparency = false;
            // Pixels are replaced with opaque cyan before quantizing, so they collapse into one
            // palette color that can be made transparent later.
            if (IsTransparent(bmp))
            {
                TransparentToHidden(bmp);
                hasTransparency = true;
            }

            // create the new bitmap
            OctreeQuantizer quantizer = new OctreeQuantizer(colors, 8);
            Bitmap quant = quantizer.Quantize(bmp);
            // The source is disposed as soon as the quantized copy exists; only quant is saved.
            bmp.Dispose();

            // create the transparent part
            if (hasTransparency)
            {
                // The palette is read as a copy, so the change takes effect only when it is
                // assigned back below.
                ColorPalette cp = quant.Palette;
                // find the palette entry closest to the cyan of the hidden pixels
                int index = -1;
                Color bestCyan = Color.FromArgb(0, 255, 0);
                // Keeps the entry with the smallest |R| + |G-255| + |B-255|. Index -1 makes the
                // first entry the starting pick, and ties keep the earlier entry.
                for (int i = 0; i < quant.Palette.Entries.Length; i++)
                {
                    Color toTest = cp.Entries[i];
                    int newDist = Math.Abs(toTest.R) + Math.Abs(toTest.G - 255) + Math.Abs(toTest.B - 255);
                    int oldDist = Math.Abs(bestCyan.R) + Math.Abs(bestCyan.G - 255) + Math.Abs(bestCyan.B - 255);
                    if (index == -1 || newDist < oldDist)
                    {
                        index = i;
                        bestCyan = toTest;
                    }
                }
                if (index != -1)
                {
                    // The chosen entry is set to alpha 0, which makes every pixel that uses it
                    // transparent in the saved file.
                    cp.Entries[index] = Color.FromArgb(0, 0, 0, 0);
                }
                
                quant.Palette = cp;
            }

            // save the file
            EncoderParameters ep = new EncoderParameters(1);
            ep.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Compression, (byte)EncoderValue.CompressionLZW);
            bool test = IsTransparent(quant);
            quant.Save(filename, GeneralTool.GetEncoder(ImageFormat.Gif), ep);
        }

        /// <summary>
        /// Builds a 4-bit grey GIF whose shade for each pixel comes only from its alpha byte; the
        /// r, v and b maxima are not used after the loop.
        /// </summary>
        public static void SaveTextGif(Bitmap bmp, string filename)
        {
            // Both bitmaps are locked on their full area, and each source row is read with the
            // stride of its own lock.
            Bitmap newBmp = new Bitmap(bmp.Width, bmp.Height, PixelFormat.Format4bppIndexed);

            int r = 0, v = 0, b = 0;
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            BitmapData newData = newBmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.WriteOnly, PixelFormat.Format4bppIndexed);

            // get the font color
            unsafe
            {
                byte* ptr = (byte*)(void*)data.Scan0;
                byte* newDataPtr = (byte*)(void*)newData.Scan0;
                for (int y = 0; y < bmp.Height; ++y)
                {
                    for (int x = 0; x < bmp.Width; ++x)
                    {
                        byte px, pr, pv, pb;
                        pr = ptr[(x * 4) + (y * data.Stride)];
                        pv = ptr[(x * 4) + (y * data.Stride) + 1];
                        pb = ptr[(x * 4) + (y * data.Stride) + 2];

                        px = ptr[(x * 4) + (y * data.Stride) + 3];

                        if (pr > r)
                            r = pr;
                        if (pv > v)
                            v = pv;
                        if (pb > b)
                            b = pb;

                        // Alpha is cut to 16 levels. Example: alpha 200 gives 200/16 = 12, which
                        // the grey palette shows as 12*17 = 204.
                        byte tochange = (byte)(px / 16);
                        // Two pixels share a byte: an even x fills the high nibble and an odd x
                        // the low one, and the other nibble is kept by the mask.
                        if ((x / 2) * 2 == x)
                        {
                            newDataPtr[(x / 2) + (y * newData.Stride)] = (byte)((newDataPtr[(x / 2) + (y * newData.Stride)] & 15) + (tochange * 16));
                        }
                        else
                        {
                            newDataPtr[(x / 2) + (y * newData.Stride)] = (byte)((newDataPtr[(x / 2) + (y * newData.Stride)] & 240) + tochange);
                        }
                    }
                }
            }
            bmp.UnlockBits(data);
            newBmp.UnlockBits(newData);

            // color the palette in the greys
            ColorPalette cp = newBmp.Palette;
            for (int i = 0; i < 16; i++)
            {
                // Maps indices 0 to 15 evenly onto grey 0 to 255, since 15*17 = 255.
                cp.Entries[i] = Color.FromArgb(255, i * 17, i * 17, i * 17);
            }
            newBmp.Palette = cp;

            // save the bitmap
            EncoderParameters ep = new EncoderParameters(1);
            ep.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Compression, (byte)EncoderValue.CompressionLZW);
            newBmp.Save(filename, GeneralTool.GetEncoder(ImageFormat.Gif), ep);
        }
        
        /// <summary>
        /// Same alpha-to-16-grey conversion as SaveTextGif, but saved through the single-argument
        /// Save, with no encoder or compression given.
        /// </summary>
        public static void SaveTextPng(Bitmap bmp, string filename)
        {
            Bitmap newBmp = new Bitmap(bmp.Width, bmp.Height, PixelFormat.Format4bppIndexed);

            BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            BitmapData newData = newBmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.WriteOnly, PixelFormat.Format4bppIndexed);

            // get the font color
            unsafe
            {
                byte* ptr = (byte*)(void*)data.Scan0;
                byte* newDataPtr = (byte*)(void*)newData.Scan0;
                for (int y = 0; y < bmp.Height; ++y)
                {
                    for (int x = 0; x < bmp.Width; ++x)
                    {
                        byte px;
                        px = ptr[(x * 4) + (y * data.Stride) + 3];

                        byte tochange = (byte)(px / 16);
                        if ((x / 2) * 2 == x)
                        {
                            newDataPtr[(x / 2) + (y * newData.Stride)] = (byte)((newDataPtr[(x / 2) + (y * newData.Stride)] & 15) + (tochange * 16));
                        }
                        else
                        {
                            newDataPtr[(x / 2) + (y * newData.Stride)] = (byte)((newDataPtr[(x / 2) + (y * newData.Stride)] & 240) + tochange);
                        }
                    }
                }
            }
            bmp.UnlockBits(data);
            newBmp.UnlockBits(newData);

            // color the palette in the greys
            ColorPalette cp = newBmp.Palette;
            for (int i = 0; i < 16; i++)
            {
                cp.Entries[i] = Color.FromArgb(255, i * 17, i * 17, i * 17);
            }
            newBmp.Palette = cp;

            // save the bitmap
            newBmp.Save(filename);
        }
        
        /// <summary>
        /// Changes bmp in place: every pixel with alpha below 230 becomes opaque cyan, and the
        /// other pixels are left as they are.
        /// </summary>
        private static void TransparentToHidden(Bitmap bmp)
        {
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            unsafe
            {
                uint* ptr = (uint*)(void*)data.Scan0;
                for (int y = 0; y < bmp.Height; ++y)
                {
                    for (int x = 0; x < bmp.Width; ++x)
                    {
                        uint px = ptr[x + (y * bmp.Width)];

                        uint alpha = px & 0xFF000000;
                        alpha /= 0x01000000;

                        // The shifted value is 0 to 255; example: 0x80 (128) is replaced, while
                        // 0xF0 (240) is kept.
                        if (alpha < 230)
                        {
                            ptr[x + (y * bmp.Width)] = 0xFF00FFFF;
                        }
                    }
                }
            }

            bmp.UnlockBits(data);
        }

        /// <summary>
        /// Returns true as soon as one pixel has alpha below 255, and unlocks the bits on both
        /// return paths.
        /// </summary>
        public static bool IsTransparent(Bitmap bmp)
        {
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            unsafe
            {
                uint* ptr = (uint*)(void*)data.Scan0;
                for (int y = 0; y < bmp.Height; ++y)
                {
                    for (int x = 0; x < bmp.Width; ++x)
                    {
                        uint px = ptr[x + (y * bmp.Width)];

                        uint alpha = px & 0xFF000000;
                        if (alpha != 0xFF000000)
                        {
                            bmp.UnlockBits(data);
                            return true;
                        }
                    }
                }
            }
            bmp.UnlockBits(data);
            return false;
        }

        /// <summary>
        /// Saves bitmap as GIF into memory and copies it byte by byte, setting the transparency
        /// flag and index in the first data sub-block of each graphic control extension. Returns
        /// null when the stream does not start with "GIF" or a sub-block is cut short. The returned
        /// bitmap reads from outMs, which stays open because GDI+ needs the stream for the bitmap's
        /// lifetime.
        /// </summary>
        public static Bitmap MakeTransparentGif(Bitmap bitmap, Color color)
        {
            byte[] buf = new byte[256];
            byte transparentByte = 0;

            byte trans_r = color.R;
            byte trans_g = color.G;
            byte trans_b = color.B;

            MemoryStream inMs = new MemoryStream();
            bitmap.Save(inMs, System.Drawing.Imaging.ImageFormat.Gif);

            MemoryStream outMs = new MemoryStream((int)inMs.Length);

            int i = 0;
            inMs.Seek(0, SeekOrigin.Begin);

            // The first 13 bytes are the GIF signature, version and logical screen descriptor, and
            // they are copied unchanged.
            i = inMs.Read(buf, 0, 13);
            if (buf[0] != 'G' || buf[1] != 'I' || buf[2] != 'F')
            {
                return null;
            }
            outMs.Write(buf, 0, 13);

            int global_color_table_length = 0;
            if ((buf[10] & 0x80) > 0)
            {
                // Byte 10 has the global color table flag in bit 0x80 and the size as 2^(n+1) in
                // its low three bits; only a 256-entry table is scanned, and any other size gives
                // 0 and skips the loop.
                global_color_table_length = ((1 << ((buf[10] & 0x07) + 1)) == 256) ? 256 : 0;
            }

            while (global_color_table_length != 0)
            {
                inMs.Read(buf, 0, 3);
                if (buf[0] == trans_r && buf[1] == trans_g && buf[2] == trans_b)
                {
                    // Turns the countdown into the entry's position: entry k is read when 256 - k
                    // remain, so it gives k. When several entries match, the last one wins.
                    transparentByte = (byte)(256 - global_color_table_length);
                }
                outMs.Write(buf, 0, 3);

                global_color_table_length--;
            }

            bool graphic_control_extension_seen = false;

            while (true)
            {
                inMs.Read(buf, 0, 1);
                outMs.Write(buf, 0, 1);

                // 0x21 starts an extension; its label byte follows, and its data sub-blocks each
                // start with a length byte and end with a 0 byte.
                if (buf[0] == 0x21)
                {
                    inMs.Read(buf, 0, 1);
                    outMs.Write(buf, 0, 1);

                    // Label 0xF9 marks a graphic control extension; every other label is copied
                    // with no change.
                    graphic_control_extension_seen = (buf[0] == 0xf9);

                    while (true)
                    {
                        inMs.Read(buf, 0, 1);
                        outMs.Write(buf, 0, 1);

                        if (buf[0] == 0x00)
                        {
                            // a null terminator?
                            break;
                        }

                        i = buf[0];
                        if (inMs.Read(buf, 0, i) != i)
                        {
                            return null;
                        }

                        // Its 4-byte body holds packed flags in byte 0, where bit 0 marks a
                        // transparent color, and the transparent color index in byte 3.
                        if (graphic_control_extension_seen && (i == 0x04))
                        {
                            // probably the transparency bit in the graphic control extension
                            buf[0] |= 0x01;
                            buf[3] = transparentByte;
                        }

                        outMs.Write(buf, 0, i);
                    }
                    continue;
                }

                // not an extension, we can assume we're done with the headers...
                // copy the rest of the file
                do
                {
                    // Copies everything after the headers, such as image descriptors, pixel data
                    // and the trailer, one byte at a time until a read returns 0.
                    i = inMs.Read(buf, 0, 1);
                    outMs.Write(buf, 0, 1);
                }
                while (i > 0);
                break;
            }
            inMs.Close();
            outMs.Flush();
            outMs.Seek(0, SeekOrigin.Begin);

            return new Bitmap(outMs);
        }
    }
}
