/*
 * Shows a color as the back color of a clickable button. A click opens a full color dialog seeded
 * with that color and with the custom colors from the last accepted dialog. Accepting writes the
 * chosen color back to the button and raises ColorChanged, while cancelling changes nothing. The
 * custom color set is static, so every instance in the process shares it.
 */
using System ;
using System.Windows.Forms ;
using System.Drawing ;
using System.Runtime.CompilerServices;

namespace SEForms.Forms
{
    public class SEColorControl : SEControl
    {
        /// <summary>
        /// Null until a dialog is first accepted; after that it holds the custom colors from the
        /// most recent accepted dialog in any instance.
        /// </summary>
        static private int [] _customColors ;
        #region Events

        private EventHandler _onColorChanged ;

        #endregion

        #region Constructors

        public SEColorControl()
        {
            _innerControl = new System.Windows.Forms.Button();
            (_innerControl as Button).Cursor = Cursors.Hand;
            (_innerControl as Button).Click +=
                delegate(object sender, EventArgs e)
                {
                    ColorDialog cd = new ColorDialog();
                    cd.FullOpen = true;
                    cd.SolidColorOnly = true;
                    cd.AnyColor = true;
                    cd.Color = (_innerControl as Button).BackColor;
                    cd.CustomColors = _customColors;
                    // Only OK updates the color and the custom set and raises the event; the
                    // event's sender is the inner button.
                    if (cd.ShowDialog() == DialogResult.OK)
                    {
                        (_innerControl as Button).BackColor = cd.Color;
                        _customColors = cd.CustomColors; // Store for this application session only, not on disk
                        if (_onColorChanged != null)
                        {
                            _onColorChanged(sender, e);
                        }
                    }
                }
            ;
        }

        #endregion

        #region Public Properties

        public Color Color
        {
            // The button's back color is the only storage of the value, and setting Color from
            // code does not raise ColorChanged.
            get { return (_innerControl as Button).BackColor; }
            set { (_innerControl as Button).BackColor = value; }
        }

        #endregion
        #region Events
        public event EventHandler ColorChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _onColorChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _onColorChanged -= value;
            }
        }

        #endregion
    }//class
}
