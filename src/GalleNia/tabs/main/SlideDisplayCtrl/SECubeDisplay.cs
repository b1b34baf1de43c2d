/*
 * Draws a cube object on a slide view as a fixed preview image. It is sized from that image,
 * rotated about its center, and marked by a 128-by-128 ghost image while being placed.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    class SECubeDisplay : SEObjectDisplay
    {
        Image _image;

        /// <summary>
        /// Width and height, and the _rw/_rh pair, all start at the preview image's pixel size.
        /// </summary>
        public SECubeDisplay(SESlideView parent, int ID, int x, int y, float scale)
            : base(parent, ID, x, y, scale)
        {
            _image = Properties.Resources.cube_preview;

            _w = _image.Width;
            _h = _image.Height;
            _rw = _image.Width;
            _rh = _image.Height;
        }

        /// <summary>
        /// Uses a fixed 128 size instead of _w/_h, centered on _x,_y. For example, with scale 0.5,
        /// the ghost spans 64 units starting 32 left of _x.
        /// </summary>
        public override void DrawGhost(Graphics g)
        {
            int w = 128;
            int h = 128;
            int x = (int)(_x - ((float)w * _scale / 2f));
            int ws = (int)((float)(w) * _scale);
            int y = (int)(_y - ((float)h * _scale / 2f));
            int hs = (int)((float)(h) * _scale);
            x = _parent.ConvertToXScreen(x);
            ws = _parent.ConvertToXScreen(ws);
            y = _parent.ConvertToYScreen(y);
            hs = _parent.ConvertToYScreen(hs);
            g.DrawImage(Properties.Resources.ghost, x, y, ws, hs);
        }

        /// <summary>
        /// Computes the top-left in slide units, converts to screen units, then translates to the
        /// center so that the prepended rotation turns the image about its middle.
        /// </summary>
        public override void Draw(Graphics g)
        {
            int x = (int)(_x - ((float)_w * _scale / 2f));
            int w = (int)((float)(_w) * _scale);
            int y = (int)(_y - ((float)_h * _scale / 2f));
            int h = (int)((float)(_h) * _scale);
       
            x = _parent.ConvertToXScreen(x);
            w = _parent.ConvertToXScreen(w);
            y = _parent.ConvertToYScreen(y);
            h = _parent.ConvertToYScreen(h);

            g.TranslateTransform(x + w / 2, y + h / 2);
            g.RotateTransform(-_angle, MatrixOrder.Prepend);

            g.DrawImage(_image,(int)( -w/2.0f), (int)(-h/2.0f), w, h);

            // Runs while the translate and rotate are still active, so the base drawing shares
            // them. ResetTransform then clears them for later drawing.
            base.Draw(g);
            g.ResetTransform();
        }

        public override void Cleanup()
        {
            if (_image != null)
                _image.Dispose();
        }
    }
}
