/*
 * A scrollable thumbnail list for slides, made of three parts: an outer panel inset 5 px that
 * clips, an SEInnerPanel that paints rows and tests clicks, and a vertical scrollbar. The list of
 * slides is one shared List instance, so AddSlide and RemoveAllSlides in SlidePanel change exactly
 * what the inner panel paints. The inner panel's ScrollValue is the single scroll position;
 * UpdateScroll copies its range and value into the scrollbar, and the scrollbar handler writes it
 * back. Clicks and context-menu choices travel from the inner panel to SlidePanel, which forwards
 * them to MainForm when one has been assigned.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using SEForms.Forms;
using System.Collections.Generic;
using GalleNia.DataHandling;
using Utils;
using GalleNia.Properties;
using GalleNia.SEControls;
using GalleNia.Tools;

namespace GalleNia
{
    
    public class SlidePanel : SEPanel
    {
        /// <summary>
        /// Handed to SEInnerPanel by reference, so it must not be replaced, only mutated, or the
        /// two would drift apart.
        /// </summary>
        List<SESlide> _slides = new List<SESlide>();

        protected int iconSpacing;
        public int IconSpacing
        {
            get { return iconSpacing; }
        }
        protected int margin;

        /// <summary>
        /// Index of the selected slide, where -1 means none; it is kept in step with the inner
        /// panel's own copy through SelectedSlide and OnSlideSelection.
        /// </summary>
        protected int _selected;

        public MainForm MainForm
        {
            set { _mainForm = value; }
        }

        private MainForm _mainForm;

        /// <summary>
        /// The scrollbar is created last, because UpdateScroll reads the inner panel, which must
        /// already exist.
        /// </summary>
        public SlidePanel()
        {
            _selected = -1;
            _mainForm = null;

            this.BackColor = SESkin.BGSlideListColor;
            
            // Init Scroll panels ---------
            Scroll += new EventHandler(SlidePanel_Scroll);
            this.Resize += new EventHandler(SlidePanel_Resize);

            _thumbPanelOuter = new SEPanel();
            _thumbPanelOuter.Location = new Point(5, 5);
            _thumbPanelOuter.Size = new Size(0, 0);
            Add(_thumbPanelOuter);

            _thumbPanelInner = new SEInnerPanel(_slides, this);
            _thumbPanelInner.Location = new Point(0, 0);
            _thumbPanelOuter.Add(_thumbPanelInner);

            _scroll = new SEVScrollBar();
            _scroll.ChannelColor = SESkin.BGColor;
            _scroll.Location = new Point(this.Size.Width - 17, 0);
            _scroll.Size = new Size(17, this.Size.Height);
            _scroll.Scroll += _scroll_Scroll;          
            Add(_scroll);
            UpdateScroll();
            
        }

        private void _scroll_Scroll(object sender, EventArgs e)
        {    
            _thumbPanelInner.ScrollValue = _scroll.Value;   
            _scroll.Invalidate();

         }
        /// <summary>
        /// The inner panel width stays at a fixed 125 px, while its height loses 10 px to match the
        /// outer panel's 5 px inset at top and bottom. UpdateScroll then re-clamps the position for
        /// the new height.
        /// </summary>
        private void SlidePanel_Resize(object sender, EventArgs e)
        {
            _scroll.Location = new Point(this.Size.Width - 17, 0);
            _scroll.Size = new Size(17, this.Size.Height);
            _thumbPanelOuter.Size = new Size(125, this.Size.Height - 10);
            _thumbPanelInner.Size = new Size(125, this.Size.Height - 10);
            UpdateScroll();
            _scroll.Invalidate();
            _thumbPanelInner.Invalidate();
            
        }
                
        #region Scrolls Content
        /// <summary>
        /// Rebuilds the scrollbar from the content height. For example, with 3 slides VirtualHeight
        /// is 10 + 3×74 + 80 = 312; with a visible height of 300 the bar shows, Maximum becomes
        /// 312, LargeChange 300, and the value is capped at 312 − 300 = 12. When the content is
        /// shorter than the view, the bar hides and the position resets to 0.
        /// </summary>
        private void UpdateScroll()
        {
            _scroll.Minimum = 0;
            int maxValue = _thumbPanelInner.VirtualHeight;

            if (maxValue < _thumbPanelInner.Size.Height)
            {
                // hide scroll
                _scroll.Visible = false;
                _thumbPanelInner.ScrollValue = 0;
            }
            else
                // show scroll
                _scroll.Visible = true;


            _scroll.Maximum = maxValue;
            _scroll.LargeChange = _thumbPanelInner.Size.Height;
            _scroll.SmallChange = 11;
            int newValue = _thumbPanelInner.ScrollValue;
            if (newValue > maxValue - _thumbPanelInner.Size.Height)
            {
                newValue = maxValue - _thumbPanelInner.Size.Height;
            }
            _scroll.Value = newValue;
        }

        private SEPanel _thumbPanelOuter;
        private void SlidePanel_Scroll(Object sender, EventArgs e)
        {
            _scroll.Invalidate();
            _thumbPanelInner.Invalidate();
        }
        #endregion

        /// <summary>
        /// Scrolls just enough to bring the new row into view. For example, with a height of 300
        /// and ScrollValue 0, selecting index 5 gives SelectedHeight 10 + 5×74 = 380; that exceeds
        /// 300 − 40 = 260, so ScrollValue becomes 380 − 300 + 80 = 160, subject to the inner clamp.
        /// UpdateScroll then moves the bar to match.
        /// </summary>
        public int SelectedSlide
        {
            get { return _selected; }
            set
            {
                _selected = value;
                _thumbPanelInner.Selected = value;
                if (_thumbPanelInner.SelectedHeight < _thumbPanelInner.ScrollValue)
                {
                    _thumbPanelInner.ScrollValue = _thumbPanelInner.SelectedHeight;
                    UpdateScroll();
                } else {
                    if (_thumbPanelInner.SelectedHeight > (_thumbPanelInner.ScrollValue + _thumbPanelInner.Size.Height - 40))
                    {
                        _thumbPanelInner.ScrollValue = _thumbPanelInner.SelectedHeight - _thumbPanelInner.Size.Height + 80;
                    UpdateScroll();
               
                    }
                }
            }
        }

        public void UpdateSelectedSlide()
        {
            _scroll.Invalidate();
            _thumbPanelInner.Invalidate();
        }

        public void UpdateSlideThumbnail(int i)
        {
            _scroll.Invalidate();
            _thumbPanelInner.Invalidate();
        }

        /// <summary>
        /// Appends to the shared list; only a change in VirtualHeight requires UpdateScroll before
        /// the repaint.
        /// </summary>
        public void AddSlide(SESlide sl, int index)
        {
            _slides.Add(sl);
            UpdateScroll();
            _scroll.Invalidate();
            _thumbPanelInner.Invalidate();
        }

        public int GetSlideNumber() { return _slides.Count;  }

        /// <summary>
        /// Also clears the selection to -1 here, though the inner panel's Selected is left
        /// unchanged.
        /// </summary>
        public void RemoveAllSlides()
        {
            _slides.Clear();
            _selected = -1;
            UpdateScroll();
            _scroll.Invalidate();
            _thumbPanelInner.Invalidate();
        }

        public void StoreScrollValue()
        {
            _storedScrollValue = _thumbPanelInner.ScrollValue;
        }

        /// <summary>
        /// The stored value passes through the inner ScrollValue clamp, so restoring after the list
        /// has shrunk still lands within range.
        /// </summary>
        public void RestoreScrollValue()
        {
            _thumbPanelInner.ScrollValue = _storedScrollValue;
            UpdateScroll();
            _scroll.Invalidate();
            _thumbPanelInner.Invalidate();
        }

        public void ReInitScrollValue()
        {
            _thumbPanelInner.ScrollValue = 0;
            UpdateScroll();
            _scroll.Invalidate();
            _thumbPanelInner.Invalidate();
        }

        #region from mainForm
        /// <summary>
        /// Records the index before forwarding, so SelectedSlide is already current when MainForm
        /// handles the event.
        /// </summary>
        public void OnSlideSelection(int index)
        {
            _selected = index;
            if (_mainForm != null)
                _mainForm.OnSlideSelection(index);
        }
        public void OnDelete(Object sender, EventArgs e)
        {
            if (_mainForm != null)
                _mainForm.OnSlideDelete();
        }
        public void OnDuplicate(Object sender, EventArgs e)
        {
            if (_mainForm != null)
                _mainForm.OnSlideDuplicate();
        }

        public void OnMoveUp(Object sender, EventArgs e)
        {
            if (_mainForm != null)
                _mainForm.OnSlideUp(sender, e);
        }
        public void OnMoveDown(Object sender, EventArgs e)
        {
            if (_mainForm != null)
                _mainForm.OnSlideDown(sender, e);
        }
        #endregion

        SEVScrollBar _scroll;
        SEInnerPanel _thumbPanelInner;
        private int _storedScrollValue;
    }

    
    /// <summary>
    /// Paints slide rows 74 px apart from a 10 px top margin and maps mouse clicks back to row
    /// indexes, both offset by ScrollValue.
    /// </summary>
    public class SEInnerPanel : SECustomView
    {
        public int ScrollValue
        {
            get
            {
                return _scrollValue;
            }
            // Clamps to the range 0 to VirtualHeight − Size.Height, and uses 0 when that maximum
            // is negative. For example, with VirtualHeight 830 and height 300, a value of 600 is
            // stored as 530. Every assignment triggers a repaint.
            set
            {
                if (value > VirtualHeight - Size.Height)
                {
                    if (VirtualHeight - Size.Height < 0)
                    {
                        _scrollValue = 0;
                    }
                    else
                    {
                        _scrollValue = VirtualHeight - Size.Height;
                    }
                }
                else if (value < 0)
                {
                    _scrollValue = 0;
                }
                else
                {
                    _scrollValue = value;
                }

                Invalidate();
            }
        }

        /// <summary>
        /// Adds 80 px of room below the last row, so the final thumbnail can scroll clear of the
        /// bottom edge.
        /// </summary>
        public int VirtualHeight
        {
            get { return _margin + _heightThumbnails * _slides.Count + 80; }

        }
        /// <summary>
        /// Top of the selected row in content coordinates, before scrolling is applied.
        /// </summary>
        public int SelectedHeight
        {
            get { return _margin + _heightThumbnails * _selected; }
        }

        public int Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                Invalidate();
            }
        }

        protected override void OnMouseDown(bool lmb, int x, int y)
        {
            // Converts the click to content coordinates. Only rows that can be on screen are
            // tested: with ScrollValue 160 and height 300 that is rows 2 to 7 (end 2 + 300/74 + 2
            // = 8, exclusive), capped at the slide count. Keep this range in step with OnPaint.
            y += _scrollValue;
            int yoffset;
            int firstPotential = (int)(_scrollValue / _heightThumbnails);
            int lastPotential = firstPotential + Size.Height / _heightThumbnails + 2;
            if (firstPotential < 0) firstPotential = 0;
            if (lastPotential > _slides.Count) lastPotential = _slides.Count;
            for (int i = firstPotential; i < lastPotential; ++i)
            {
                yoffset = _margin + _heightThumbnails * i;
                // Skips rows whose 90 px extent ends above the viewport. The hit box is x 10 to
                // 110 and the row's 74 px in content y.
                if ((yoffset + 90) > _scrollValue)
                {
                    if (yoffset < _scrollValue + Size.Height && y >= yoffset && y <= yoffset + _heightThumbnails && x >= 10 && x <= 110)
                    { //then we get the right one: 
                        OnMouseDown(i, lmb, x, y);
                    }
                }
            }
        }
        /// <summary>
        /// A left click, or any click on an unselected row, selects that row. A right click on the
        /// row that is already selected opens the context menu instead.
        /// </summary>
        private void OnMouseDown(int index, bool lmb, int x, int y)
        {
            if (lmb || _selected != index)
            {
                _selected = index;
                _parent.OnSlideSelection(index);
                Invalidate();
            }
            else
            {
                //right button on the selected slide
                SEContextMenu cm = new SEContextMenu();
                bool first = true;
                bool last = true;
                // Move up is disabled on the first row and move down on the last, so the menu
                // cannot ask MainForm to move a slide past either end.
                if (index == 0)
                    first = false;
                if (index == (_parent.GetSlideNumber() - 1))
                    last = false;

                cm.AddItem(1, Resources.SlideContextMenuMoveUp, first);
                cm.AddItem(2, Resources.SlideContextMenuMoveDown, last);
                cm.AddSeparator();
                cm.AddItem(3, Resources.SlideContextMenuDuplicate, true);
                bool can_delete = true;
                cm.AddItem(4, Resources.SlideContextMenuDelete, can_delete);

                cm.Clicked += OnContextMenu;
                cm.Show(this, x, y);
            }
        }

        /// <summary>
        /// Item ids 1 to 4 match those given to AddItem above; the choice is read from the static
        /// LastSelectedId rather than from the event arguments.
        /// </summary>
        private void OnContextMenu(Object sender, EventArgs e)
        {
            switch (SEContextMenu.LastSelectedId)
            {
                case 1:
                    _parent.OnMoveUp(this, null);
                    break;
                case 2:
                    _parent.OnMoveDown(this, null);
                    break;
                case 3:
                    _parent.OnDuplicate(this, null);
                    break;
                case 4:
                    _parent.OnDelete(this, null);
                    break;
                default:
                    break;
            }         
        }

        protected override void OnPaint(Graphics g)
        {
            Brush bgBrush = new SolidBrush(SESkin.BGSlideListColor);
            g.FillRectangle(bgBrush,
                new Rectangle(0, 0, Size.Width, Size.Height));
            bgBrush.Dispose();

            if (SESkin.SlideListBGImage != null)
            {
                g.DrawImageUnscaled(SESkin.SlideListBGImage, -5, -2);
            }


            int yoffset = 0;

            Brush sb = new SolidBrush(SESkin.TextColor);
            Color c = Color.Orange;
            Pen darkPen = new Pen(Color.FromArgb(128, c.R, c.G, c.B));

            // Paints only the rows that may be visible, using the same range as the click test.
            int firstPotential = (int)(_scrollValue / _heightThumbnails);
            int lastPotential = firstPotential + Size.Height / _heightThumbnails + 2;
            if (firstPotential < 0) 
                firstPotential = 0;
            
            if (lastPotential > _slides.Count) 
                lastPotential = _slides.Count;

            for (int i = firstPotential; i < lastPotential; ++i)
            {
                yoffset = _margin + _heightThumbnails * (i);
                yoffset -= _scrollValue;

                if (i == _selected)
                {
                    g.FillRectangle(Brushes.Orange, 11, yoffset + 1, 98, 73);
                }

                // Without a cached thumbnail, a white 65×48 outlined box stands in at the same
                // position.
                Bitmap thumb = ThumbnailManager.GetThumbnail(_slides[i].Name);
                if (thumb != null)
                {
                    g.DrawImageUnscaled(thumb, new Point(28, yoffset));
                }
                else
                {                    
                    g.FillRectangle(Brushes.White, 28, yoffset + 5, 65, 48);
                    g.DrawRectangle(Pens.Black, 28, yoffset + 5, 65, 48);
                }
                string text = Resources.Slide + " " + (i + 1);
                Single textWidth = g.MeasureString(text, _fonts).Width;
                // Centres the label within the 100 px row width starting at x = 10.
                float textOffsetX = (100 - textWidth) / 2;
                g.DrawString(text, _fonts, sb, 10 + textOffsetX, yoffset + 60);

                if (i == _selected)
                {
                    g.DrawRectangle(darkPen, 10, yoffset, 99, 74);
                }
            }  
        }      

        /// <summary>
        /// Stores the caller's list itself, not a copy, so changes made by SlidePanel show up on
        /// the next paint.
        /// </summary>
        public SEInnerPanel(List<SESlide> slides, SlidePanel parent)
        {
            _parent = parent;
            _slides = slides;
            _fonts = GeneralTool.LoadFont(11);
        }

        List<SESlide> _slides;
        Font _fonts;

        int _scrollValue;
        int _selected=-1;
        int _margin = 10;   // margin from the top
        /// <summary>
        /// Row pitch in pixels, shared by painting, hit testing, VirtualHeight and SelectedHeight.
        /// </summary>
        int _heightThumbnails = 74;
        SlidePanel _parent;
    }
}
