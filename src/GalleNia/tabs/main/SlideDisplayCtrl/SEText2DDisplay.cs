using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using GalleNia.Tools;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    /// <summary>
    /// Slide object for 2D text. The text is put together letter by letter from the bitmap font
    /// (Data/Fonts/&lt;font&gt;.png and .dat) that SETextResourceManager loads and tints, into one
    /// bitmap at the font's own size. The shadow and the reflection are made from that bitmap, and
    /// all layers rotate around the object's centre as in SETextImageDisplay.
    /// </summary>
    class SEText2DDisplay : SEObjectDisplay
    {
        private string _text;
        private string _font;
        private Color _color;
        private Color _gradient;
        private bool _gradientEnabled;
        private int _justify;
        private bool _shadow;
        private bool _reflexion;

        /// <summary>
        /// Set when a setting changed since the bitmaps were built. Draw and SetDisplaySettings
        /// rebuild them then, so RefreshObject's row of setters builds them once.
        /// </summary>
        private bool _dirty;

        private SETextResourceManager.TFontResources _fontResources;
        private Bitmap _image;
        private Bitmap _shadowImage;
        private Bitmap _reflectionImage;

        /// <summary>
        /// Name of the bitmap font
        /// </summary>
        public string Filename
        {
            get { return _font; }
            set { if (_font != value) { _font = value; _dirty = true; } }
        }

        public string Text
        {
            get { return _text; }
            set { if (_text != value) { _text = value; _dirty = true; } }
        }

        public Color TextColor
        {
            get { return _color; }
            set { if (_color != value) { _color = value; _dirty = true; } }
        }

        public Color TextGradient
        {
            get { return _gradient; }
            set { if (_gradient != value) { _gradient = value; _dirty = true; } }
        }

        public bool TextGradientEnabled
        {
            get { return _gradientEnabled; }
            set { if (_gradientEnabled != value) { _gradientEnabled = value; _dirty = true; } }
        }

        /// <summary>
        /// A GeneralTool.Justify value
        /// </summary>
        public int Justify
        {
            get { return _justify; }
            set { if (_justify != value) { _justify = value; _dirty = true; } }
        }

        public SEText2DDisplay(SESlideView parent, int ID, int x, int y, float scale, string text, string font,
                               Color color, int justify, bool shadow, bool reflexion, bool enabled, Color color2)
            : base(parent, ID, x, y, scale)
        {
            _text = text;
            _font = font;
            _color = color;
            _justify = justify;
            _shadow = shadow;
            _reflexion = reflexion;
            _gradientEnabled = enabled;
            _gradient = color2;
            Update();
        }

        /// <summary>
        /// Sets the shadow and reflection, and rebuilds the bitmaps if anything changed.
        /// </summary>
        public void SetDisplaySettings(bool shadow, bool reflexion)
        {
            if (_shadow != shadow || _reflexion != reflexion)
                _dirty = true;
            _shadow = shadow;
            _reflexion = reflexion;
            if (_dirty || _image == null)
                Update();
        }

        public override void Update()
        {
            _dirty = false;
            DisposeImages();

            _fontResources = SETextResourceManager.GetFont(_font, _color, _gradient, _gradientEnabled);
            SETextResourceManager.TBasicFontResources basic = _fontResources._basicFonts;
            int lineHeight = basic._lineHeight;

            // The font stores the Turkish letters under codes 16 to 21 and the euro under 128.
            string text = GeneralTool.ConvertFromTurk(_text == null ? "" : _text).Replace('\u20AC', (char)128);
            string[] lines = text.Replace("\r", "").Split('\n');
            // Bullet lines are left aligned behind the font's bullet glyph.
            if (_justify == (int)GeneralTool.Justify.BULLET)
            {
                for (int i = 0; i < lines.Length; i++)
                    lines[i] = "\u00A7 " + lines[i];
            }

            int[] widths = new int[lines.Length];
            int maxWidth = 1;
            for (int i = 0; i < lines.Length; i++)
            {
                foreach (char c in lines[i])
                {
                    SETextResourceManager.TextStruct letter;
                    if (basic._letters.TryGetValue(c, out letter))
                        widths[i] += letter._w;
                }
                maxWidth = Math.Max(maxWidth, widths[i]);
            }

            _rw = maxWidth;
            _rh = Math.Max(1, lines.Length * lineHeight);
            _image = new Bitmap(_rw, _rh, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(_image))
            {
                for (int i = 0; i < lines.Length; i++)
                {
                    int x = 0;
                    if (_justify == (int)GeneralTool.Justify.CENTER)
                        x = (_rw - widths[i]) / 2;
                    else if (_justify == (int)GeneralTool.Justify.RIGHT)
                        x = _rw - widths[i];

                    foreach (char c in lines[i])
                    {
                        SETextResourceManager.TextStruct letter;
                        if (!basic._letters.TryGetValue(c, out letter))
                            continue;
                        // The space record only gives the advance; its rectangle is not a glyph.
                        if (c != ' ' && letter._w > 0 && letter._h > 0)
                        {
                            g.DrawImage(_fontResources._texture, new Rectangle(x, i * lineHeight, letter._w, letter._h),
                                letter._x, letter._y, letter._w, letter._h, GraphicsUnit.Pixel);
                        }
                        x += letter._w;
                    }
                }
            }

            _w = _rw;
            _h = _rh;
            _format = (float)_rw / (float)_rh;

            if (_shadow)
                _shadowImage = GeneralTool.CreateShadow(_image);
            if (_reflexion)
                _reflectionImage = GeneralTool.CreateReflection(_image);
        }

        public override void Draw(Graphics g)
        {
            try
            {
                if (_dirty || _image == null)
                    Update();

                int X = (int)(_x - (_w * _scale / 2.0f));
                int W = (int)(_w * _scale);
                int Y = (int)(_y - (_h * _scale / 2.0f));
                int H = (int)(_h * _scale);

                X = _parent.ConvertToXScreen(X);
                W = _parent.ConvertToXScreen(W);
                Y = _parent.ConvertToYScreen(Y);
                H = _parent.ConvertToYScreen(H);

                if (W > 0 && H > 0)
                {
                    int shift = _parent.ConvertToYScreen(5);

                    if (_shadow && _shadowImage != null)
                    {
                        g.TranslateTransform(X + W / 2 + shift, Y + H / 2 + shift);
                        g.RotateTransform(-_angle, MatrixOrder.Prepend);
                        g.DrawImage(_shadowImage, new Rectangle(-W / 2, -H / 2, W, H));
                        g.RotateTransform(_angle, MatrixOrder.Prepend);
                        g.TranslateTransform(-(X + W / 2 + shift), -(Y + H / 2 + shift));
                    }

                    if (_reflexion && _reflectionImage != null)
                    {
                        // Below the text by the height of its rotated box, turned the other way.
                        float s = (float)Math.Sin(_angle * Math.PI / 180.0);
                        float c = (float)Math.Cos(_angle * Math.PI / 180.0);
                        float shift2 = Math.Abs(s * W) + Math.Abs(c * H);
                        g.TranslateTransform(X + W / 2, Y + H / 2 + shift2);
                        g.RotateTransform(_angle, MatrixOrder.Prepend);
                        g.DrawImage(_reflectionImage, new Rectangle(-W / 2, -H / 2, W, H));
                        g.RotateTransform(-_angle, MatrixOrder.Prepend);
                        g.TranslateTransform(-(X + W / 2), -(Y + H / 2 + shift2));
                    }

                    // Left in place for base.Draw, then reset.
                    g.TranslateTransform(X + W / 2, Y + H / 2);
                    g.RotateTransform(-_angle, MatrixOrder.Prepend);
                    g.DrawImage(_image, new Rectangle(-W / 2, -H / 2, W, H));
                }

                base.Draw(g);
                g.ResetTransform();
            }
            catch (Exception ex)
            {
                Log.WriteInFile("SEText2DDisplay::Draw exception: " + ex.Message);
            }
        }

        private void DisposeImages()
        {
            if (_image != null) { _image.Dispose(); _image = null; }
            if (_shadowImage != null) { _shadowImage.Dispose(); _shadowImage = null; }
            if (_reflectionImage != null) { _reflectionImage.Dispose(); _reflectionImage = null; }
        }

        /// <summary>
        /// Frees the bitmaps and the tinted font; Draw builds them again when needed.
        /// </summary>
        public override void CleanResources()
        {
            DisposeImages();
            if (_fontResources != null)
            {
                SETextResourceManager.Clean(_fontResources);
                _fontResources = null;
            }
        }

        /// <summary>
        /// Final clean. The tinted font stays cached while the document uses it and memory allows.
        /// </summary>
        public override void Cleanup()
        {
            DisposeImages();
            if (_fontResources != null)
                SETextResourceManager.Dispose(_fontResources);
        }
    }
}
