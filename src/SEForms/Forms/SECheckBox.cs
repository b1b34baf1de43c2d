/*
 * Wraps a WinForms CheckBox, auto-sized with a transparent background, and forwards its Click as
 * Clicked. Checked, Text and AutoSize read and write the inner box directly.
 */
using System ;
using System.Windows.Forms ;
using System.Drawing ;
using System.Runtime.CompilerServices;

namespace SEForms.Forms
{
    public class
        SECheckBox : SEControl
    {
        #region Events

        private EventHandler _onClicked ;

        #endregion

        #region Constructors

        public SECheckBox()
        {
            // Clicked follows the inner Click rather than CheckedChanged, so setting Checked from
            // code raises no Clicked. On a user click the box toggles first, so the handler sees
            // the new state.
            _innerControl = new System.Windows.Forms.CheckBox();
            (_innerControl as CheckBox).AutoSize = true;
            (_innerControl as CheckBox).BackColor = System.Drawing.Color.Transparent;
            (_innerControl as CheckBox).Click +=
                delegate( object sender, EventArgs e )
                {
                    if (_onClicked != null)
                    {
                        _onClicked(sender, e);
                    }
                }
            ;
        }

        #endregion

        #region Public Properties

        public Boolean Checked
        {
            get { return (_innerControl as CheckBox).Checked; }
            set { (_innerControl as CheckBox).Checked = value; }
        }

        public string Text
        {
            get { return (_innerControl as CheckBox).Text; }
            set { (_innerControl as CheckBox).Text = value; }
        }

        public Boolean AutoSize
        {
            get { return (_innerControl as CheckBox).AutoSize; }
            set { (_innerControl as CheckBox).AutoSize = value; }
        }

        #endregion
        #region Events
        public event EventHandler Clicked
        {
            // Locks on this instance like the other wrappers' accessors, so concurrent subscribe
            // and unsubscribe calls do not lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _onClicked += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _onClicked -= value;
            }
        }

        #endregion
    }//class
}
