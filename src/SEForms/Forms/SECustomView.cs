/*
 * A view whose content is painted by an overridable OnPaint(Graphics) into an off-screen bitmap
 * and shown by a nested UserControl. The inner control forwards mouse, wheel, double-click and
 * arrow-key input to empty virtual hooks. On each paint, the inner control asks this view to
 * render into _buffer, takes a copy, and draws it at the origin. Setting Size resizes the inner
 * control and reallocates the bitmap, so nothing is rendered until Size has a positive width and
 * height.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SEForms.Forms
{
    public class SECustomView : SEControl
    {
        public SECustomView()
            : base()
        {
            // The inner control holds this view so its paint and key handling can call back into
            // it.
            _innerControl = new SEUserControl(this);
            (_innerControl as SEUserControl).MouseDown += new MouseEventHandler(SECustomView_MouseDown);
            (_innerControl as SEUserControl).MouseUp += new MouseEventHandler ( SECustomView_MouseUp);
            (_innerControl as SEUserControl).MouseWheel += new MouseEventHandler(SECustomView_MouseWheel);
            (_innerControl as SEUserControl).MouseMove += new MouseEventHandler(SECustomView_MouseMove);
            (_innerControl as SEUserControl).DoubleClick += new EventHandler(SECustomView_DoubleClick);
        }

        public virtual void OnKeyboardLeft()
        {
        }
        public virtual void OnKeyboardRight()
        {
        }
        public virtual void OnKeyboardUp()
        {
        }
        public virtual void OnKeyboardDown()
        {
        }

        void SECustomView_DoubleClick(object sender, EventArgs e)
        {
            OnDoubleClick();
        }

        void SECustomView_MouseMove(object sender, MouseEventArgs e)
        {
            // lmb is true only for the left button. Coordinates are in the inner control's client
            // space.
            OnMouseMove(e.Button == MouseButtons.Left,e.X,e.Y);
        }

        void SECustomView_MouseUp(object sender, MouseEventArgs e)
        {
            OnMouseUp(e.Button == MouseButtons.Left, e.X, e.Y);
        }

        void SECustomView_MouseWheel(object sender, MouseEventArgs e)
        {
            // The wheel delta is passed on unchanged, typically ±120 per notch.
            OnMouseWheel(e.Delta);
        }

        void SECustomView_MouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown(e.Button == MouseButtons.Left, e.X, e.Y);
        }

        /// <summary>
        /// This hides the base member and only schedules a repaint of the inner control. The actual
        /// rendering happens in that control's OnPaint through InternalPaint.
        /// </summary>
        public new void Invalidate()
        {
            (_innerControl as SEUserControl).Invalidate();
        }
        public Bitmap InternalBuffer
        {
            get { return _buffer; }
        }

        private Bitmap _buffer = null;
        public void InternalPaint()
        {
            // _buffer is null until Size is set with both dimensions positive.
            if (_buffer == null) return;
            // The bitmap is not cleared between renders, so an OnPaint override has to cover every
            // pixel it wants fresh.
            Graphics g = Graphics.FromImage(_buffer);
            OnPaint(g);
            g.Dispose();
            (_innerControl as SEUserControl).Buffer = _buffer;
        }
        
        protected virtual void OnPaint(Graphics g)
        {
                // By default this draws a hot-pink 100 by 100 square at (10,10), and subclasses
                // override it to draw their content.
                g.DrawRectangle(Pens.HotPink, 10, 10, 100, 100);
        }
        protected virtual void OnMouseDown(bool lmb,int x, int y)
        {
        }
        protected virtual void OnMouseUp(bool lmb,int x, int y)
        {
        }

        protected virtual void OnDoubleClick()
        {
        }
        protected virtual void OnMouseWheel(int dt)
        {
        }
        protected virtual void OnMouseMove(bool lmb,int x, int y)
        {
        }

        public override Size Size
        {
            get
            {
                return InnerControl.Size;
            }
            set
            {
                InnerControl.Size = value;
                // A new bitmap is made only when the size changes, so setting the same size keeps
                // the existing one.
                if (_buffer == null || _buffer.Size != value)
                {
                    if (_buffer != null)
                    {
                        _buffer.Dispose();
                        _buffer = null;
                    }
                    // A zero or negative dimension, for example 0 by 200, leaves _buffer null, and
                    // painting then shows nothing.
                    if (value.Height > 0 && value.Width > 0)
                        _buffer = new Bitmap(value.Width, value.Height);
                }
                Invalidate();
            }
        }

        public Graphics CreateGraphics()
        {
            // Returns a Graphics for the inner control's surface, not this wrapper's.
            return (_innerControl as Control).CreateGraphics();
        }

        public enum TCursor
        {
            DEFAULT, RESIZE, HAND, MOVE
        }

        /// <summary>
        /// This setter only writes the cursor. MOVE maps to NoMove2D and RESIZE to the diagonal
        /// SizeNWSE.
        /// </summary>
        public TCursor Cursor
        {
            set
            {
                switch (value)
                {
                    case TCursor.DEFAULT:
                        InnerControl.Cursor = Cursors.Default;
                        break;
                    case TCursor.HAND:
                        InnerControl.Cursor = Cursors.Hand;
                        break;
                    case TCursor.MOVE:
                        InnerControl.Cursor = Cursors.NoMove2D; 
                        break;
                    case TCursor.RESIZE:
                        InnerControl.Cursor = Cursors.SizeNWSE;
                        break;
                }
            }
        }

        public class SEUserControl : UserControl
        {
            private Bitmap _buffer;
            private SECustomView _parent;

            public SEUserControl(SECustomView parent)
            {
                _parent = parent;
            }

            public Bitmap Buffer
            {
                // The old copy is disposed only after the new clone is in place.
                set { Bitmap old = _buffer; _buffer = (value.Clone() as Bitmap); if (old != null) old.Dispose(); }
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                // Every paint renders the view anew before drawing, so the shown content follows
                // the current state.
                _parent.InternalPaint();
                if (_buffer == null) return;
                Graphics g = e.Graphics;

                g.DrawImageUnscaled(_buffer, 0, 0);
                g.Dispose();
            }
            /// <summary>
            /// The background is left undrawn. The full-size bitmap drawn at (0,0) covers the
            /// client area.
            /// </summary>
            protected override void OnPaintBackground(PaintEventArgs e)
            {
            }
            /// <summary>
            /// A click gives the view the focus, which under mono stays where it was, so the arrow
            /// and clipboard keys reach the view.
            /// </summary>
            protected override void OnMouseDown(MouseEventArgs e)
            {
                Focus();
                base.OnMouseDown(e);
            }
            /// <summary>
            /// Arrow keys stay with the view. Otherwise mono takes them as dialog keys and moves
            /// the focus on through the whole form after the first press.
            /// </summary>
            protected override bool IsInputKey(Keys keyData)
            {
                return keyData == Keys.Left || keyData == Keys.Right || keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);
            }
            protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
            {
                // Only an unmodified arrow key matches these checks; a Shift or Ctrl combination
                // does not. After the hook runs, base processing still runs and decides the return
                // value.
                if (keyData == Keys.Left)
                    _parent.OnKeyboardLeft();
                if (keyData == Keys.Right)
                    _parent.OnKeyboardRight();
                if (keyData == Keys.Up)
                    _parent.OnKeyboardUp();
                if (keyData == Keys.Down)
                    _parent.OnKeyboardDown();
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }
    }
}
