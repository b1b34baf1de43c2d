/*
 * Builds a skinned tool strip plus an SEToolbar wrapper that adds image buttons to it and reports
 * clicks by button id. When created, SESkinToolStrip picks its render mode, image size, overflow
 * and background from SESkin.Skin, and SEToolbar then sets its own grip, render mode, overflow and
 * image size over those values. Each button's Name carries the id given to AddButton.
 * OnButtonClick passes that id to every registered SEToolbarListener, and EnableButton uses it to
 * find buttons.
 */
using System;
using System.Collections.Generic;
using GalleNia.tabs.main;
using System.Drawing;
using System.Windows.Forms;
using GalleNia;

namespace SEForms.Forms
{
    internal class SESkinToolStrip : ToolStrip
    {
        internal class SEToolStripRenderer : ToolStripSystemRenderer
        {
            Brush _col;
            ToolStrip _parent;
            public SEToolStripRenderer(Color col, ToolStrip parent)
            {
                _parent = parent;
                _col = new SolidBrush(col);
            }
            protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
            {
                base.OnRenderToolStripBorder(e);
                int w = _parent.Height;
                // After the normal border, fills a band of the skin color starting two pixels
                // above the bottom edge; the very large width covers any strip width.
                e.Graphics.FillRectangle(_col, 0, w-2, 1000000, w);
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public SESkinToolStrip() : base()
        {
            Init();
        }

        /// <summary>
        /// Init
        /// </summary>
        private void Init()
        {
            this.Location = new System.Drawing.Point(0, 24);
            this.TabIndex = 2;
            GripMargin = new Padding(0);
            GripStyle = ToolStripGripStyle.Hidden;
            


            // Any skin value not listed here leaves the ToolStrip defaults in place.
            switch (SESkin.Skin)
            {
                case SESkin.Style.OLDSCHOOL:
                    RenderMode = ToolStripRenderMode.Professional;
                    ImageScalingSize = new Size(32, 32);
                    CanOverflow = true;
                    break;
                case SESkin.Style.BLACK:
                    RenderMode = ToolStripRenderMode.System;
                    ImageScalingSize = new Size(48, 48);
                    this.BackgroundImage = SESkin.ToolbarBGImage;
                    Renderer = new SEToolStripRenderer(SESkin.BGColor, this);
                    this.BackColor = SESkin.BGColor;
                    CanOverflow = false;
                    
                    this.BackgroundImageLayout = ImageLayout.Stretch;
                    break;
                case SESkin.Style.GRAY:
                    RenderMode = ToolStripRenderMode.System;
                    ImageScalingSize = new Size(48, 48);
                    this.BackgroundImage = SESkin.ToolbarBGImage;
                    Renderer = new SEToolStripRenderer(SESkin.BGColor, this);
                    CanOverflow = true;

                    this.BackgroundImageLayout = ImageLayout.Stretch;
                    break;
                case SESkin.Style.BLUE:
                    RenderMode = ToolStripRenderMode.System;
                    ImageScalingSize = new Size(48, 48);
                    this.BackgroundImage = SESkin.ToolbarBGImage;
                    Renderer = new SEToolStripRenderer(SESkin.BGColor, this);
                    CanOverflow = true;

                    this.BackgroundImageLayout = ImageLayout.Stretch;
                    break;
            }
        }
    }

    public class SEToolbar : SEControl
    {
        private List<SEToolbarListener> _listeners = new List<SEToolbarListener>();
        /// <summary>
        /// Constructor
        /// </summary>
        public SEToolbar() : base()
        {
            // These settings run after Init, so they replace the RenderMode, CanOverflow and
            // ImageScalingSize that Init chose for the current skin.
            _innerControl = new SESkinToolStrip();
            ((ToolStrip)_innerControl).GripStyle = ToolStripGripStyle.Hidden;
            ((ToolStrip)_innerControl).RenderMode = ToolStripRenderMode.System;
            ((ToolStrip)_innerControl).CanOverflow = false;
            ((ToolStrip)_innerControl).ImageScalingSize = new System.Drawing.Size(48, 48);

        }

        /// <summary>
        /// Add a toolbar button
        /// </summary>
        public void AddButton(string id, string title, string tooltip, System.Drawing.Image img)
        {
            AddButton(id, title, tooltip, img, false);
        }
        public void AddLargeButton(string id, string title, string tooltip, System.Drawing.Image img)
        {
            AddButton(id, title, tooltip, img, true);
        }

        public void AddButton(string id, string title, string tooltip, System.Drawing.Image img, bool largeButton)
        {
            // Starts as image-only; the skin switch below may add the title as text.
            ToolStripButton tbtb = new ToolStripButton();
            tbtb.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbtb.Image = img;
            tbtb.Size = new System.Drawing.Size(36, 36);
            tbtb.Text = title;
            tbtb.Name = id;
            tbtb.ToolTipText = tooltip;
            
            switch (SESkin.Skin)
            {
                // Only the old-school skin honors largeButton, showing text for large buttons
                // only. The other listed skins always show the title under the image in the skin's
                // text color.
                case SESkin.Style.OLDSCHOOL:
                    if (largeButton)
                    {
                        tbtb.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    }
                    else
                    {
                        tbtb.DisplayStyle = ToolStripItemDisplayStyle.Image;
                    }
                    break;
                case SESkin.Style.BLACK:
                case SESkin.Style.GRAY:
                case SESkin.Style.BLUE:
                    tbtb.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    tbtb.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
                    tbtb.TextDirection = ToolStripTextDirection.Horizontal;
                    tbtb.TextImageRelation = TextImageRelation.ImageAboveText;
                    tbtb.ForeColor = SESkin.TextColor;
                    break;
            }

            // Every button shares one handler, which tells buttons apart by Name.
            tbtb.Click += new EventHandler(OnButtonClick);
            ((ToolStrip)_innerControl).Items.Add(tbtb);
        }
        private void OnButtonClick(object sender , System.EventArgs e)
        {
            // Listeners are called in the order they were added, each with the id of the clicked
            // button.
            foreach (SEToolbarListener l in _listeners)
            {
                l.OnToolbarClick((sender as ToolStripButton).Name);
            }
        }
        public void AddSeparator()
        {
            ToolStripSeparator sp = new ToolStripSeparator();
            ((ToolStrip)_innerControl).Items.Add(sp);
        }
        public void EnableButton(string id, bool enable)
        {

            
            // Every item whose Name matches is changed, so duplicate ids toggle together; an
            // unknown id changes nothing.
            for (int i = 0; i < ((ToolStrip)_innerControl).Items.Count; i++)
            {
                ToolStripItem button = ((ToolStrip)_innerControl).Items[i];
                if (button.Name == id)
                {
                    button.Enabled = enable;
                }
            }
            
        }

        public void AddListener(SEToolbarListener l)
        {
            // There is no duplicate check, so a listener added twice is notified twice per click.
            _listeners.Add(l);
        }
    }
}
