using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SEForms.Forms
{
    /// <summary>
    /// Wraps a RadioButton whose group is set with GroupedWith rather than by its container.
    /// Clicked is raised, with this wrapper as sender, each time Checked changes either way, also
    /// when it is set from code.
    /// </summary>
    public class SERadioButton : SEControl
    {
        private List<SERadioButton> _group = new List<SERadioButton>();

        public SERadioButton()
        {
            _innerControl = new RadioButton();
            RadioButton r = _innerControl as RadioButton;
            // Without AutoCheck the container does not uncheck its other radio buttons; the group
            // list does that instead.
            r.AutoCheck = false;
            r.Click += delegate(object sender, EventArgs e)
            {
                r.Checked = true;
            };
            r.CheckedChanged += delegate(object sender, EventArgs e)
            {
                // The others are unchecked first, so when this button's handlers run the whole
                // group is already in its new state.
                if (r.Checked)
                {
                    foreach (SERadioButton other in _group)
                    {
                        other.Checked = false;
                    }
                }
                if (Clicked != null)
                {
                    Clicked(this, e);
                }
            };
        }

        /// <summary>
        /// Checking this button unchecks other. The link is one way: callers group each button
        /// with every other one.
        /// </summary>
        public void GroupedWith(SERadioButton other)
        {
            _group.Add(other);
        }

        public bool Checked
        {
            get { return (_innerControl as RadioButton).Checked; }
            set { (_innerControl as RadioButton).Checked = value; }
        }

        public string Text
        {
            set { (_innerControl as RadioButton).Text = value; }
        }

        public bool AutoSize
        {
            set { (_innerControl as RadioButton).AutoSize = value; }
        }

        public event EventHandler Clicked;
    }
}
