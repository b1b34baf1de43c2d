using System;
using System.Drawing;
using System.Windows.Forms;

namespace SEForms.Forms
{
    /// <summary>
    /// A panel that shows one inner SEControl (InnerView) and scrolls it when it is larger than
    /// the panel.
    /// </summary>
    public class SEScrollControl : SEControl
    {
        private SEControl _innerView;
        private bool _hScroll = true;

        public SEScrollControl()
        {
            _innerControl = new Panel();
            (_innerControl as Panel).AutoScroll = true;
            (_innerControl as Panel).BorderStyle = BorderStyle.FixedSingle;
            (_innerControl as Panel).Resize += delegate(object sender, EventArgs e) { FitWidth(); };
        }

        public SEControl InnerView
        {
            set
            {
                _innerView = value;
                (_innerControl as Panel).Controls.Add(_innerView.InnerControl);
                _innerView.InnerControl.SizeChanged += delegate(object sender, EventArgs e) { FitWidth(); };
                FitWidth();
            }
        }

        /// <summary>
        /// False scrolls only vertically: the inner view is then kept as wide as the panel less a
        /// vertical scroll bar, so no horizontal bar is needed.
        /// </summary>
        public bool HScroll
        {
            set
            {
                _hScroll = value;
                FitWidth();
            }
        }

        private void FitWidth()
        {
            if (_hScroll)
            {
                return;
            }
            Panel p = _innerControl as Panel;
            // The room of the vertical bar is kept free even while it is hidden, so the width
            // does not depend on whether the bar shows.
            int border = p.BorderStyle == BorderStyle.None ? 0 : 2;
            int width = p.Width - border - SystemInformation.VerticalScrollBarWidth;
            if (width > 0 && _innerView.InnerControl.Width != width)
            {
                _innerView.InnerControl.Width = width;
            }
        }

        public bool Border
        {
            set { (_innerControl as Panel).BorderStyle = value ? BorderStyle.FixedSingle : BorderStyle.None; }
        }

        public Color BackColor
        {
            set { (_innerControl as Panel).BackColor = value; }
        }
    }
}
