using System.Drawing;
using System.Windows.Forms;

namespace GalleNia.SEControls
{
    /// <summary>
    /// Tab control painted in the skin colours. The strip behind the tabs shows myBackColor, with
    /// BackgroundImage stretched over it when one is set. The selected tab is lighter than the
    /// others, and captions use the skin text colour after the tab's icon.
    /// </summary>
    class SESkinTabControl : TabControl
    {
        private Color _myBackColor;
        public Color myBackColor
        {
            set { _myBackColor = value; }
        }

        public SESkinTabControl() : base()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            using (SolidBrush back = new SolidBrush(_myBackColor))
            {
                g.FillRectangle(back, ClientRectangle);
            }
            if (BackgroundImage != null)
            {
                g.DrawImage(BackgroundImage, ClientRectangle);
            }

            Color textColor = SESkin.TextColor;
            // The border is the text colour at half alpha, as on SESkinGroupBox.
            using (Pen border = new Pen(Color.FromArgb(128, textColor.R, textColor.G, textColor.B)))
            using (SolidBrush text = new SolidBrush(textColor))
            using (StringFormat format = new StringFormat())
            {
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisCharacter;
                format.FormatFlags = StringFormatFlags.NoWrap;
                for (int i = 0; i < TabCount; i++)
                {
                    Rectangle r = GetTabRect(i);
                    Color tabColor = i == SelectedIndex ? ControlPaint.Light(_myBackColor) : _myBackColor;
                    using (SolidBrush tab = new SolidBrush(tabColor))
                    {
                        g.FillRectangle(tab, r);
                    }
                    g.DrawRectangle(border, r.X, r.Y, r.Width - 1, r.Height - 1);

                    int x = r.X + 4;
                    TabPage page = TabPages[i];
                    if (ImageList != null && page.ImageIndex >= 0 && page.ImageIndex < ImageList.Images.Count)
                    {
                        Image img = ImageList.Images[page.ImageIndex];
                        g.DrawImage(img, x, r.Y + (r.Height - img.Height) / 2, img.Width, img.Height);
                        x += img.Width + 4;
                    }
                    g.DrawString(page.Text, Font, text, new RectangleF(x, r.Y, r.Right - x, r.Height), format);
                }
            }
        }
    }
}
