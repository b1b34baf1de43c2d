/*
 * Wraps an owner-drawn drop-down list that can show an image and an integer id next to each text
 * item. Three lists run in parallel by index: the inner Items, _images, and _datas for items added
 * with an id. The nested ImageComboBox reads its owner's _images and _hasImages to paint each row.
 * The owner forwards SelectedIndexChanged as Clicked.
 */
using System ;
using System.Windows.Forms ;
using System.Drawing ;
using System.Runtime.CompilerServices;
using System.Collections.Generic ;

namespace SEForms.Forms
{
    public class
        SEComboBox : SEControl
    {
        private bool _hasImages = false;
        private List<Image> _images = new List<Image>();
        private List<int> _datas = new List<int>();

        #region Events

        private EventHandler _onClicked;

        #endregion

        #region Constructors

        public SEComboBox()
        {
            // DropDownList lets the user pick only listed items. Clicked fires on every
            // SelectedIndexChanged, including when SelectedIndex is set from code.
            _innerControl = new ImageComboBox(this);
            (_innerControl as ComboBox).DropDownStyle = ComboBoxStyle.DropDownList;
            (_innerControl as ComboBox).SelectedIndexChanged +=
                delegate(object sender, EventArgs e)
                {
                    if (_onClicked != null)
                    {
                        _onClicked(sender, e);
                    }
                }
            ;
        }

        #endregion

        #region Public Properties

        public int DropDownWidth
        {
            set { (_innerControl as ComboBox).DropDownWidth = value; }
        }

        public void AddItem(String item)
        {
            // A text-only item still adds a null image, so _images keeps the same indexes as
            // Items.
            AddItem(item, null);
        }

        public void AddItem(String item, Image img)
        {
            // The image goes in first: under mono, Items.Add can paint the open list at once.
            _images.Add(img);
            (_innerControl as ComboBox).Items.Add(item);
            if (img != null)
                _hasImages = true;
        }

        /// <summary>
        /// Only this overload adds to _datas, so SelectedData matches the selection only when every
        /// item came through here.
        /// </summary>
        public void AddItem(String item, Image img, int ID)
        {
            _images.Add(img);
            _datas.Add(ID);
            (_innerControl as ComboBox).Items.Add(item);
            if (img != null)
                _hasImages = true;
        }
        
        /// <summary>
        /// All three lists are cleared together, so the indexes stay aligned for the next items.
        /// </summary>
        public void ClearItems()
        {
            (_innerControl as ComboBox).Items.Clear();
            _datas.Clear();
            _images.Clear();
        }

        public int NumberItems
        {
            get { return (_innerControl as ComboBox).Items.Count; }
        }

        public int SelectedIndex
        {
            get { return (_innerControl as ComboBox).SelectedIndex; }
            set { (_innerControl as ComboBox).SelectedIndex = value; }
        }

        public string SelectedItem
        {
            // This needs a selection: with none, SelectedItem is null and ToString throws.
            get { return (_innerControl as ComboBox).SelectedItem.ToString(); }
            set { (_innerControl as ComboBox).SelectedItem = value; }
        }

        public int SelectedData
        {
            // With no selection, SelectedIndex is -1 and the list indexer throws.
            get { return _datas[SelectedIndex]; }
        }

        #endregion
        #region Events
        public event EventHandler Clicked
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _onClicked += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _onClicked -= value;
            }
        }

        #endregion

        private class ImageComboBox : System.Windows.Forms.ComboBox
        {
            SEComboBox _parent;
            public ImageComboBox(SEComboBox parent)
            {
                _parent = parent;
                // OwnerDrawFixed makes WinForms call OnDrawItem for each row, all rows sharing one
                // fixed item height.
                DrawMode = DrawMode.OwnerDrawFixed;
            }
            protected override void OnDrawItem(DrawItemEventArgs e)
            {
                e.DrawBackground();
                e.DrawFocusRectangle();
                // The index is negative when there is no item to draw, such as the closed box with
                // nothing selected. The background and focus are already painted by then.
                if (e.Index < 0)
                    return;
                Image img = _parent._images[e.Index];
                // This sets where the text starts. An item with a 24-pixel-wide image gets offset
                // 24. An image-less item gets 16 when any item has an image, so its text lines up
                // past the image column, and 0 when none do.
                int offset = 0;
                if (_parent._hasImages)
                    offset = 16;
                if (img != null)
                {
                    // The image is drawn at its own size, two pixels below the row top, and is not
                    // scaled to the row height.
                    e.Graphics.DrawImage(
                    img,
                    e.Bounds.Left,
                    e.Bounds.Top + 2,
                    img.Width,
                    img.Height);
                    offset = img.Width;
                }

                e.Graphics.DrawString(
                    Items[e.Index].ToString(), // The text to draw  
                    e.Font, // The font for the string 
                    new SolidBrush(e.ForeColor), // Brush used to paint the text  
                    e.Bounds.Left + offset, // x coordinate of the text  
                    e.Bounds.Top // y coordinate of the text  
                );
            }//protected override void OnDrawItem( DrawItemEventArgs e)
        }
    }//class
}
