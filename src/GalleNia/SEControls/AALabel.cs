/*
 * Paints label text anti-aliased by setting the Graphics text rendering hint before the base Label
 * draws.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace GalleNia.SEControls
{
    public class AALabel : Label
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            base.OnPaint(e);
        }
    
    }
}
