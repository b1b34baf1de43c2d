/*
 * Wraps a WinForms Button and republishes its Click as a Clicked event, whose handlers sit in a
 * private delegate field. Each constructor builds the inner button. The property setters push
 * values straight onto it, so the button holds all visible state and the wrapper keeps only the
 * handler list.
 */
using System ;
using System.Windows.Forms ;
using System.Drawing ;
using System.Runtime.CompilerServices;

namespace SEForms.Forms
{
    public class
        SEButton : SEControl
    {
        #region Events

        private EventHandler _onClicked ;

        #endregion

        #region Constructors

        /// <summary>
        /// The anonymous handler reads _onClicked at click time, so handlers added to Clicked after
        /// construction are still called. With no handler registered, a click does nothing.
        /// </summary>
        public SEButton()
        {
            _innerControl = new System.Windows.Forms.Button();
            (_innerControl as Button).Click +=
                delegate( object sender, EventArgs e )
                {
                    if (_onClicked != null)
                    {
                        _onClicked(sender, e);
                    }
                }
            ;
        }

        // The delegate can be removed with this constructor!
        public SEButton(bool callDelegate)
        {
            _innerControl = new System.Windows.Forms.Button();
            // With false, the inner Click is never hooked, so Clicked handlers never run for this
            // button even though they can still be added.
            if (callDelegate)
            {
                (_innerControl as Button).Click +=
                    delegate(object sender, EventArgs e)
                    {
                        if (_onClicked != null)
                        {
                            _onClicked(sender, e);
                        }
                    }
                ;
            }
        }
        #endregion

        #region Public Properties

        public Image Image
        {
            // Setting an image also fixes the layout, with the image at the left edge and the text
            // at the right. SetImageAlternateLayout moves the text to the centre instead.
            set
            {
                    (_innerControl as Button).Image = value;
                    (_innerControl as Button).ImageAlign = ContentAlignment.MiddleLeft;
                    (_innerControl as Button).TextAlign = ContentAlignment.MiddleRight;
            }
        }

        public void SetImageAlternateLayout()
        {
            (_innerControl as Button).ImageAlign = ContentAlignment.MiddleLeft;
            (_innerControl as Button).TextAlign = ContentAlignment.MiddleCenter;
        }

        public string Text
        {
            get { return (_innerControl as Button).Text; }
            set { (_innerControl as Button).Text = value; }
        }

        public Color BackColor
        {
            set
            {
                (_innerControl as Button).BackColor = value;
            }
        }

        public bool Skinned
        {
            set
            {
                // Only true applies the skin background, popup flat style and skin text color.
                // Setting false leaves the button's current look unchanged.
                if (value)
                {
                    (_innerControl as Button).BackgroundImage = GalleNia.SESkin.ToolbarBGImage;
                    (_innerControl as Button).FlatStyle = FlatStyle.Popup;
                    (_innerControl as Button).ForeColor = GalleNia.SESkin.TextColor;
                }
            }
        }

        public Boolean AutoSize
        {
            set {; }
        }

        public Boolean SquareButton
        {
            set {; }
        }

        #endregion
        #region Events
        public event EventHandler Clicked
        {
            // Synchronized locks on this instance, so handlers added and removed from different
            // threads do not lose updates to the combined delegate.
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
