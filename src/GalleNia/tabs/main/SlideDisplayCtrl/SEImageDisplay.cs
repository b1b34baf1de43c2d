/*
 * Shows a picture object on a slide view. It loads the main bitmap and, when enabled, a shadow and
 * a reflection bitmap through SEResourceManager, then paints them rotated about the object's
 * centre with optional opacity. The constructors and both setters store settings and then call
 * Update, which fetches the bitmaps again and resets size and aspect ratio. updateScale also goes
 * through Update, so a scale change reloads at the new scale. Draw reads what Update produced and
 * paints nothing once CleanResources has nulled the main bitmap; Cleanup is the final release.
 */
using System;
using GalleNia.Tools;
using GalleNia.Properties;
using System.Drawing;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    class SEImageDisplay : SEObjectDisplay
    {
        /// <summary>
        /// Default size for the constructor without explicit dimensions, and the size Update forces
        /// for the empty-filename template.
        /// </summary>
        private const int IMAGE_WIDTH = 512;
        private const int IMAGE_HEIGHT = 512;

        /// <summary>
        /// An empty string selects the template image; null is not replaced and is passed to the
        /// resource manager as is.
        /// </summary>
        private string _filename;
        private Bitmap _image;
        private Bitmap _shadowImage;
        private Bitmap _reflectionImage;

        private bool _shadow = false;
        private bool _reflection = false;
        private int _borderMode;
        private int _outlineWidth = 0;
        private Color _outlineColor = Color.Black;
        /// <summary>
        /// Percent; values below 100 add an alpha scale in Draw, while 100 or more draw fully
        /// opaque.
        /// </summary>
        private int _opacity = 100;

        /// <summary>
        /// Sets _rw and _rh directly, unlike the constructors, which go through RealWidth and
        /// RealHeight, and then reloads every bitmap through Update.
        /// </summary>
        public void SetFilename(string fn, int rw, int rh)
        {
            _filename = fn;
            _rw = rw;
            _rh = rh;
            Update();
        }

        /// <summary>
        /// Every call reloads the main, shadow and reflection bitmaps, so setting all values in one
        /// call costs one reload instead of several.
        /// </summary>
        public void SetDisplaySettings(bool shadow, bool reflection, int borderMode, int outlineWidth,
            Color outlineColor, int opacity)
        {
            _shadow = shadow;
            _reflection = reflection;
            _borderMode = borderMode;
            _outlineWidth = outlineWidth;
            _outlineColor = outlineColor;
            _opacity = opacity;
            Update();
        }

        /// <summary>
        /// Uses the caller's real size; Width and Height are left to Update, which takes them from
        /// the loaded bitmap.
        /// </summary>
        public SEImageDisplay(SESlideView parent,
                              int ID, int x, int y, float scale, string filename, int rw, int rh, bool shadow,
                              bool reflection, int borderMode, int outlineWidth, Color outlineColor, int opacity)
            : base(parent, ID, x, y, scale)
        {
            RealWidth = rw;
            RealHeight = rh;
            _filename = filename;
            _borderMode = borderMode;
            _shadow = shadow;
            _reflection = reflection;
            _outlineColor = outlineColor;
            _outlineWidth = outlineWidth;
            _opacity = opacity;
            Update();
        }

        /// <summary>
        /// Starts at 512×512 for both the displayed size and the real size.
        /// </summary>
        public SEImageDisplay(SESlideView parent,
                              int ID, int x, int y, float scale, string filename, bool shadow,
                              bool reflection, int borderMode, int outlineWidth, Color outlineColor, int opacity)
            : base(parent, ID, x, y, scale)
        {
            Width = IMAGE_WIDTH;
            Height = IMAGE_HEIGHT;
            RealWidth = IMAGE_WIDTH;
            RealHeight = IMAGE_HEIGHT;
            _filename = filename;
            _borderMode = borderMode;
            _shadow = shadow;
            _reflection = reflection;
            _outlineColor = outlineColor;
            _outlineWidth = outlineWidth;
            _opacity = opacity;
            Update();

        }

        /// <summary>
        /// The main bitmap is fetched first because _format, Width and Height come from it. The
        /// shadow and reflection use the same key and parameters, so they match it. A shadow or
        /// reflection fetched earlier is kept, not cleared, when its flag is later switched off.
        /// </summary>
        public override void Update()
        {
            // Only names ending in ".jpg", in any case, turn initTrans off; ".jpeg" or ".png" keep
            // it on.
            bool initTrans = true;

            if (_filename != null)
            {
                if (_filename.ToLower().EndsWith(".jpg"))
                    initTrans = false;
            }

            string fn = _filename;
            // The empty name maps to the template key and a fixed 512×512 request size, which
            // overwrites any size set before.
            if (_filename == "")
            {
                fn = "<TEMPLATE_IMAGE>";
                _rw = IMAGE_WIDTH;
                _rh = IMAGE_HEIGHT;
            }


            _image = SEResourceManager.GetImage(fn, _rh, _rw, _scale, initTrans, _borderMode,
                _outlineWidth, _outlineColor);

            // Aspect ratio is width over height; a 1024×512 bitmap gives 2.0.
            _format = (float)_image.Width / (float)_image.Height;
            Width = _image.Width;
            Height = _image.Height;

            // Only the template takes its real size from the bitmap; a file keeps the real size
            // given by the caller.
            if (_filename == "")
            {
                RealHeight = Height;
                RealWidth = Width;
            }

            if (_shadow)
            {
                _shadowImage = SEResourceManager.GetShadow(fn, _rh, _rw, _scale, initTrans, _borderMode,
                    _outlineWidth, _outlineColor);
            }

            if (_reflection)
            {
                _reflectionImage = SEResourceManager.GetReflection(fn, _rh, _rw, _scale, initTrans, _borderMode,
                    _outlineWidth, _outlineColor);
            }
        }

        protected override void updateScale()
        {
            Update();
        }

        /// <summary>
        /// _x and _y are the object's centre in slide units. The box is scaled, then converted to
        /// screen units by the parent. Each layer is drawn into an RW×RH rectangle centred on the
        /// origin, after translating to the box centre and rotating.
        /// </summary>
        public override void Draw(System.Drawing.Graphics g)
        {
            try
            {
                if (_image != null)
                {

                    // For example, _x = 400, _w = 200 and _scale = 0.5 give X = 400 − 50 = 350 and
                    // W = 100.
                    int X = (int)(_x - (_w * _scale / 2.0f));
                    int W = (int)(_w * _scale);

                    int Y = (int)(_y - (_h * _scale / 2.0f));
                    int H = (int)(_h * _scale);

                    int RW = (int)(_rw * _scale);
                    int RH = (int)(_rh * _scale);

                    X = _parent.ConvertToXScreen(X);
                    W = _parent.ConvertToXScreen(W);
                    Y = _parent.ConvertToYScreen(Y);
                    H = _parent.ConvertToYScreen(H);

                    RW = _parent.ConvertToXScreen(RW);
                    RH = _parent.ConvertToYScreen(RH);

                    // The shadow is shifted 5 slide units right and down, with both directions
                    // converted using the Y scale.
                    int shadowSize = _parent.ConvertToYScreen(5);

                    // Zero-sized results skip painting, but base.Draw and the transform reset
                    // below still run.
                    if (RW > 0 && RH > 0 && W > 0 && H > 0)
                    {
                        System.Drawing.Imaging.ImageAttributes attr = null;

                        // A new ColorMatrix is the identity, and Matrix33 scales alpha, so an
                        // _opacity of 60 multiplies every pixel's alpha by 0.6. When attr is null,
                        // the layers draw unchanged.
                        if (_opacity < 100)
                        {
                            System.Drawing.Imaging.ColorMatrix matrix = new System.Drawing.Imaging.ColorMatrix();

                            matrix.Matrix33 = _opacity / 100.0f;
                            attr = new System.Drawing.Imaging.ImageAttributes();
                            attr.SetColorMatrix(matrix);
                        }

                        if (_shadow && _shadowImage != null)
                        {
                            g.TranslateTransform(X + W / 2 + shadowSize, Y + H / 2 + shadowSize);				// move into position for draw (center of wmf)
                            g.RotateTransform(-_angle, System.Drawing.Drawing2D.MatrixOrder.Prepend);	// rotate about center
                            // The source is the centred _rw×_rh region of the bitmap; a 520-wide
                            // bitmap with _rw = 512 starts at x = 4.
                            g.DrawImage(_shadowImage, new System.Drawing.Rectangle(-RW / 2, -RH / 2, RW, RH),
                                (Width - _rw) / 2, (Height - _rh) / 2, _rw, _rh,
                                System.Drawing.GraphicsUnit.Pixel, attr);
                            // Undoing the rotation and then the translation returns the matrix to
                            // its state before the shadow, so the next layer starts from the same
                            // transform.
                            g.RotateTransform(_angle, System.Drawing.Drawing2D.MatrixOrder.Prepend);	// restore rotation
                            g.TranslateTransform(-(X + W / 2 + shadowSize), -(Y + H / 2 + shadowSize));					// restore position
                        }
                        if (_reflection && _reflectionImage != null)
                        {
                            float sa = (float)Math.Sin(_angle * Math.PI / 180.0);
                            float ca = (float)Math.Cos(_angle * Math.PI / 180.0);

                            // Vertical extent of the rotated box. At 0° it equals RH, so the
                            // reflection centre sits one image height below; at 90° with RW = 200
                            // it is 200.
                            float offsetY = (float)(Math.Abs(sa * RW) + Math.Abs(ca * RH));

                            g.TranslateTransform(X + W / 2, Y + H / 2 + offsetY);				// move into position for draw (center of wmf)
                            // Rotates by +_angle, the opposite sign from the shadow and the main
                            // image.
                            g.RotateTransform(_angle, System.Drawing.Drawing2D.MatrixOrder.Prepend);	// rotate about center
                            g.DrawImage(_reflectionImage, new System.Drawing.Rectangle(-RW / 2, -RH / 2, RW, RH),
                                (Width - _rw) / 2, (Height - _rh) / 2, _rw, _rh,
                                System.Drawing.GraphicsUnit.Pixel, attr);
                            g.RotateTransform(-_angle, System.Drawing.Drawing2D.MatrixOrder.Prepend);	// restore rotation
                            g.TranslateTransform(-(X + W / 2), -(Y + H / 2 + offsetY));	// restore position
                        }
                        // The main image's transform is not undone here; base.Draw runs in this
                        // centred, rotated frame, and ResetTransform clears it afterwards.
                        g.TranslateTransform(X + W / 2, Y + H / 2);				// move into position for draw (center of wmf)
                        g.RotateTransform(-_angle, System.Drawing.Drawing2D.MatrixOrder.Prepend);	// rotate about center
                        g.DrawImage(_image, new System.Drawing.Rectangle(-RW / 2, -RH / 2, RW, RH),
                            (Width - _rw) / 2, (Height - _rh) / 2, _rw, _rh,
                            System.Drawing.GraphicsUnit.Pixel, attr);

                    }

                    base.Draw(g);

                    g.ResetTransform();
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so it never reaches the caller of
                // Draw.
                Log.WriteInFile("SEImageDisplay::Draw exception: " + ex.Message);
            }
        }

        /// <summary>
        /// Draws the ghost resource in a fixed 128×128 slide-unit box centred on the object,
        /// ignoring the real size and the rotation.
        /// </summary>
        public override void DrawGhost(System.Drawing.Graphics g)
        {
            int realWidth = 128;
            int realHeight = 128;

            int X = (int)(_x - (realWidth * _scale / 2.0f));
            int W = (int)(realWidth * _scale);

            int Y = (int)(_y - (realHeight * _scale / 2.0f));
            int H = (int)(realHeight * _scale);

            X = _parent.ConvertToXScreen(X);
            W = _parent.ConvertToXScreen(W);
            Y = _parent.ConvertToYScreen(Y);
            H = _parent.ConvertToYScreen(H);

            if (W > 0 && H > 0)
                g.DrawImage(Resources.ghost, X, Y, W, H);
        }

        /// <summary>
        /// Clean resources used by the object but not needed anymore
        /// </summary>
        public override void CleanResources()
        {
            // Nulling each field after Clean makes Draw paint nothing until Update fetches new
            // bitmaps.
            if (_image != null)
            {
                SEResourceManager.Clean(_image);
                _image = null;
            }

            if (_shadowImage != null)
            {
                SEResourceManager.Clean(_shadowImage);
                _shadowImage = null;
            }

            if (_reflectionImage != null)
            {
                SEResourceManager.Clean(_reflectionImage);
                _reflectionImage = null;
            }
        }

        /// <summary>
        /// Final resource clean
        /// </summary>
        public override void Cleanup()
        {
            // Unlike CleanResources, this keeps the field references after Dispose.
            if (_image != null)
                SEResourceManager.Dispose(_image);

            if (_shadowImage != null)
                SEResourceManager.Dispose(_shadowImage);

            if (_reflectionImage != null)
                SEResourceManager.Dispose(_reflectionImage);
        }
    }
}
