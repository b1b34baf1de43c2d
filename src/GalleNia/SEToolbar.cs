/*
 * A ToolStrip whose look is set once, in the constructor, from SESkin.Skin, so SESkin.Init must
 * run before any instance is built. Init adds a hidden, right-aligned logo label first; AddButton
 * and AddSeparator then append items after it and return them so the caller can attach handlers.
 * BLACK, GRAY and BLUE use larger 48×48 images, a stretched background image and
 * SEToolStripRenderer, which paints a band in SESkin.BGColor along the bottom edge. MAC matches no
 * case, so the strip keeps its default renderer and image size.
 */
using System.Windows.Forms;
using System.Drawing;

namespace GalleNia
{
    class SEToolbar : ToolStrip
    {
        /// <summary>
        /// Added before any button and kept hidden; nothing here makes it visible.
        /// </summary>
        ToolStripLabel _logo = new ToolStripLabel();

        #region Constructor

        public SEToolbar()
        {
            Init();
        }

        #endregion

        #region Methods

        private void Init()
        {
            Location = new Point(0, 24);
            TabIndex = 2;

            // A hidden grip with zero margin leaves no gap before the first item.
            GripMargin = new Padding(0);
            GripStyle = ToolStripGripStyle.Hidden;

            Items.Add(_logo);
            _logo.Alignment = ToolStripItemAlignment.Right;
            _logo.Visible = false;
            _logo.ImageScaling = ToolStripItemImageScaling.None;
            _logo.Overflow = ToolStripItemOverflow.Never;

            // Changing the skin later does not restyle an existing toolbar, because this runs only
            // from the constructor.
            switch (SESkin.Skin)
            {

                case SESkin.Style.OLDSCHOOL:
                    RenderMode = ToolStripRenderMode.Professional;
                    ImageScalingSize = new Size(32, 32);
                    CanOverflow = true;
                    break;
                // BLACK differs from GRAY and BLUE: it also sets BackColor and turns overflow off,
                // so items that do not fit are not moved into an overflow menu.
                case SESkin.Style.BLACK:
                    RenderMode = ToolStripRenderMode.System;
                    ImageScalingSize = new Size(48, 48);
                    BackgroundImage = SESkin.ToolbarBGImage;
                    // The renderer is given this toolbar so it can read the current height each
                    // time it paints.
                    Renderer = new SEToolStripRenderer(SESkin.BGColor, this);
                    BackColor = SESkin.BGColor;
                    CanOverflow = false;
                    BackgroundImageLayout = ImageLayout.Stretch;
                    break;
                case SESkin.Style.GRAY:
                    RenderMode = ToolStripRenderMode.System;
                    ImageScalingSize = new Size(48, 48);
                    BackgroundImage = SESkin.ToolbarBGImage;
                    Renderer = new SEToolStripRenderer(SESkin.BGColor, this);
                    CanOverflow = true;
                    BackgroundImageLayout = ImageLayout.Stretch;
                    break;
                case SESkin.Style.BLUE:
                    RenderMode = ToolStripRenderMode.System;
                    ImageScalingSize = new Size(48, 48);
                    BackgroundImage = SESkin.ToolbarBGImage;
                    Renderer = new SEToolStripRenderer(SESkin.BGColor, this);
                    CanOverflow = true;
                    BackgroundImageLayout = ImageLayout.Stretch;
                    break;
            }
        }

        /// <summary>
        /// The buy flag matters only for OLDSCHOOL, where true shows image and text and false shows
        /// the image only. BLACK, GRAY and BLUE always put the text under the image in
        /// SESkin.TextColor, and MAC keeps the image-only style set at the start.
        /// </summary>
        public ToolStripButton AddButton(string text, Image icon, string ttip, bool buy)
        {
            ToolStripButton button = new ToolStripButton();
            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
            button.Image = icon;
            button.Size = new Size(36, 36);
            button.Text = text;
            button.ToolTipText = ttip;
            switch (SESkin.Skin)
            {
                case SESkin.Style.OLDSCHOOL:
                    if (buy)
                    {
                        button.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;           
                    }
                    else
                    {
                        button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                    }
                    break;
                case SESkin.Style.BLACK:
                case SESkin.Style.GRAY:
                case SESkin.Style.BLUE:
                    button.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;           
                    button.TextAlign = ContentAlignment.BottomCenter;
                    button.TextDirection = ToolStripTextDirection.Horizontal;
                    button.TextImageRelation = TextImageRelation.ImageAboveText;
                    button.ForeColor = SESkin.TextColor;
                    break;
            }
            Items.Add(button);
            return button;
        }

        public ToolStripSeparator AddSeparator()
        {
            ToolStripSeparator sep = new ToolStripSeparator();
            // A fixed 6×39 size, independent of the skin's image size.
            sep.Size = new Size(6, 39);
            Items.Add(sep);
            return sep;
        }

        #endregion

        #region Private classes

        /// <summary>
        /// Draws the base system border, then paints a solid band over the strip's bottom edge.
        /// </summary>
        internal class SEToolStripRenderer : ToolStripSystemRenderer
        {
            Brush _col;
            ToolStrip _parent;

            public SEToolStripRenderer(Color col, ToolStrip parent)
                : base()
            {
                _parent = parent;
                // One brush is created per renderer and reused on every paint.
                _col = new SolidBrush(col);
            }

            protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
            {
                base.OnRenderToolStripBorder(e);
                int height = _parent.Height;
                // The rectangle starts at height − 2 with a very large width, so only the last two
                // pixel rows fall inside the strip; for a height of 60 it begins at y = 58.
                e.Graphics.FillRectangle(_col, 0, height - 2, 1000000, height);
            }
        }

        #endregion
    }
}
