using System;
using System.Drawing;
using System.Windows.Forms;

namespace SEForms.Forms
{
    /// <summary>
    /// Wraps a ToolStripMenuItem, or a ToolStripSeparator for the parameterless constructor.
    /// SEForm.AddMenuItem puts the inner item on the form's menu strip; AddItem puts items in
    /// this item's drop-down. Clicked is raised with this SEMenuItem as sender.
    /// </summary>
    public class SEMenuItem : SEBase
    {
        /// <summary>
        /// A separator. It has no text and raises no Clicked.
        /// </summary>
        public SEMenuItem()
        {
            _innerControl = new ToolStripSeparator();
        }

        public SEMenuItem(string text)
        {
            _innerControl = new ToolStripMenuItem(text);
            (_innerControl as ToolStripMenuItem).Click += delegate(object sender, EventArgs e)
            {
                // The sender is this wrapper, so handlers can compare it with their SEMenuItems.
                if (Clicked != null)
                {
                    Clicked(this, e);
                }
            };
        }

        public void AddItem(SEMenuItem item)
        {
            (_innerControl as ToolStripMenuItem).DropDownItems.Add(item.InnerControl as ToolStripItem);
        }

        public void AddSeparator()
        {
            (_innerControl as ToolStripMenuItem).DropDownItems.Add(new ToolStripSeparator());
        }

        public void SetImage(Image image)
        {
            (_innerControl as ToolStripItem).Image = image;
        }

        /// <summary>
        /// Ctrl plus the letter, e.g. "S" gives Ctrl+S.
        /// </summary>
        public void SetLetterShortcut(string letter)
        {
            (_innerControl as ToolStripMenuItem).ShortcutKeys = Keys.Control | (Keys)Enum.Parse(typeof(Keys), letter);
        }

        /// <summary>
        /// The number of the function key, e.g. "1" gives F1 and "10" gives F10.
        /// </summary>
        public void SetFunctionKeyShortcut(string key)
        {
            (_innerControl as ToolStripMenuItem).ShortcutKeys = (Keys)Enum.Parse(typeof(Keys), "F" + key);
        }

        public bool Enabled
        {
            set { (_innerControl as ToolStripItem).Enabled = value; }
        }

        public bool Visible
        {
            set { (_innerControl as ToolStripItem).Visible = value; }
        }

        public string Text
        {
            get { return (_innerControl as ToolStripItem).Text; }
            set { (_innerControl as ToolStripItem).Text = value; }
        }

        public event EventHandler Clicked;
    }
}
