/*
 * Displays a text item on a slide view as a bitmap rendered from its font, style, colors, outline
 * and opacity, with optional shadow and reflection bitmaps. The constructor and SetDisplaySettings
 * store the settings and call Update, which rebuilds the bitmaps and resets the object's size and
 * aspect ratio from the rendered text; a scale change also goes through Update. Draw converts
 * slide units to screen units through the parent view and draws the shadow, reflection and text,
 * each rotated about the object's center.
 */
using System;
using System.Drawing;
using PowerPoint= Microsoft.Office.Interop.PowerPoint;
using System.Drawing.Drawing2D;
using GalleNia;
using GalleNia.Tools;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    class SETextImageDisplay : SEObjectDisplay
    {
        private string _fonts;
        private string _text;
        private Bitmap _image;
        private int _size = 20;
        private Bitmap _shadowImage;
        private Bitmap _reflectionImage;
        private bool _shadow;
        private bool _reflection;
        private int _style;
        private int _justify;
        private int _outlineWidth;
        private Color _outlineColor1 = Color.Black;
        private Color _outlineColor2 = Color.Black;
        private Color _color1 = Color.Gray;
        private Color _color2 = Color.Gray;
        private int _opacity = 100;

        public SETextImageDisplay(SESlideView parent, int ID, int x, int y, float scale, string fonts, string text, int style, int justify, Color c1, Color c2, bool shadow, bool reflection, int outlineWidth, Color outlineColor1, Color outlineColor2, int size, int opacity)
            : base(parent, ID, x, y, scale)
        {
            _fonts = fonts; 
            _text = text;
            _style = style;
            _justify = justify;
            _color1 = c1;
            _color2 = c2;
            _shadow = shadow;
            _reflection = reflection;
            _outlineColor1 = outlineColor1;
            _outlineColor2 = outlineColor2;
            _outlineWidth = outlineWidth;
            _size = size;
            _opacity = opacity;
            // Resizing is switched off; Update sets the size from the rendered text instead.
            _canResize = false;
            Update();

        }

        public void SetDisplaySettings(string fonts, string text, int style, int justify, Color c1, Color c2, bool shadow, bool reflection, int outlineWidth, Color outlineColor1, Color outlineColor2, int size, int opacity)
        {
            _fonts = fonts;
            _text = text;
            _style = style;
            _justify = justify;
            _color1 = c1;
            _color2 = c2;
            _shadow = shadow;
            _reflection = reflection;
            _outlineColor1 = outlineColor1;
            _outlineColor2 = outlineColor2;
            _outlineWidth = outlineWidth;
            _size = size;
            _opacity = opacity;
            Update();
        }

        public override void Update()
        {
            // _style is a bit set with each TextStyle flag tested on its own, so BOLD combined
            // with ITALIC turns on both.
            bool bold = ((_style & (int)SETextImageCtrl.TextStyle.BOLD) != 0);
            bool italic = ((_style & (int)SETextImageCtrl.TextStyle.ITALIC) != 0);
            bool underline = ((_style & (int)SETextImageCtrl.TextStyle.UNDERLINE) != 0);

            _image = SETextImage.CreateImage(_text, _fonts, _color1, _color2, _size, bold, italic, underline, _justify, _outlineWidth, _outlineColor1, _outlineColor2, _opacity)._image;

           
            // Width-to-height ratio of the render, e.g. 300 x 60 gives 5.
            _format = (float)_image.Width / (float)_image.Height;
           

            Width = _image.Width;
            Height = _image.Height;
            // With _rw and _rh equal to the bitmap size, the crop offsets computed in Draw as
            // (Width - _rw) / 2 become 0 and the whole bitmap is used.
            _rw = _image.Width;
            _rh = _image.Height;

            // Shadow and reflection are rebuilt only while enabled; when disabled the old bitmaps
            // stay, but Draw checks the flags before using them.
            if (_shadow)
            {
                _shadowImage = GeneralTool.CreateShadow(_image);
            }

            if (_reflection)
            {
                _reflectionImage = GeneralTool.CreateReflection(_image);
            }
        }

        protected override void updateScale()
        {
            Update();
        }


        public override void Draw(Graphics g)
        {
            if (_image == null) return;

            // _x and _y are the center: e.g. _x 400, _w 200 and _scale 0.5 give a left edge of 350
            // and a width of 100 in slide units before screen conversion.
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

            // When any converted size rounds to zero or below, no layer is drawn, but base.Draw
            // still runs and the transform is still reset.
            if (RW > 0 && RH > 0 && W > 0 && H > 0)
            {
                // The shadow offset is 5 slide units converted to screen, applied on both axes.
                int shift = _parent.ConvertToYScreen(5);

                if (_shadow && _shadowImage != null)
                {
                    // Each layer translates to its center, rotates, draws a centered rectangle,
                    // then undoes both steps in reverse so the next layer starts untransformed.
                    g.TranslateTransform(X + (W / 2) + shift, Y + (H / 2) + shift);
                    g.RotateTransform(-_angle, MatrixOrder.Prepend);
                    
                    g.DrawImage(_shadowImage,new System.Drawing.Rectangle(-RW / 2,-RH / 2 ,RW, RH),(Width-_rw)/2,(Height-_rh)/2,_rw,_rh,GraphicsUnit.Pixel);
                    
                    g.RotateTransform(_angle, MatrixOrder.Prepend);
                    g.TranslateTransform(-(X + (W / 2)+shift), -(Y + (H / 2)+shift));
                }


                if (_reflection && _reflectionImage!=null)
                {
                    float s = (float)Math.Sin((float)_angle * Math.PI / 180.0);
                    float c = (float)Math.Cos((float)_angle * Math.PI / 180.0);
                    // The reflection is pushed down by the height of the rotated box: at 0 degrees
                    // shift2 equals RH, and at 90 degrees it equals RW.
                    float shift2 = Math.Abs(s*RW)+Math.Abs(c*RH);
                    g.TranslateTransform(X + (W / 2), Y + (H / 2)+shift2);
                    g.RotateTransform(_angle, MatrixOrder.Prepend);

                    g.DrawImage(_reflectionImage, new System.Drawing.Rectangle(-RW / 2, -RH / 2, RW, RH), (Width - _rw) / 2, (Height - _rh) / 2, _rw, _rh, GraphicsUnit.Pixel);

                    g.RotateTransform(-_angle, MatrixOrder.Prepend);
                    g.TranslateTransform(-(X + (W / 2)), -(Y + (H / 2)+shift2));
                }


                // This transform is not undone; base.Draw runs under it and ResetTransform clears
                // it afterwards.
                g.TranslateTransform(X + (W / 2), Y + (H / 2));
                

                g.RotateTransform(-_angle,MatrixOrder.Prepend);


                g.DrawImage(_image, new System.Drawing.Rectangle(-RW / 2, -RH / 2, RW, RH), (Width - _rw) / 2, (Height - _rh) / 2, _rw, _rh, GraphicsUnit.Pixel);
            }


            base.Draw(g);
            g.ResetTransform();
        }

        /// <summary>
        /// Draws the fixed 128 x 128 placeholder resource centered on the object position and
        /// scaled like the object, whatever the text is.
        /// </summary>
        public override void DrawGhost(Graphics g)
        {

            int RW = 128;
            int RH = 128;

            int X = (int)(_x - (RW * _scale / 2.0f));
            int W = (int)(RW * _scale);
            int Y = (int)(_y - (RH * _scale / 2.0f));
            int H = (int)(RH * _scale);

            X = _parent.ConvertToXScreen(X);
            W = _parent.ConvertToXScreen(W);
            Y = _parent.ConvertToYScreen(Y);
            H = _parent.ConvertToYScreen(H);

            if (W <= 0 || H <= 0) return;
            g.DrawImage(GalleNia.Properties.Resources.ghost, new System.Drawing.Rectangle(X, Y, W, H));
        }

        /// <summary>
        /// Hands each bitmap to SEResourceManager.Clean and drops the references, so Draw stops
        /// drawing until Update runs again.
        /// </summary>
        public override void CleanResources()
        {
            if (_image != null) { SEResourceManager.Clean(_image); _image = null; }
            if (_shadowImage != null) { SEResourceManager.Clean(_shadowImage); _shadowImage = null; }
            if (_reflectionImage != null) { SEResourceManager.Clean(_reflectionImage); _reflectionImage = null; }
        }

        /// <summary>
        /// Passes each bitmap to SEResourceManager.Dispose but keeps the fields set, unlike
        /// CleanResources.
        /// </summary>
        public override void Cleanup()
        {
            if (_image != null) SEResourceManager.Dispose(_image);
            if (_shadowImage != null) SEResourceManager.Dispose(_shadowImage);
            if (_reflectionImage != null) SEResourceManager.Dispose(_reflectionImage);
        }
    }
}
