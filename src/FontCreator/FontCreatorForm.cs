/*
 * Lists the TrueType fonts in the Windows Fonts folder, previews the chosen one with a warning
 * text, and on confirm bakes a fixed character set into a 1024x1024 white texture plus a binary
 * glyph table. The constructor fills the list, selects the first entry and runs the selection
 * handler, which calls CheckFont and passes its message to SetWarning. Convert calls CreateFont
 * again and again with a smaller size until every glyph fits. CreateFont writes the .dat and .png
 * into the temp folder, and convert_Click then copies them, with the source .ttf, into the user
 * font folder.
 */
using GalleNia;
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using GalleNia.DataHandling.Objects;
using SEForms.Forms;

namespace FontCreator
{
	public class FontCreatorForm 
        : SEForm
	{
        /// <summary>
        /// Pairs a family name shown in the combo box with the file name under _fontDir, so the
        /// chosen name can be mapped back to its .ttf when converting.
        /// </summary>
        private class FontItem
        {
            public string _name;
            public string _filename;
        }
        /// <summary>
        /// Built from the SystemRoot environment variable, ending in a backslash so file names can
        /// be appended directly.
        /// </summary>
        private string _fontDir;
        private SEButton _convertButton;
        private SEGroupBox _chooseFontGroupBox;
        private SEComboBox _fontListBox;
        private SEGroupBox _previewGroupBox;
        private SELabel _fontPreview;
        private SEButton _cancelButton;
        private SEPictureBox _warningLogo;
        private SELabel _warningText;

        /// <summary>
        /// Order matters here: controls must exist before anything touches them, and the list must
        /// be filled before SelectedIndex = 0, which needs at least one font entry.
        /// </summary>
        public FontCreatorForm() :
            base(563, 322, false, true, MainForm.Instance())
		{
            _fontDir = Environment.GetEnvironmentVariable("SystemRoot") + @"\Fonts\";
			InitializeComponent();
            _warningLogo.BackColor = System.Drawing.Color.Transparent;
            LoadFontsInstalled();
            _fontListBox.SelectedIndex = 0;
            SetText();
            // Called directly with null arguments, which the handler never reads, so the preview
            // and warning are shown for the first font before any user click.
            _fontListBox_SelectedIndexChanged(null,null);      
		}

        /// <summary>
        /// Glyph order in the .dat follows this string. Both CreateFont and CheckFont append one
        /// euro slot and six Turkish letters after it, so the total is _letters.Length + 7 entries.
        /// </summary>
        private string _letters = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789èüéöàä$£+*ç%&/()=?\'!][{},.;:-_<>\\@#¦|\"¡ÁÉÍÑÓÚáíóúñ¿Ü~¥©®«°»ÀÂÃÄÅÇÈÊËÌÎÏÐÒÔÕÖØÙÛÜÝßâãäåêëìîïðòôõöùûüýÿ§æøÆ";
        private List<FontItem> _fontItems = new List<FontItem>();
        private int _textureWidth = 1024;
        private int _textureHeight = 1024;
        /// <summary>
        /// Starting pixel size; convert_Click lowers it one step at a time until the texture is
        /// large enough.
        /// </summary>
        private int _fontSize = 70;


        private void SetText()
        {
            Text = GeneralTool.ChangeGalleNiaToSelraFen(GalleNia.Properties.Resources.FontCreatorTitle);
            _convertButton.Text = GalleNia.Properties.Resources.FontCreatorConvertButton;
            _cancelButton.Text = GalleNia.Properties.Resources.cancelButton;
            _chooseFontGroupBox.Text = GalleNia.Properties.Resources.FontCreatorGroupFontList;
            _previewGroupBox.Text = GalleNia.Properties.Resources.FontCreatorGroupPreview;
        }


        private void convert_Click(object sender, EventArgs e)
        {
            WaitCursor = true;

            // CreateFont returns true when the glyphs overflowed the texture height, so each pass
            // retries one pixel smaller. Each pass overwrites the temp files, so only the last,
            // fitting pass is kept.
            int size = _fontSize;
            string name = _fontListBox.SelectedItem.ToString();
            while (CreateFont(name, size))
                --size;

            string tmpDir = GeneralTool.GetTmpPath();
            string userDir = GeneralTool.GetUserFontDir();

            // These temp paths must match the names CreateFont writes: the temp path, then the
            // font name with .dat and .png.
            string datTmpFilename = tmpDir + "/" + name + ".dat";
            string pngTmpFilename = tmpDir + "/" + name + ".png";
            string datFilename = userDir + "/" + name + ".dat";
            string pngFilename = userDir + "/" + name + ".png";
            string ttfFilename = userDir + "/" + name + ".ttf";

            if (!Directory.Exists(userDir))
                Directory.CreateDirectory(userDir);

            // Every item whose family name equals the selection copies its file to the same
            // target, so with duplicates the last match in list order is the one kept.
            foreach(FontItem item in _fontItems)
            {
                if(item._name == name)
                    GeneralTool.CopyFileOverwrite(_fontDir + item._filename,ttfFilename);
            }

            GeneralTool.CopyFileOverwrite(datTmpFilename,datFilename);
            GeneralTool.CopyFileOverwrite(pngTmpFilename,pngFilename);

            WaitCursor = false;
            DialogClosedWithOk = true;
            Close();
            Dispose();
        }


        /// <summary>
        /// Writes a header of seven ints: texture width and height, three zeros, then the entry
        /// count. Two ints follow with the space character's height and width, then a zero. Each
        /// glyph then gets four ints: code, x, y and width. Returns whether any row ran past the
        /// texture bottom.
        /// </summary>
        private unsafe bool CreateFont(string fontname, int size)
        {
            bool sizeTooBig = false;

            string tmppath = GeneralTool.GetTmpPath();

            FileStream filestream = File.Create(tmppath + "/" + fontname + ".dat");
            BinaryWriter writer = new BinaryWriter(filestream);
            writer.Write(_textureWidth);
            writer.Write(_textureHeight);
            writer.Write(0);
            writer.Write(0);
            writer.Write(0); //dummy

            // Entry count: the letters, the euro slot and the six Turkish letters, matching the
            // loop bound below.
            writer.Write(_letters.Length + 1 + 6);

            Bitmap texture = new Bitmap(_textureWidth, _textureHeight, PixelFormat.Format32bppArgb);
            Graphics graphics = Graphics.FromImage(texture);

            Font font = null;
            // Some families have no Regular style and the Font constructor throws, so Bold and
            // then Italic are tried. A failure on Italic is not caught here.
            try
            {
                font = new Font(fontname, (float)size, FontStyle.Regular, GraphicsUnit.Pixel);
            }
            catch (Exception)
            {
                try
                {
                    font = new Font(fontname, (float)size, FontStyle.Bold, GraphicsUnit.Pixel);
                }
                catch (Exception)
                {
                    font = new Font(fontname, (float)size, FontStyle.Italic, GraphicsUnit.Pixel);
                }
            }

            Brush brush = new SolidBrush(Color.FromArgb(255, 255, 255));
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            int width = (int)graphics.MeasureString(" ", font).Width;
            int height = (int)graphics.MeasureString(" ", font).Height;
            writer.Write(height);
            writer.Write(width);
            writer.Write(0); //dummy



            int x = 0;
            int y = 0;
            int step = 1;
            int border = 3;
            int lineSpace = 1;
            // Each glyph is drawn 50 pixels (extra / 2) in from the left of a scratch bitmap
            // widened by 100, so ink that overhangs the measured box to the left is still
            // captured.
            int extra = 100;

            // The euro slot is drawn as "€" but recorded with code 128 rather than its own char
            // value.
            char otherChar = (char)128;

            char[] turkishChars = new char[6];
            turkishChars[0] = 'Ğ';
            turkishChars[1] = 'ğ';
            turkishChars[2] = 'ı';
            turkishChars[3] = 'İ';
            turkishChars[4] = 'ş';
            turkishChars[5] = 'Ş';
            // Stays -1 through the letters and the euro slot, then counts 0..5 for the Turkish
            // letters. Those are recorded as codes 16..21 instead of their char values.
            int tC = -1;

            for (int i = 0; i < _letters.Length + 1 + 6; ++i)
            {
                char c;
                string letterString;
                if (i == _letters.Length)
                {
                    c = otherChar;
                    letterString = "€";
                }
                else if (i > _letters.Length)
                {
                    ++tC;
                    c = turkishChars[tC];
                    letterString = new string(c, 1);
                }
                else
                {
                    c = _letters[i];
                    letterString = _letters[i].ToString();
                }
                width = (int)graphics.MeasureString(letterString, font).Width + extra;
                height = (int)graphics.MeasureString(letterString, font).Height;

                Bitmap theLetter = new Bitmap(width, height, PixelFormat.Format32bppArgb);
                Graphics g = Graphics.FromImage(theLetter);
                // § is not rendered from the font. It is replaced by a 20-pixel filled circle.
                if (letterString == "§")
                    g.FillEllipse(Brushes.White, extra / 2, 0, 20, 20);
                else
                    g.DrawString(letterString, font, brush, extra / 2, 0);

                // k scans from the left and j from the right, each stopping at the first column
                // with any non-transparent pixel. For a blank bitmap, k ends at width and j at 0.
                int k = 0;
                int j = width - 1;

                bool empty = true;
                while (empty && k != width)
                {
                    for (int jj = 0; jj < height; ++jj)
                    {
                        Color col = theLetter.GetPixel(k, jj);
                        if (col.A != 0)
                            empty = false;
                    }
                    if (empty)
                        ++k;
                }

                empty = true;
                while (empty && j != 0)
                {
                    for (int jj = 0; jj < height; ++jj)
                    {
                        Color col = theLetter.GetPixel(j, jj);
                        if (col.A != 0)
                            empty = false;
                    }
                    if (empty)
                        --j;
                }

                // Widens the § right edge by the circle diameter.
                if (letterString == "§")
                {
                    j += 20;
                }

                // Makes k and j relative to the draw origin. For example, ink in columns 53..80
                // gives k = 3 and j = 30, so l = 27, and 30 after adding the border.
                k -= extra / 2;
                j -= extra / 2;

                int l = j - k;
                if (l > 0)
                {
                    l += border;

                    // Wraps to a new row once the glyph would pass 1024 pixels. The row advance
                    // uses the current glyph's measured height plus lineSpace.
                    if (x + l > 1024)
                    {
                        x = 0;
                        y += height + lineSpace;
                    }

                    // Drawing at x - k puts the glyph's first ink column exactly at x in the
                    // texture. The § circle is placed 30 pixels lower than the row top.
                    if (letterString == "§")
                        graphics.FillEllipse(Brushes.White, x - k, y + 30, 20, 20);
                    else
                        graphics.DrawString(letterString, font, brush, x - k, y);

                    if (tC == -1)
                        writer.Write((int)c);
                    else
                        writer.Write(16 + tC);
                    // The recorded rectangle starts 2 pixels left of the ink and is 2 pixels
                    // wider, giving a margin on the left.
                    writer.Write(x - 2);
                    writer.Write(y);
                    writer.Write(l + 2);

                    // l already includes border, and border is added again along with step. The
                    // example glyph of 30 therefore advances x by 34.
                    x += l + step + border;
                }
                else
                {
                    // Glyphs with no visible ink, such as characters the font lacks, still get a
                    // record with zero position and width. This keeps the entry count in the
                    // header accurate.
                    if (tC == -1)
                    {
                        writer.Write((int)c);
                        writer.Write(0); //dummy
                        writer.Write(0); //dummy
                        writer.Write(0); //dummy
                    }
                    else
                    {
                        writer.Write(16 + tC);
                        writer.Write(0); //dummy
                        writer.Write(0); //dummy
                        writer.Write(0); //dummy
                    }
                }

                // Checked after every glyph, so one overflowing row marks the whole size as too
                // big even though drawing continues.
                if (y + height > _textureHeight)
                    sizeTooBig = true;
            }

            BitmapData bd = texture.LockBits(new Rectangle(0, 0, _textureWidth, _textureHeight), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            // Indexing with k + l * _textureWidth assumes each row is exactly width pixels long.
            // With 32bpp and width 1024 that means a 4096-byte stride.
            uint* sPixs = (uint*)(void*)bd.Scan0;

            for (int l = 0; l < _textureHeight; ++l)
            {
                for (int k = 0; k < _textureWidth; ++k)
                {
                    uint pix = sPixs[k + l * _textureWidth];
                    // Keeps only the alpha byte and forces RGB to white, so the texture carries
                    // shape only in alpha. For example, 0x80123456 becomes 0x80FFFFFF.
                    uint c = (uint)(pix & 0xFF000000);
                    c += 0x00FFFFFF;
                    sPixs[k + l * _textureWidth] = c;
                }
            }

            texture.UnlockBits(bd);

            texture.Save(tmppath + "/" + fontname + ".png", System.Drawing.Imaging.ImageFormat.Png);
            writer.Close();

            return sizeTooBig;
        }

        /// <summary>
        /// Returns an empty string when the font can be converted without remark. Otherwise it
        /// returns an already-installed message, a font-not-found message, or a list of characters
        /// that render no ink.
        /// </summary>
        private string CheckFont(string fontname)
        {
            string result = "";

            // A name match against the installed list returns early, before any glyph is measured.
            List<SEText2DObject.FontStruct> fonts = SEText2DObject.GetInstalledFonts();
            foreach (SEText2DObject.FontStruct item in fonts)
            {
                if(item._font == fontname)
                {
                    result = GalleNia.Properties.Resources.FontCreatorAlreadyInstalled;
                    result = GeneralTool.ChangeGalleNiaToSelraFen(result);
                    return result;
                }
            }

            Font font = null;
            Bitmap tmpImage = new Bitmap(_textureWidth, _textureHeight, PixelFormat.Format32bppArgb);
            Graphics tmpGraphics = Graphics.FromImage(tmpImage);
            List<char> unavailableChars = new List<char>();

            try
            {
                font = new Font(fontname, (float)_fontSize, FontStyle.Regular, GraphicsUnit.Pixel);
            }
            catch (Exception)
            {
                try
                {
                    font = new Font(fontname, (float)_fontSize, FontStyle.Bold, GraphicsUnit.Pixel);
                }
                catch (Exception)
                {
                    try
                    {
                        font = new Font(fontname, (float)_fontSize, FontStyle.Italic, GraphicsUnit.Pixel);
                    }
                    catch (Exception)
                    {
                        // Unlike the other messages, this one is returned without passing through
                        // ChangeGalleNiaToSelraFen.
                        result = GalleNia.Properties.Resources.FontCreatorErrorFontNotFound;
                        return result;
                    }
                }
            }

            char otherChar = (char)128;

            char[] turkishChars = new char[6];
            turkishChars[0] = 'Ğ';
            turkishChars[1] = 'ğ';
            turkishChars[2] = 'ı';
            turkishChars[3] = 'İ';
            turkishChars[4] = 'ş';
            turkishChars[5] = 'Ş';
            int tC = -1;

            for (int i = 0; i < _letters.Length + 1 + 6; ++i)
            {
                char c;
                string letterString;
                if (i == _letters.Length)
                {
                    c = otherChar;
                    letterString = "€";
                }
                else if (i > _letters.Length)
                {
                    ++tC;
                    c = turkishChars[tC];
                    letterString = new string(c, 1);
                }
                else
                {
                    c = _letters[i];
                    letterString = _letters[i].ToString();
                }
                int width = (int)tmpGraphics.MeasureString(letterString, font).Width;
                int height = (int)tmpGraphics.MeasureString(letterString, font).Height;

                Bitmap theLetter = new Bitmap(width, height, PixelFormat.Format32bppArgb);
                Graphics g = Graphics.FromImage(theLetter);
                // § is skipped because CreateFont draws it as a circle, so the font's own glyph
                // does not matter.
                if (letterString != "§")
                {
                    g.DrawString(letterString, font, Brushes.Black, 0, 0);

                    // Only the left-to-right scan is needed: reaching k == width means no column
                    // had ink, and the character counts as unavailable.
                    int k = 0;

                    bool empty = true;
                    while (empty && k != width)
                    {
                        for (int jj = 0; jj < height; ++jj)
                        {
                            Color col = theLetter.GetPixel(k, jj);
                            if (col.A != 0)
                                empty = false;
                        }
                        if (empty)
                            ++k;
                    }

                    if (k == width) //I think a letter should touch at least on letter pixel?
                        unavailableChars.Add(c);
                }
            }
            tmpGraphics.Dispose();
            tmpImage.Dispose();

            if(unavailableChars.Count > 0)
            {
                // Builds the message followed by each missing character and a space, e.g. "…ğ ı ".
                result += GalleNia.Properties.Resources.FontCreatorCharNotFound;
                foreach (char c in unavailableChars)
                {
                    result += c.ToString() + " ";
                }
            }
            result = GeneralTool.ChangeGalleNiaToSelraFen(result);
            return result;
        }

        /// <summary>
        /// Returns the files in path that match pattern, not including subfolders.
        /// </summary>
        protected static FileInfo[] GetDirFiles(string path, string pattern)
        {
            DirectoryInfo di = new DirectoryInfo(path);

            FileInfo[] fis = di.GetFiles(pattern);

            return fis;
        }

        private void LoadFontsInstalled()
        {
            _fontItems.Clear();
            _fontListBox.ClearItems();
            // All files are listed, and the extension test below keeps only .ttf,
            // case-insensitively, so .otf and .ttc files are never offered.
            FileInfo[] filenames = GetDirFiles(_fontDir, "*");
            foreach (FileInfo file in filenames)
            {
                if (file.Extension.ToLower() == ".ttf")
                {
                    // Each file is loaded on its own so its family name can be read. Only the
                    // first family is used, and fonts without a Regular style are left out.
                    PrivateFontCollection pfc = new PrivateFontCollection();
                    pfc.AddFontFile(file.FullName);
                    FontFamily ff = pfc.Families[0];
                    if (ff.IsStyleAvailable(FontStyle.Regular))
                    {
                        FontItem fi = new FontItem();
                        fi._filename = file.Name;
                        fi._name = ff.Name;
                        _fontItems.Add(fi);
                    }
                    pfc.Dispose();
                }
            }
            // The combo box is filled in the same order as _fontItems, after the scan finishes.
            foreach (FontItem item in _fontItems)
            {
                _fontListBox.AddItem(item._name);
            }
        }
        /// <summary>
        /// Wired to the combo box's Clicked event. It refreshes the 30-pixel sample text and the
        /// warning area for the selected family name.
        /// </summary>
        private void _fontListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            string fontname = _fontListBox.SelectedItem.ToString();
            _fontPreview.SetFont(fontname, 30);
            _fontPreview.Text = "ABCDEFGHabcdefgh,0123456789";

            SetWarning(CheckFont(fontname));            
        }

        /// <summary>
        /// An empty string hides both the icon and the text. Any other value shows both.
        /// </summary>
        private void SetWarning(string w)
        {
            if(w == "")
            {
                _warningLogo.Visible = false;
                _warningText.Visible = false;
            }
            else
            {
                _warningLogo.Visible = true;
                _warningText.Visible = true;
            }
            _warningText.Text = w;
        }

        /// <summary>
        /// Closes without setting any files, with DialogClosedWithOk false so the caller can tell
        /// cancel from convert.
        /// </summary>
        private void _cancelButton_Click(object sender, EventArgs e)
        {
            DialogClosedWithOk = false;
            Close();
            Dispose();
        }

        /// <summary>
        /// Creates and places the child controls, and wires the convert, cancel and font-list
        /// Clicked events to their handlers. The font list and preview label are nested inside
        /// their group boxes.
        /// </summary>
        private void InitializeComponent()
        {
            this._convertButton = new SEForms.Forms.SEButton();
            this._chooseFontGroupBox = new SEForms.Forms.SEGroupBox();
            this._fontListBox = new SEForms.Forms.SEComboBox();
            this._previewGroupBox = new SEForms.Forms.SEGroupBox();
            this._fontPreview = new SEForms.Forms.SELabel();
            this._cancelButton = new SEForms.Forms.SEButton();
            this._warningLogo = new SEForms.Forms.SEPictureBox();
            this._warningText = new SEForms.Forms.SELabel();
            // 
            // _convertButton
            // 
            this._convertButton.Location = new System.Drawing.Point(313, 287);
            this._convertButton.Size = new System.Drawing.Size(154, 23);
            this._convertButton.Clicked += new System.EventHandler(this.convert_Click);
            // 
            // _chooseFontGroupBox
            // 
            this._chooseFontGroupBox.Location = new System.Drawing.Point(12, 12);
            this._chooseFontGroupBox.Size = new System.Drawing.Size(200, 298);
            // 
            // _fontListBox
            // 
            this._fontListBox.Location = new System.Drawing.Point(6, 19);
            this._fontListBox.Size = new System.Drawing.Size(178, 25);
            this._fontListBox.Clicked += new System.EventHandler(this._fontListBox_SelectedIndexChanged);
            this._chooseFontGroupBox.Add(this._fontListBox);
            // 
            // _previewGroupBox
            // 
            this._previewGroupBox.Location = new System.Drawing.Point(229, 12);
            this._previewGroupBox.Size = new System.Drawing.Size(322, 178);
            // 
            // _fontPreview
            // 
            this._fontPreview.Location = new System.Drawing.Point(3, 16);
            this._fontPreview.AutoSize = false;
            this._fontPreview.Size = new System.Drawing.Size(316, 150);
            this._previewGroupBox.Add(this._fontPreview);
            // 
            // _cancelButton
            // 
            this._cancelButton.Location = new System.Drawing.Point(473, 287);
            this._cancelButton.Size = new System.Drawing.Size(75, 23);
            this._cancelButton.Clicked += new System.EventHandler(this._cancelButton_Click);

            this._warningLogo.Image = GalleNia.Properties.Resources.warning48;
            this._warningLogo.Location = new System.Drawing.Point(229, 197);
            this._warningLogo.Size = new System.Drawing.Size(48,48);

            this._warningText.Location = new System.Drawing.Point(283, 196);
            this._warningText.AutoSize = false;
            this._warningText.Size = new System.Drawing.Size(265,85);

            // 
            // Controls
            // 
            this.Controls.Add(this._warningText);
            this.Controls.Add(this._warningLogo);
            this.Controls.Add(this._cancelButton);
            this.Controls.Add(this._previewGroupBox);
            this.Controls.Add(this._chooseFontGroupBox);
            
            this.Controls.Add(this._convertButton);
        }
    }
}
