/*
 * Collects menu entries as a flat list of records and turns them into a new ContextMenuStrip each
 * time Show is called. Top-level entries, sub-entries and separators differ only by parent id and
 * null text. Each menu item's click goes through mi_Click, which stores the entry's id in a static
 * shared by all menus and then raises Clicked. Handlers read LastSelectedId to learn the choice.
 */
using System ;
using System.Windows.Forms ;
using System.Drawing ;
using System.Runtime.CompilerServices;
using System.Collections.Generic ;

namespace SEForms.Forms
{
    public delegate void ContextMenuClicked(int id);

    public class
        SEContextMenu
    {
        /// <summary>
        /// Stays -1 until a menu item is clicked. Because it is static, it keeps the id from
        /// whichever menu was clicked last.
        /// </summary>
        static int _lastSelectedId = -1;
        #region Events
        private EventHandler _onClicked;
        #endregion

        #region Constructors
        public SEContextMenu()
        {
        }

        #endregion

        #region Public Properties
        public void AddItem(int id, string text)
        {
            AddItem(id, text, true, null);
        }
        public void AddItem(int id, string text, bool enabled)
        {
            AddItem(id, text, enabled, null);
        }
        public void AddItem(int id, string text, bool enabled, Image img)
        {
            Item i = new Item();
            i._id = id;
            // A parent id of -1 marks an entry placed directly on the strip.
            i._parentid = -1;
            i._text = text;
            i._image = img;
            i._enabled = enabled;
            _items.Add(i);
        }
        public void AddSubItem(int id, int parent_id, string text, bool enabled, Image img)
        {
            Item i = new Item();
            i._id = id;
            i._parentid = parent_id;
            i._text = text;
            i._image = img;
            i._enabled = enabled;
            _items.Add(i);
        }
        public void AddSeparator()
        {
            // Show turns null text into a separator. A separator gets id 0 and no click handler.
            Item i = new Item();
            i._id = 0;
            i._parentid = -1;
            i._text = null;
            i._image = null;
            i._enabled = true;
            _items.Add(i);
        }
        /// <summary>
        /// x and y are relative to the parent's inner control. Each call builds new strip items and
        /// overwrites every record's _control with them.
        /// </summary>
        public void Show(SEControl parent, int x, int y)
        {
            ContextMenuStrip cms = new ContextMenuStrip();
            foreach (Item i in _items)
            {
                ToolStripItem control = null;
                if (i._text == null)
                {
                    control = new ToolStripSeparator();
                }
                else
                {
                    control = new ToolStripMenuItem(i._text);
                    control.Enabled = i._enabled;
                    if (i._image != null)
                        control.Image = i._image;
                    control.Click += new EventHandler(mi_Click);
                }
                i._control = control;
                if (i._parentid == -1)
                {
                    cms.Items.Add(control);
                }
                else
                {
                    // A sub-entry goes into the drop-down of each entry whose id equals its parent
                    // id, using that entry's control built in this pass. The parent must therefore
                    // be added before its children.
                    foreach (Item par in _items)
                    {
                        if (par._id == i._parentid)
                            (par._control as ToolStripMenuItem).DropDown.Items.Add(control);
                    }
                }
            }
            cms.Show(parent.InnerControl, new Point(x, y));
        }

        /// <summary>
        /// sender is the clicked ToolStripMenuItem. Comparing it against each record's _control
        /// maps it back to the id given in AddItem or AddSubItem.
        /// </summary>
        private void mi_Click(object sender, EventArgs e)
        {
            foreach (Item i in _items)
            {
                if (i._control == sender)
                    _lastSelectedId = i._id;
            }

            // Clicked is raised after _lastSelectedId is set, so handlers can read LastSelectedId
            // straight away.
            if (_onClicked != null)
            {
                _onClicked(sender, e);
            }
        }

        public static int LastSelectedId
        {
            get { return _lastSelectedId; }
        }

        class Item
        {
            public int _id;
            public int _parentid;
            public string _text;
            public Image _image;
            public bool _enabled;
            public ToolStripItem _control;
        }

        private List<Item> _items = new List<Item>();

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
    }//class
}
