/*
 * Label subclasses that fill their own background with a two-colour linear gradient and a 3D
 * border, and draw white bold text. Each constructor tries Arial, then Tahoma, then the first
 * installed font family that offers bold. The vertical variant runs the base constructor first,
 * then replaces the 12 px font with a 22 px one. It also paints its text itself, rotated to read
 * bottom-to-top, under an optional image centred at the top.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GalleNia
{
    public class LabelGradient : Label
    {
        /// <summary>
        /// Gradient start and end colours, the direction, and the border style used by
        /// OnPaintBackground; derived classes can change them before painting.
        /// </summary>
        protected Color _gradientColorOne = Color.LightBlue;
        protected Color _gradientColorTwo = Color.FromArgb(0, 38, 73);
        protected LinearGradientMode _lgm = LinearGradientMode.ForwardDiagonal;
        protected Border3DStyle _b3dstyle = Border3DStyle.SunkenOuter;

        public LabelGradient()
        {
            ForeColor = Color.White;
            TextAlign = ContentAlignment.MiddleCenter;
            try
            {
                Font = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel);
            }
            catch (Exception)
            {
                try
                {
                    Font = new Font("Tahoma", 12, FontStyle.Bold, GraphicsUnit.Pixel);
                }
                catch (Exception)
                {
                    // Last resort when neither named font can be created: takes the first family
                    // that reports bold as available, and keeps the default font if none does.
                    foreach (FontFamily ff in System.Drawing.FontFamily.Families)
                    {
                        if (ff.IsStyleAvailable(FontStyle.Bold))
                        {
                            Font = new Font(ff.Name, 12, FontStyle.Bold, GraphicsUnit.Pixel);
                            break;
                        }
                    }
                }
            }
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            Graphics graphics = pevent.Graphics;
            Rectangle rectangle = new Rectangle(0, 0, Width, Height);
            // A control with zero width or height is skipped, because LinearGradientBrush throws
            // for an empty rectangle.
            if (rectangle.Width <= 0 || rectangle.Height <= 0)
                return;
            using (LinearGradientBrush gradientBrush = new LinearGradientBrush(rectangle, _gradientColorOne, _gradientColorTwo, _lgm))
            {
                graphics.FillRectangle(gradientBrush, rectangle);
            }

            // Draw a 3d border
            ControlPaint.DrawBorder3D(graphics, rectangle, _b3dstyle);            
        }
    }


    public class LabelGradientVertical : LabelGradient
    {
        public LabelGradientVertical()
            : base()
        {
            try
            {
                Font = new Font("Arial", 22, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Pixel);
            }
            catch (Exception)
            {
                try
                {
                    Font = new Font("Tahoma", 22, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Pixel);
                }
                catch (Exception)
                {
                    foreach (FontFamily ff in System.Drawing.FontFamily.Families)
                    {
                        if (ff.IsStyleAvailable(FontStyle.Bold))
                        {
                            // This fallback asks for bold only, so the italic style requested
                            // above is dropped here.
                            Font = new Font(ff.Name, 22, FontStyle.Bold, GraphicsUnit.Pixel);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// base.OnPaint is not called, so this drawing replaces the Label's own text and image
        /// rendering.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;

            if (Image != null)
            {
                // Centres the image horizontally 5 px below the top; for example, a width of 100
                // and an image 40 wide give x = 30.
                int centerX = (Size.Width - Image.Width) / 2;
                graphics.DrawImage(Image, new Point(centerX, 5));
            }

            graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            // After a -90° rotation a point (x, y) lands at device (y, -x), so x = -Height + 20
            // starts the text 20 px above the bottom edge and it runs upward. y = (Width - 22) / 2
            // centres a 22 px line, giving 19 for a width of 60.
            graphics.RotateTransform(-90);		    
            graphics.DrawString(Text, Font, Brushes.White, -Size.Height + 20, (Size.Width - 22) / 2);			
        }

    }
}
