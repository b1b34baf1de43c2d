using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GalleNia.DataHandling;
using GalleNia.DataHandling.Objects;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    /// <summary>
    /// Slide object for 3D text. The editor shows a plain preview: the text in GDI+ bold type in
    /// the object's colour over a darker copy; the 3D rendering itself is done by the player.
    /// </summary>
    class SEText3DDisplay : SEObjectDisplay
    {
        /// <summary>
        /// Type for the preview, FONT_SIZE pixels high at scale 1.
        /// </summary>
        private const int FONT_SIZE = 75;
        private static Font _textFont;

        private string _text;
        private Color _color = Color.LightGray;

        public SEText3DDisplay(SESlideView parent, int ID, int x, int y, float scale, string text)
            : base(parent, ID, x, y, scale)
        {
            if (_textFont == null)
                _textFont = new Font("Arial", FONT_SIZE, FontStyle.Bold, GraphicsUnit.Pixel);
            _text = text;
            Update();
        }

        /// <summary>
        /// Measures the text; the object box is the text box at scale 1.
        /// </summary>
        public override void Update()
        {
            using (Bitmap bitmap = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                SizeF size = g.MeasureString(_text == null ? "" : _text, _textFont);
                _rw = Math.Max(1, (int)Math.Ceiling(size.Width));
                _rh = Math.Max(1, (int)Math.Ceiling(size.Height));
            }
            _w = _rw;
            _h = _rh;
            _format = (float)_rw / (float)_rh;
        }

        /// <summary>
        /// SESlideView.RefreshObject passes only the common fields to 3D text, so the text and
        /// the colour are read from the document object with this ID (none for a dragged object).
        /// </summary>
        private void readObject()
        {
            MainForm main = MainForm.Instance();
            if (main == null || main.getCurrentDoc() == null)
                return;
            foreach (SEObject o in main.getCurrentDoc().Objects)
            {
                SEText3DObject text3D = o as SEText3DObject;
                if (text3D != null && o.ID == ID)
                {
                    _color = text3D.Color;
                    if (text3D.Text != _text)
                    {
                        _text = text3D.Text;
                        Update();
                    }
                    return;
                }
            }
        }

        public override void Draw(Graphics g)
        {
            readObject();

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

            if (w > 0 && h > 0 && !string.IsNullOrEmpty(_text))
            {
                // The text is drawn at its measured size and scaled to the box; the state is
                // restored so base.Draw runs under the translation and rotation only.
                GraphicsState state = g.Save();
                g.ScaleTransform((float)w / _rw, (float)h / _rh);
                using (Brush depth = new SolidBrush(ControlPaint.Dark(_color)))
                    g.DrawString(_text, _textFont, depth, -_rw / 2f + 4, -_rh / 2f + 4);
                using (Brush face = new SolidBrush(_color))
                    g.DrawString(_text, _textFont, face, -_rw / 2f, -_rh / 2f);
                g.Restore(state);
            }

            base.Draw(g);
            g.ResetTransform();
        }
    }
}
