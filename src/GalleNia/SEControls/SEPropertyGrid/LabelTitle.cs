/*
 * A Label that draws itself instead of using the standard rendering. The background is a vertical
 * white-to-dark-gray gradient with a sunken 3D border, and the text goes on top in a bold 8-point
 * font with a dark, slightly translucent brush. The constructor picks the font and brush once, and
 * both paint overrides reuse those fields and the protected gradient settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace GalleNia.SEControls.SEPropertyGrid
{
    public class LabelTitle : System.Windows.Forms.Label
    {
        private System.Drawing.Font _font;
        protected System.Drawing.Color gradientColorOne = System.Drawing.Color.White;
        protected System.Drawing.Color gradientColorTwo = System.Drawing.Color.DarkGray;
        protected LinearGradientMode lgm = LinearGradientMode.Vertical;

        protected Border3DStyle b3dstyle = Border3DStyle.SunkenOuter;

        private Brush _brush;
        public LabelTitle() : base()
        {
            // The font is tried as Arial, then Tahoma, then the first installed family that
            // supports bold. If no family supports bold, _font stays null.
            try
            {
                _font = new Font("Arial", 8, FontStyle.Bold);
            }
            catch (Exception ex)
            {
                try
                {
                    _font = new Font("Tahoma", 8, FontStyle.Bold);
                }
                catch (Exception ex2)
                {
                    System.Drawing.FontFamily[] fs = System.Drawing.FontFamily.Families;
                    for (int i = 0; i < fs.Length; i++)
                    {
                        if (fs[i].IsStyleAvailable(FontStyle.Bold))
                        {
                            _font = new Font(fs[i].Name, 8, FontStyle.Bold);
                            break;
                        }
                    }
                }
            }
            // Alpha 200 of 255 lets a little of the gradient show through the text.
            _brush = new SolidBrush(System.Drawing.Color.FromArgb(200,40, 40, 40));
            DoubleBuffered = true;
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Base OnPaint is not called, so the Label's own alignment and wrapping are skipped.
            // The text starts at x 3.5, y 0.
            g.DrawString(Text, _font, _brush, 3.5f, 0);
        }
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;
            Rectangle r = new Rectangle(0, 0, Width, Height);
            using (System.Drawing.Drawing2D.LinearGradientBrush b = new LinearGradientBrush(r, gradientColorOne, gradientColorTwo, lgm))
            {
                g.FillRectangle(b, r);
            }
            // The border is drawn after the fill so the gradient does not cover it.
            ControlPaint.DrawBorder3D(g, r, b3dstyle);
        }
    }
}
