using System;
using System.Drawing;
using System.Windows.Forms;

namespace SEForms.Forms
{
    /// <summary>
    /// An image button that stays pushed in while Pushed is true. A click does not change Pushed:
    /// it only raises Clicked (with this wrapper as sender), and the handler sets the new state.
    /// </summary>
    public class SEPushButton : SEControl
    {
        public SEPushButton()
        {
            _innerControl = new CheckBox();
            CheckBox c = _innerControl as CheckBox;
            c.Appearance = Appearance.Button;
            c.AutoCheck = false;
            c.ImageAlign = ContentAlignment.MiddleCenter;
            c.Click += delegate(object sender, EventArgs e)
            {
                if (Clicked != null)
                {
                    Clicked(this, e);
                }
            };
        }

        public Image Image
        {
            set { (_innerControl as CheckBox).Image = value; }
        }

        public bool Pushed
        {
            set { (_innerControl as CheckBox).Checked = value; }
        }

        public bool SquareButton
        {
            set {; }
        }

        public event EventHandler Clicked;
    }
}
