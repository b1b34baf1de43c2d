using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using GalleNia.Tools;
using GalleNia.Tools.SETextImage;

namespace GalleNia
{
    /// <summary>
    /// Renders the text of a text image object with GDI+. It lives in namespace GalleNia because a
    /// class GalleNia.Tools.SETextImage cannot stand beside the namespace of the same name.
    /// </summary>
    public static class SETextImage
    {
        /// <summary>
        /// Draws text in the font fonts, size pixels high, filled with a vertical gradient from
        /// color1 to color2 (equal colours give a flat fill). outlineWidth pixels of outline are
        /// drawn around the letters with a vertical gradient from outlineColor1 to outlineColor2.
        /// Lines are split at '\n' and placed by justify (GeneralTool.Justify); bullet lines are
        /// left aligned behind a bullet. opacity is 0 to 100.
        /// </summary>
        public static SETextImageInfo CreateImage(string text, string fonts, Color color1, Color color2, int size,
            bool bold, bool italic, bool underline, int justify, int outlineWidth, Color outlineColor1,
            Color outlineColor2, int opacity)
        {
            FontStyle style = FontStyle.Regular;
            if (bold) style |= FontStyle.Bold;
            if (italic) style |= FontStyle.Italic;
            if (underline) style |= FontStyle.Underline;
            int alpha = opacity * 255 / 100;

            string[] lines = (text == null ? "" : text).Replace("\r", "").Split('\n');
            if (justify == (int)GeneralTool.Justify.BULLET)
            {
                for (int i = 0; i < lines.Length; i++)
                    lines[i] = "\u2022 " + lines[i];
            }

            SETextImageInfo info = new SETextImageInfo();
            using (Font font = new Font(fonts, size, style, GraphicsUnit.Pixel))
            using (StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone())
            using (Bitmap measureBitmap = new Bitmap(1, 1))
            using (Graphics measure = Graphics.FromImage(measureBitmap))
            using (GraphicsPath path = new GraphicsPath())
            {
                format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                int lineHeight = font.Height;

                // Each line is measured first, so it can be placed inside the widest one.
                float[] widths = new float[lines.Length];
                float maxWidth = 0;
                for (int i = 0; i < lines.Length; i++)
                {
                    widths[i] = measure.MeasureString(lines[i], font, PointF.Empty, format).Width;
                    maxWidth = Math.Max(maxWidth, widths[i]);
                }

                for (int i = 0; i < lines.Length; i++)
                {
                    float x = 0;
                    if (justify == (int)GeneralTool.Justify.CENTER)
                        x = (maxWidth - widths[i]) / 2;
                    else if (justify == (int)GeneralTool.Justify.RIGHT)
                        x = maxWidth - widths[i];
                    path.AddString(lines[i], font.FontFamily, (int)style, size, new PointF(x, i * lineHeight), format);
                }

                // The image holds the line boxes and any ink outside them (italic overhang), plus
                // a margin for the outline.
                RectangleF area = new RectangleF(0, 0, maxWidth, lines.Length * lineHeight);
                RectangleF bounds = path.GetBounds();
                if (bounds.Width > 0 && bounds.Height > 0)
                    area = RectangleF.Union(area, bounds);
                int margin = outlineWidth + 2;
                int left = (int)Math.Floor(area.X) - margin;
                int top = (int)Math.Floor(area.Y) - margin;
                int w = Math.Max(1, (int)Math.Ceiling(area.Right) + margin - left);
                int h = Math.Max(1, (int)Math.Ceiling(area.Bottom) + margin - top);

                Bitmap image = new Bitmap(w, h, PixelFormat.Format32bppArgb);
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.TranslateTransform(-left, -top);
                    Rectangle rect = new Rectangle(left, top, w, h);
                    if (outlineWidth > 0)
                    {
                        // The pen is twice as wide because the fill covers its inner half.
                        using (LinearGradientBrush outlineBrush = new LinearGradientBrush(rect,
                            Color.FromArgb(alpha, outlineColor1), Color.FromArgb(alpha, outlineColor2), LinearGradientMode.Vertical))
                        using (Pen pen = new Pen(outlineBrush, outlineWidth * 2))
                        {
                            pen.LineJoin = LineJoin.Round;
                            g.DrawPath(pen, path);
                        }
                    }
                    using (LinearGradientBrush brush = new LinearGradientBrush(rect,
                        Color.FromArgb(alpha, color1), Color.FromArgb(alpha, color2), LinearGradientMode.Vertical))
                    {
                        g.FillPath(brush, path);
                    }
                }
                info._image = image;
            }
            return info;
        }
    }
}
