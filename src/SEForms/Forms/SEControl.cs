/*
 * Wraps a Windows Forms control kept in SEBase's _innerControl and forwards size, position, focus,
 * enabled and visible state, cursor and disposal to it. Keyboard shortcuts and drag and drop are
 * opt-in: KeyboardEnable and DragDropEnable hook the control's events. The handlers then turn
 * those events into calls to protected virtual hooks such as OnKeyboardCopy or OnDragDrop, which
 * subclasses override. Every member assumes a subclass has already stored a Control in
 * _innerControl; otherwise the casts yield null and the member accesses throw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace SEForms.Forms
{
    public class SEControl : SEBase
    {
        /// <summary>
        /// Set on each key press when exactly Ctrl or exactly Shift is held, and cleared when any
        /// key is released.
        /// </summary>
        private bool _modKeyPressed;

        public SEControl()
        {
        }

        public bool ModifierKeyPressed
        {
            get { return _modKeyPressed; }
        }

        public virtual Size Size
        {
            set
            {
                this.InnerControl.Size = value;
            }
            get
            {
                return this.InnerControl.Size;
            }
        }

        public virtual Point Location
        {
            set
            {
                this.InnerControl.Location = value;
            }
            get
            {
                return this.InnerControl.Location;
            }
        }

        public bool Focused
        {
            get
            {
                return this.InnerControl.Focused;
            }
        }

        /// <summary>
        /// Hides SEBase.InnerControl with a typed view of the same object; it is null when that
        /// object is not a Control.
        /// </summary>
        public new Control InnerControl
        {
            get
            {
                return _innerControl as Control;
            }
        }

        /// <summary>
        /// Hides rather than overrides SEBase.InnerControls, so calls through an SEControl
        /// reference get this one-control list; that includes the Enabled and Visible setters.
        /// </summary>
        public new List<Control> InnerControls
        {
            get
            {
                return new List<Control>() { _innerControl as Control };
            }
        }

        /// <summary>
        /// The setter walks InnerControls, while the getter reads only the wrapped control itself;
        /// Visible below works the same way.
        /// </summary>
        public bool Enabled
        {
            set
            {
                foreach (Control c in this.InnerControls)
                {
                    c.Enabled = value;
                }
            }
            get
            {
                return (_innerControl as Control).Enabled;
            }
        }

        public bool Visible
        {
            set
            {
                foreach (Control c in this.InnerControls)
                {
                    c.Visible = value;
                }
            }
            get
            {
                return (_innerControl as Control).Visible;
            }
        }
    
        public void Dispose()
        {
            (_innerControl as Control).Dispose();
        }

        /// <summary>
        /// Returns the pointer position in screen coordinates, not relative to this control.
        /// </summary>
        public Point MousePosition()
        {
            return Control.MousePosition;
        }

        public bool HandCursor
        {
            set {
                if (value == true) {
                    InnerControl.Cursor = Cursors.Hand;
                }
                else
                {
                    InnerControl.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Each call adds another pair of handlers, so calling it twice runs every hook twice per
        /// key press.
        /// </summary>
        public void KeyboardEnable()
        {
            (_innerControl as Control).KeyDown += new KeyEventHandler(SEControl_KeyDown);
            (_innerControl as Control).KeyUp += new KeyEventHandler(SEControl_KeyUp);   
        }
        private void SEControl_KeyUp(object sender, KeyEventArgs e)
        {
            _modKeyPressed = false;
        }
        private void SEControl_KeyDown(object sender, KeyEventArgs e)
        {
            // The shortcut tests require Ctrl alone: with Ctrl+Shift+C the modifiers do not equal
            // Keys.Control, so no hook runs. Delete fires whatever modifiers are held.
            if (e.KeyCode == Keys.X && e.Modifiers == Keys.Control)
            {
                this.OnKeyboardCut();
            }
            if (e.KeyCode == Keys.C && e.Modifiers == Keys.Control)
            {
                this.OnKeyboardCopy();
            }
            if (e.KeyCode == Keys.V && e.Modifiers == Keys.Control)
            {
                this.OnKeyboardPaste();
            }
            if (e.KeyCode == Keys.Delete)
            {
                this.OnKeyboardDelete();
            }
            // Ctrl and Shift held together leave the flag false, because the combined value
            // matches neither comparison.
            _modKeyPressed = e.Modifiers == Keys.Control || e.Modifiers == Keys.Shift;
        }
        protected virtual void OnKeyboardPaste()
        {
        }
        protected virtual void OnKeyboardCopy()
        {
        }
        protected virtual void OnKeyboardCut()
        {
        }
        protected virtual void OnKeyboardDelete()
        {
        }
        public void DragDropSource()
        {
        }
        /// <summary>
        /// AllowDrop must be true, or the control raises none of the drag events hooked here.
        /// </summary>
        public void DragDropEnable()
        {
            (_innerControl as Control).DragEnter += new DragEventHandler(SEControl_DragEnter);
            (_innerControl as Control).DragOver += new DragEventHandler(SEControl_DragOver);
            (_innerControl as Control).DragDrop += new DragEventHandler(SEControl_DragDrop);
            (_innerControl as Control).DragLeave += new EventHandler(SEControl_DragLeave);
            (_innerControl as Control).AllowDrop = true;
        }
        private void SEControl_DragLeave(object sender, EventArgs e)
        {
        }
        private void SEControl_DragDrop(object sender, DragEventArgs e)
        {
            // The dropped data is handed to SEDragDrop before the hook runs.
            SEForms.Clipboard.SEDragDrop.AddObject(e.Data);
            // e.X and e.Y are screen coordinates, so they are converted to client coordinates for
            // the hook. For example, a drop at screen (500, 300) on a control whose client origin
            // is at screen (400, 200) becomes (100, 100).
            Point p = InnerControl.PointToClient(new Point(e.X, e.Y));
            OnDragDrop(p.X, p.Y);
        }
        protected virtual void OnDragDrop(int x, int y)
        {
        }
        /// <summary>
        /// Passes item.ToString() as text data.
        /// </summary>
        public void DoDragDrop(SEForms.Clipboard.SEClipboardItem item)
        {
            (_innerControl as Control).DoDragDrop(item.ToString(), DragDropEffects.All);
        }
        private void SEControl_DragOver(object sender, DragEventArgs e)
        {
            // Nothing can be dropped when the dragged data holds no item the drop would add.
            if (SEForms.Clipboard.SEClipboard.GetItems(e.Data).Count == 0)
            {
                e.Effect = DragDropEffects.None;
            }
            else
            {
                e.Effect = DragDropEffects.All;
            }
        }
        private void SEControl_DragEnter(object sender, DragEventArgs e)
        {
        }
    }
}
