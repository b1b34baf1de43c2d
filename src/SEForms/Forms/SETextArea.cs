/*
 * Wraps a multi-line, word-wrapping WinForms TextBox as an SEControl and re-raises its TextChanged
 * event as Changed.
 */
using System;
using System.Windows.Forms;

namespace SEForms.Forms
{
    public class SETextArea : SEControl
    {
        //------------------------------ constructors -----------------------------
        public SETextArea()
        {
            _innerControl = new TextBox();
            ((TextBox)_innerControl).Multiline = true;
            ((TextBox)_innerControl).WordWrap = true;
            ((TextBox)_innerControl).TextChanged += new EventHandler(OnValueChange);
        }
        //------------------------------ properties -----------------------------
        public bool ReadOnly
        {
            set
            {
                ((TextBox)_innerControl).ReadOnly = value;
            }
        }
        public bool Scrollable
        {
            set
            {
                // Horizontal scrolling needs unwrapped lines, so turning scroll bars on also turns
                // word wrap off, and turning them off restores wrapping.
                if (value)
                {
                    ((TextBox)_innerControl).ScrollBars = ScrollBars.Both;
                    ((TextBox)_innerControl).WordWrap = false;
                }
                else
                {
                    ((TextBox)_innerControl).ScrollBars = ScrollBars.None;
                    ((TextBox)_innerControl).WordWrap = true;
                }
            }
        }
        public virtual string Text
        {
            get
            {
                return ((TextBox)_innerControl).Text;
            }
            set
            {
                ((TextBox)_innerControl).Text = value;
            }
        }
        //-----------------------------event handling -------------------------
        private void OnValueChange(System.Object sender, System.EventArgs e)
        {
            // Raised for every text change, including changes made through the Text setter; sender
            // is the inner TextBox, not this wrapper.
            if (Changed != null)
            {
                Changed(sender, e);
            }
        }

        public event EventHandler Changed;
    }
}
