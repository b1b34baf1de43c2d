/*
 * SEInnerListView lays items out in rows of equal cells on an SEPanel. It paints them over a white
 * or tiled background and selects an item by its id when it is clicked. SEListView wraps it in a
 * scroll control, forwards its calls and raises SelectionChanged and DoubleClick. Setting
 * SEListView.Size passes the new size to MinSize. That recomputes the cells per row, the view
 * height and every item position, as Add, Clear and ImageSize also do.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using SEForms.Forms;
using GalleNia;
using GalleNia.Properties;



namespace GalleNia.tabs.common
{
    class SEInnerListView : SECustomView
    {
        
        /// <summary>
        /// The left, right, top and bottom values pad the icon inside its cell, while the outer
        /// values are the gaps between neighbouring cells.
        /// </summary>
        private const int _borderTop = 10;
        private const int _borderBottom = 20;
        private const int _borderLeft = 20;
        private const int _borderRight = 20;
        private const int _outerBorderW = 20;
        private const int _outerBorderH = 10;

        private class Item
        {
            public int _id;
            public Image _image;
            public string _text;
            public int _x;
            public int _y;
            public int _w;
            public int _h;
        };

        /// <summary>
        /// Holds an item id, not a list index, so with the default 0 an item added with id 0 is
        /// highlighted before any click.
        /// </summary>
        private int _selected = 0;
        private Image   _background = null;
        private List<Item> _items = new List<Item>();
        private Size _minSize;

        private SEPanel _panel;
        private SEListView _parent;

        private int _nRow;

        private int _wIcon, _hIcon;

        /// <summary>
        /// Used only after the ImageSize setter also sets _fixedImageSize, from which point layout
        /// and drawing scale every image to this size.
        /// </summary>
        private Size _imageSize = new Size(-1, -1);

        private SEContextMenu _contextMenu;

        private bool _fixedImageSize;

        /// <summary>
        /// Static, so each new instance reloads the font and replaces the one that all instances
        /// draw with.
        /// </summary>
        private static Font _font;

        public SEInnerListView(SEPanel panel, SEListView parent )
        {
            _panel = panel;
            _parent = parent;

            _font = GeneralTool.LoadFont(12);

            Invalidate();
        }

        public Size ImageSize
        {
            set
            {
                _imageSize = value;
                _fixedImageSize = true;
                SEListResize();
            }
        }

        public Size MinSize
        {
            set
            {
                _minSize = value;
                SEListResize();
            }
        }

        public int Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                _selected = value;
                Invalidate();
            }
        }

        public SEContextMenu ContextMenu
        {
            set
            {
                _contextMenu = value;
            }
        }
        public Image Background
        {
            get { return _background; }
            set { _background = value; }
        }
        
        /// <summary>
        /// Ids are not checked for duplicates, and items sharing an id would be highlighted and hit
        /// together.
        /// </summary>
        public void Add(int id, string text, Image img)
        {
            Item itm = new Item();
            itm._id = id;
            itm._image = img;
            itm._text = text;

            _items.Add(itm);
            SEListResize();
            Invalidate();
        }

        public int CountItem
        {
            get
            {
                return _items.Count;
            }
        }

        /// <summary>
        /// Indexes follow the order of Add calls.
        /// </summary>
        public int GetID(int index)
        {
            return _items[index]._id;
        }

        public void Clear()
        {
            _items.Clear();
            SEListResize();
            Invalidate();
        }

        /// <summary>
        /// Unless ImageSize is set, every cell takes its size from the first item's image, so a
        /// larger later image is drawn past its cell. For example, with 64x64 icons and a minimum
        /// width of 500, the stride is 64+40+20=124, giving 500/124=4 cells per row. Ten items then
        /// need ceil(10/4)=3 rows of 64+30+10=104, a height of 312. A width smaller than one stride
        /// gives 0 cells per row and a height of 0.
        /// </summary>
        private void SEListResize()
        {
            if (_items.Count > 0)
            {
                _wIcon = _items[0]._image.Width;
                _hIcon = _items[0]._image.Height;

                if (_fixedImageSize)
                {
                    _wIcon = _imageSize.Width;
                    _hIcon = _imageSize.Height;
                }


                int newWidth = _minSize.Width;
                _nRow = newWidth / (_wIcon + _borderLeft + _borderRight + _outerBorderW);
                int newHeight = 0;
                if (_nRow > 0)
                {
                    newHeight = (int)Math.Ceiling(((float)_items.Count) / (float) _nRow)
                        * (_hIcon + _borderTop + _borderBottom + _outerBorderH);
                }

                // When the content is shorter than the minimum, a plain view shrinks to the
                // content height, while a view with a tiled background fills the whole minimum
                // area.
                if (newHeight < _minSize.Height)
                {
                    if (Background == null)
                    {
                        Size = new Size(newWidth, newHeight);
                    }
                    else
                    {
                        Size = _minSize;
                    }
                }
                else
                {
                    Size = new Size(newWidth, newHeight);
                }

            }
            else
            {
                Size = _minSize;
            }

            // The panel, which SEListView uses as the scroll control's InnerView, takes the same
            // size.
            _panel.Size = Size;

            RecomputeItemPos();
        }

        /// <summary>
        /// Fills each row left to right and wraps when another full cell would pass the minimum
        /// width. With the 124 stride and width 500, items sit at x 0, 124, 248 and 372, and the
        /// next x of 496 plus 124 exceeds 500, so it wraps. This matches the four cells per row
        /// used for the height.
        /// </summary>
        private void RecomputeItemPos()
        {
            int xCur = 0;
            int yCur = 0;
            foreach (Item itm in _items)
            {
                itm._x = xCur;
                itm._y = yCur;
                itm._w = _wIcon + _borderLeft + _borderRight;
                itm._h = _hIcon + _borderTop + _borderBottom;

                xCur += _wIcon + _borderLeft + _borderRight + _outerBorderW;
                if (xCur  + _wIcon + _borderLeft + _borderRight + _outerBorderW > _minSize.Width)
                {
                    xCur = 0;
                    yCur += _hIcon + _borderTop + _borderBottom + _outerBorderH;
                }
            }
        }

        protected override void OnPaint(Graphics g)
        {
            Rectangle r = new Rectangle(0, 0, Size.Width, Size.Height);

            if (_background == null)
            {
                g.FillRectangle(Brushes.White, r);
            }
            else
            {
                int n_x;
                int n_y;
                // Adding one covers the partial tile at the right or bottom edge: a 300 px width
                // with 128 px tiles takes 300/128+1=3 tiles.
                n_x = r.Width / _background.Width + 1;
                n_y = r.Height / _background.Height + 1;

                for (int x = 0; x < n_x; ++x)
                {
                    for (int y = 0; y < n_y; ++y)
                    {
                        g.DrawImageUnscaled(
                            _background, x * _background.Width,
                            y * _background.Height);
                    }
                }
            }

            // NoClip lets a caption wider than its cell spill over, and it is centred on the
            // cell's midpoint 3 px below the icon area.
            StringFormat sf = new StringFormat(StringFormatFlags.NoClip);
            sf.LineAlignment = StringAlignment.Near;
            sf.Alignment = StringAlignment.Center;

            foreach (Item itm in _items)
            {
                if (itm._id == _selected)
                {
                    // Two-tone highlight: the full cell in dark orange, then an inset 2 px on each
                    // side in orange.
                    Rectangle rSel = new Rectangle(itm._x, itm._y, itm._w, itm._h);
                    Rectangle rSel2 = new Rectangle(itm._x + 2, itm._y + 2, itm._w - 4, itm._h - 4);
                    g.FillRectangle(Brushes.DarkOrange, rSel);
                    g.FillRectangle(Brushes.Orange, rSel2);
                }

                if (_fixedImageSize)
                {
                    g.DrawImage(itm._image, itm._x + _borderLeft,
                        itm._y + _borderTop, _imageSize.Width, _imageSize.Height);
                }
                else
                {
                  g.DrawImageUnscaled(itm._image, itm._x + _borderLeft, itm._y + _borderTop);
                }

                g.DrawString(itm._text, _font, Brushes.Black,
                    itm._x + (_wIcon + _borderLeft + _borderRight) / 2, itm._y + _borderTop + _hIcon + 3, sf );
            }
            
            
        }

        /// <summary>
        /// Hits count only inside cell rectangles, so a click in the gaps changes nothing. A hit
        /// raises SelectionChanged even when the item was already selected. A right-click selects
        /// the item under it before the context menu opens.
        /// </summary>
        protected override void OnMouseDown(bool lmb, int x, int y)
        {
            Console.WriteLine("On Mouse Down: " + x + " : " + y);
            foreach (Item itm in _items)
            {
                Console.WriteLine("item x: " + itm._x + " y: " + itm._y);
                // The right and bottom edges are exclusive, so neighbouring cells never both
                // match.
                if (( x >= itm._x ) && (x < itm._x + itm._w )
                  && (y >= itm._y ) && (y < itm._y + itm._h ))
                {
                    _selected = itm._id;
                    Invalidate();
                    _parent.privateSelectionChanged();
                }
            }

            if ((!lmb) && (_contextMenu != null))
            {
                _contextMenu.Show(this, x, y);
            }
        }

        /// <summary>
        /// Raises the outer control's DoubleClick event regardless of where the click landed.
        /// </summary>
        protected override void OnDoubleClick()
        {
            _parent.OnDoubleClick();
        }

    }

    public class SEListView : SEScrollControl
    {
        private SEInnerListView   _listView;
        private SEPanel _panel;

        public SEListView() : this(true)
        {
        }

        /// <summary>
        /// The parameterless constructor passes true, so by default the skin's tiled image is the
        /// background. Horizontal scrolling is off because rows wrap to the width.
        /// </summary>
        public SEListView(bool gradientBackground)
        {
            _panel = new SEPanel();
            _listView = new SEInnerListView(_panel, this);
            _panel.Add(_listView);

            InnerView = _panel;

            if (gradientBackground)
               _listView.Background = SESkin.EffectListBGImage;

            HScroll = false;
        }

        public void Add(int id, string text, Image img)
        {
            _listView.Add(id, text, img);
        }

        public void Clear()
        {
            _listView.Clear();
        }

        public int CountItem
        {
            get
            {
                return _listView.CountItem;
            }
        }

        public int GetID(int index)
        {
            return _listView.GetID(index);
        }

        public Size ImageSize
        {
            set
            {
                _listView.ImageSize = value;
            }
        }

        public int Selected
        {
            get
            {
                return _listView.Selected;
            }
            set
            {
                _listView.Selected = value;
            }
        }

        public Image Background
        {
            set
            {
                _listView.Background = value;
            }
        }


        /// <summary>
        /// Each resize sets the inner view's minimum size, which relays out the items for the new
        /// width.
        /// </summary>
        public override Size Size
        {
            get { return base.Size; }
            set
            {
                 base.Size = value;
                 _listView.MinSize = value;
                 _listView.Invalidate();
            }
        }


        public event EventHandler SelectionChanged;
        /// <summary>
        /// Public so the inner view can raise it, and handlers receive the outer SEListView as
        /// sender.
        /// </summary>
        public void privateSelectionChanged()
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(this, new EventArgs());
            }
        }

        public event EventHandler DoubleClick;
        public SEContextMenu ContextMenu
        {
            set
            {
                _listView.ContextMenu = value;
            }
        }
        

        /// <summary>
        /// Public so the inner view can forward double-clicks, and handlers see the outer
        /// SEListView as sender.
        /// </summary>
        public void OnDoubleClick()
        {
            if (DoubleClick != null)
            {
                DoubleClick(this, new EventArgs());
            }
        }
        

    }
}
