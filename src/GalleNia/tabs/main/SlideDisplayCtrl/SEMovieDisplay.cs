/*
 * Shows a movie object on a slide view as a still image. Update derives a PNG name from the movie
 * file and loads that still, plus an optional shadow and reflection, through SEResourceManager. It
 * then resets size, real size and aspect ratio from the still. Draw fits the still into the
 * object's box by aspect ratio and paints shadow, reflection and still rotated about the centre,
 * with a shared video icon on top for real files. The constructors, SetDisplaySettings, the
 * Filename setter and updateScale all end in Update, while CleanResources and Cleanup hand the
 * bitmaps back to the resource manager.
 */
using System;
using System.Drawing;
using GalleNia.Tools;
using GalleNia.Properties;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    class SEMovieDisplay : SEObjectDisplay
    {
        /// <summary>
        /// Initial size for the constructor without explicit w and h; Update replaces it with the
        /// loaded bitmap's size.
        /// </summary>
        private const int MOVIE_WIDTH = 256;
        private const int MOVIE_HEIGHT = 256;

        /// <summary>
        /// Static, so a single icon is loaded once and shared by every movie display.
        /// </summary>
        private static Image _icon = Resources.video;

        private string _filename;
        private Bitmap _image;
        private Bitmap _shadowImage;
        private Bitmap _reflectionImage;

        private bool _shadow = false;
        private bool _reflection = false;
        private int _borderMode;

        /// <summary>
        /// Set only when a real file was loaded, so the template never gets the icon.
        /// </summary>
        private bool _showIcon = false;

        /// <summary>
        /// Gets or sets the movie filename
        /// </summary>
        public string Filename
        {
            get { return _filename; }
            // Width, Height and _format are first taken from the current bitmap; Update then loads
            // the new still and overwrites all three.
            set
            {
                _filename = value;
                _format = (float)_image.Width / (float)_image.Height;
                Width = _image.Width;
                Height = _image.Height;
                Update();
            }
        }

        public void SetDisplaySettings(bool shadow, bool reflection, int borderMode)
        {
            _shadow = shadow;
            _reflection = reflection;
            _borderMode = borderMode;
            Update();
        }

        /// <summary>
        /// Gets or sets the image of the movie in the object
        /// </summary>
        public Image Image
        {
            get { return _image; }
            set
            {
                // The as cast gives null for an image that is not a Bitmap, and a null _image
                // makes Draw paint nothing. This setter changes neither the size nor _format.
                _image = value as Bitmap;
            }
        }

        /// <summary>
        /// Create a display for the movie
        /// </summary>
        public SEMovieDisplay(SESlideView parent,
                              int ID, int x, int y, float scale, string filename, int borderMode,
                              bool shadow, bool reflection)
            : base(parent, ID, x, y, scale)
        {
            Width = MOVIE_WIDTH; Height = MOVIE_HEIGHT;
            RealWidth = MOVIE_WIDTH; RealHeight = MOVIE_HEIGHT;

            _filename = filename;
            _borderMode = borderMode;
            _shadow = shadow;
            _reflection = reflection;
            Update();
        }

        /// <summary>
        /// Create a display for the movie, and load the initial image
        /// </summary>
        public SEMovieDisplay(SESlideView parent,
                              int ID, int x, int y, float scale, string filename, int borderMode,
                              bool shadow, bool reflection, int w, int h)
            : base(parent, ID, x, y, scale)
        {
            // Initial size comes from the caller; Update then resets Width, Height and the real
            // size from the bitmap it loads.
            Width = w; Height = h;
            RealWidth = w; RealHeight = h;

            _filename = filename;
            _borderMode = borderMode;
            _shadow = shadow;
            _reflection = reflection;
            Update();
        }

        public override void Update()
        {
            string fn = _filename;
            // A real file is shown through a still. Names ending in .avi or .wmv, in any case,
            // lose the extension and gain "_5.png", so clip.avi becomes clip_5.png; any other name
            // is loaded as given.
            if (_filename != "")
            {
                string pngFilename = _filename;
                if (pngFilename.ToLower().EndsWith(".avi") || pngFilename.ToLower().EndsWith(".wmv"))
                {
                    pngFilename = pngFilename.Substring(0, pngFilename.Length - 4) + "_5.png";
                }
                fn = pngFilename;
                _image = SEResourceManager.GetImage(pngFilename, _rh, _rw, _scale, false, _borderMode);
                _showIcon = true;
            }
            else
            {
                // The empty name uses the template key and turns the icon off.
                fn = "<TEMPLATE_MOVIE>";
                _image = SEResourceManager.GetImage(fn, _rh, _rw, _scale, false, _borderMode);
                _showIcon = false;
            }

            _format = (float)_image.Width / (float)_image.Height;
            Width = _image.Width;
            Height = _image.Height;

            // Unlike the image display, the real size always follows the loaded bitmap, for files
            // as well as the template.
            RealWidth = _image.Width;
            RealHeight = _image.Height;

            if (_shadow)
            {
                // Shadow and reflection use the same key as the still, with outline width 0 and
                // white, so they match the still without an outline.
                _shadowImage = SEResourceManager.GetShadow(fn, _rh, _rw, _scale, false, _borderMode, 0, Color.White);
            }

            if (_reflection)
            {
                _reflectionImage = SEResourceManager.GetReflection(fn, _rh, _rw, _scale, false, _borderMode, 0, Color.White);
            }
        }

        protected override void updateScale()
        {
            Update();
        }



        /// <summary>
        /// Uses the same fixed 128×128 ghost box as the image display, but draws it without a
        /// zero-size check.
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

            g.DrawImage(Resources.ghost, X, Y, W, H);
        }

        public override void Draw(System.Drawing.Graphics g)
        {
            if (_image != null)
            {
                int X = (int)(_x - (_w * _scale / 2.0f));
                int W = (int)(_w * _scale);

                int Y = (int)(_y - (_h * _scale / 2.0f));
                int H = (int)(_h * _scale);

                X = _parent.ConvertToXScreen(X);
                W = _parent.ConvertToXScreen(W);
                Y = _parent.ConvertToYScreen(Y);
                H = _parent.ConvertToYScreen(H);

                int NW, NH;
                // For a wide still, the height shrinks to W/_format and is centred vertically: W =
                // H = 300 with _format 1.5 gives a height of 200 and moves Y down 50. Otherwise
                // the width becomes H·_format and is centred horizontally.
                if (_format > 1.0)
                {
                    NW = (int)(W / _format);
                    Y += (H - NW) / 2;
                    H = NW;
                }
                else
                {
                    NH = (int)(H * _format);
                    X += (W - NH) / 2;
                    W = NH;
                }

                // The shadow is shifted 5 slide units right and down, with both directions
                // converted using the Y scale.
                int shadowSize = _parent.ConvertToYScreen(5);
                if (_shadow)
                {
                    g.TranslateTransform(X + W / 2 + shadowSize, Y + H / 2 + shadowSize);				// move into position for draw (center of wmf)
                    g.RotateTransform(-_angle, System.Drawing.Drawing2D.MatrixOrder.Prepend);	// rotate about center
                    // Shadow, reflection and still all use the fitted W×H, so they keep the same
                    // shape; the shadow and reflection take the centred _rw×_rh region of their
                    // bitmaps as source.
                    g.DrawImage(_shadowImage, new System.Drawing.Rectangle(-W / 2, -H / 2, W, H),
                        (Width - _rw) / 2, (Height - _rh) / 2, _rw, _rh, GraphicsUnit.Pixel);
                    g.RotateTransform(_angle, System.Drawing.Drawing2D.MatrixOrder.Prepend);	// restore rotation
                    g.TranslateTransform(-(X + W / 2 + shadowSize), -(Y + H / 2 + shadowSize));					// restore position
                }
                if (_reflection)
                {
                    float sa = (float)Math.Sin(_angle * Math.PI / 180.0);
                    float ca = (float)Math.Cos(_angle * Math.PI / 180.0);
                    // Vertical extent of the rotated fitted box, so at 0° the reflection centre is
                    // one height below the still; the reflection is then rotated by +_angle.
                    float offsetY = (float)(Math.Abs(sa * W) + Math.Abs(ca * H));


                    g.TranslateTransform(X + W / 2, Y + H / 2 + offsetY);				// move into position for draw (center of wmf)
                    g.RotateTransform(_angle, System.Drawing.Drawing2D.MatrixOrder.Prepend);	// rotate about center
                    g.DrawImage(_reflectionImage, new System.Drawing.Rectangle(-W / 2, -H / 2, W, H),
                        (Width - _rw) / 2, (Height - _rh) / 2, _rw, _rh, GraphicsUnit.Pixel);
                    g.RotateTransform(-_angle, System.Drawing.Drawing2D.MatrixOrder.Prepend);	// restore rotation
                    g.TranslateTransform(-(X + W / 2), -(Y + H / 2 + offsetY));					// restore position
                }
                g.TranslateTransform(X + W / 2, Y + H / 2);				// move into position for draw (center of wmf)
                g.RotateTransform(-_angle, System.Drawing.Drawing2D.MatrixOrder.Prepend);	// rotate about center
                // The whole still is scaled into the fitted box, with no source cropping and no
                // opacity.
                g.DrawImage(_image, -W / 2, -H / 2, W, H);

                // The icon appears only on boxes wider than 100 screen units, with its top-left
                // corner 24 units up and left of the centre in the rotated frame.
                if (_showIcon && W > 100)
                {
                    g.DrawImage(_icon, -24, -24);
                }

                // base.Draw runs in the centred, rotated frame; ResetTransform then clears all
                // transforms for the next object.
                base.Draw(g);

                g.ResetTransform();
            }
        }


        /// <summary>
        /// Clean all resources
        /// </summary>
        public override void CleanResources()
        {
            // Nulling each field after Clean makes Draw skip painting until Update loads the
            // bitmaps again.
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
