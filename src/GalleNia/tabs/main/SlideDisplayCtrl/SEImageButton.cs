using System;
using System.Drawing;
using System.Windows.Forms;
using GalleNia.Properties;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    class SEImageButton : SEForms.Forms.SEPictureBox
    {
        /// <summary>
        /// State of button (for a two state button)
        /// </summary>
        private bool _value;

        /// <summary>
        /// Image to display when the button is in the value=true state
        /// </summary>
        private System.Drawing.Image _on;

        /// <summary>
        /// Image to display when button state is value=false
        /// </summary>
        private System.Drawing.Image _off;

        /// <summary>
        /// Image when state = true and the cursor has left the button
        /// </summary>
        private System.Drawing.Image _selected;

        private bool _canUnselect = true;
        public bool CanUnSelect
        {
            set { _canUnselect = value; }
        }

        /// <summary>
        /// Value of the state of the button
        /// </summary>
        public bool Value { 
            get { return _value; }
            set {
                _value = value;
                // The image changes here only when a selected image is set. Otherwise it waits for
                // the next mouse event.
                if (_selected != null)
                {
                    if (_value)
                        Image = _selected;
                    else
                        Image = _off;
                }
            } }


        /// <summary>
        /// Set the image once the button is selected (value == true)
        /// </summary>
        public Image OnImage
        {
            set
            {
                _on = value;
            }
        }

        /// <summary>
        /// The image to use when the button is not selected (value == false)
        /// </summary>
        public Image OffImage
        {
            set
            {
                _off = value;
                // Only the off image is applied immediately.
                Image = _off;
            }
        }

        /// <summary>
        /// The image when state is true and mouse is not over the button
        /// </summary>
        public Image SelectedImage
        {
            set
            {
                _selected = value;
            }
        }

        public SEImageButton()
        {
            Clicked += new EventHandler(SEPictureBox_Click);
            MouseEnter += new EventHandler(SEPictureBox_MouseEnter);
            MouseLeave += new EventHandler(SEPictureBox_MouseLeave);
            HandCursor = true;
        }
        private void SEPictureBox_MouseEnter(object sender, EventArgs e)
        {
            if (_selected != null)
            {
                // Without a selected image, this is a plain hover button: _on while over it, _off
                // otherwise, whatever the state.
                if (_value)
                    Image = _selected;
                else
                    Image = _on;
            }
            else
                Image = _on;
        }

        private void SEPictureBox_MouseLeave(object sender, EventArgs e)
        {
            if (_selected != null)
            {
                if (_value)
                    Image = _selected;
                else
                    Image = _off;
            }
            else
                Image = _off;
        }

        private void SEPictureBox_Click(object sender, EventArgs e)
        {
            // With CanUnSelect false, clicking a selected button does nothing, so only Value can
            // clear it.
            if (!_canUnselect && _value)
                return;
            _value = !_value;
            
            if (_selected != null)
            {
                // After a click that turns it off, the cursor is still over the button, so _on is
                // shown.
                if (_value)
                    Image = _selected;
                else
                    Image = _on;
            }
        }




    }
}
