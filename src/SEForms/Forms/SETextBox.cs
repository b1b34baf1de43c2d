/*
 * Wraps a single-line WinForms TextBox as an SEControl, optionally masking its input, and
 * re-raises TextChanged as Changed.
 */
using System;
using System.Windows.Forms;

namespace SEForms.Forms
{
    public class SETextBox : SEControl
    {
         //------------------------------ constructors -----------------------------
        public SETextBox()
        {
            _innerControl = new TextBox();
            ((TextBox)_innerControl).TextChanged += new EventHandler(OnValueChange);

        }
        public SETextBox(bool password)
        {
            _innerControl = new TextBox();
            ((TextBox)_innerControl).TextChanged += new EventHandler(OnValueChange); 
            // Password mode shows each typed character as '*'.
            if (password)
            {
                ((TextBox)_innerControl).PasswordChar = '*';
            }
        }
        //------------------------------ properties -----------------------------
        public bool ReadOnly
        {
            set
            {
                ((TextBox)_innerControl).ReadOnly = value;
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
            // Also fires when Text is set in code; sender is the inner TextBox, not this wrapper.
            if (Changed != null)
            {
                Changed(sender, e);
            }
        }

        public event EventHandler Changed;
    }
}
