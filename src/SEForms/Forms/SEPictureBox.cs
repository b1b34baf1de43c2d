using System;
using System.Drawing;
using System.Windows.Forms;

namespace SEForms.Forms
{
    /// <summary>
    /// Wraps a PictureBox. Clicked and the mouse events are raised with this wrapper as sender.
    /// </summary>
    public class SEPictureBox : SEControl
    {
        public SEPictureBox()
        {
            _innerControl = new PictureBox();
            PictureBox p = _innerControl as PictureBox;
            p.Click += delegate(object sender, EventArgs e) { Raise(Clicked, e); };
            p.MouseDown += delegate(object sender, MouseEventArgs e) { Raise(MouseDown, e); };
            p.MouseUp += delegate(object sender, MouseEventArgs e) { Raise(MouseUp, e); };
            p.MouseEnter += delegate(object sender, EventArgs e) { Raise(MouseEnter, e); };
            p.MouseLeave += delegate(object sender, EventArgs e) { Raise(MouseLeave, e); };
        }

        private void Raise(EventHandler handler, EventArgs e)
        {
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public Image Image
        {
            set { (_innerControl as PictureBox).Image = value; }
        }

        public Color BackColor
        {
            set { (_innerControl as PictureBox).BackColor = value; }
        }

        /// <summary>
        /// A thin single line around the picture.
        /// </summary>
        public bool Border
        {
            set { (_innerControl as PictureBox).BorderStyle = value ? BorderStyle.FixedSingle : BorderStyle.None; }
        }

        /// <summary>
        /// True stretches the image to the box; false draws it at its own size from the top left.
        /// </summary>
        public bool Stretched
        {
            set { (_innerControl as PictureBox).SizeMode = value ? PictureBoxSizeMode.StretchImage : PictureBoxSizeMode.Normal; }
        }

        public string Tooltip
        {
            set { new ToolTip().SetToolTip(InnerControl, value); }
        }

        public event EventHandler Clicked;
        public event EventHandler MouseDown;
        public event EventHandler MouseUp;
        public event EventHandler MouseEnter;
        public event EventHandler MouseLeave;
    }
}
