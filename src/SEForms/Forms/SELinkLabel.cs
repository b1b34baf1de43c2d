/*
 * Wraps a link label that opens a stored URL when clicked. The Url property only keeps the
 * address, and the Click handler passes it to GeneralTool.OpenURL at click time, so a changed Url
 * takes effect on the next click. Alignment maps LEFT, RIGHT and CENTER to the middle row of
 * ContentAlignment.
 */
using System ;
using System.Windows.Forms ;
using System.Drawing ;

namespace SEForms.Forms
{
    public class
        SELinkLabel : SEControl
    {
        #region Fields
        private string _url;
        private Align _align;
        private bool _autoSize = true;
        #endregion

        #region Enums
        public enum Align
        {
            LEFT,
            RIGHT,
            CENTER
        }
        #endregion
        #region Constructors
        public SELinkLabel()
        {
            // Subscribes to Click, not LinkClicked. The handler ignores the event data and opens
            // whatever Url holds.
            _innerControl = new System.Windows.Forms.LinkLabel();
            (_innerControl as LinkLabel).AutoSize = true;
            (_innerControl as LinkLabel).BackColor = System.Drawing.Color.Transparent;
            (_innerControl as LinkLabel).Click += new EventHandler(SELinkLabel_Click);
        }
        #endregion

        #region Public Properties
        public Align Alignment
        {
            get { return _align; }
            set
            {
                _align = value;
                switch (_align)
                {
                    case Align.LEFT:
                        (_innerControl as LinkLabel).TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        break;
                    case Align.RIGHT:
                        (_innerControl as LinkLabel).TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                        break;
                    case Align.CENTER:
                        (_innerControl as LinkLabel).TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Reads _url when the click happens, not when the handler is attached.
        /// </summary>
        private void SELinkLabel_Click(object sender, EventArgs e)
        {
            GalleNia.GeneralTool.OpenURL(_url);
        }
        /// <summary>
        /// Plain storage: setting it neither changes the displayed text nor checks the address.
        /// </summary>
        public String Url
        {
            get
            {
                return _url;
            }
            set
            {
                _url = value;
            }
        }

        public Boolean AutoSize
        {
            get
            {
                return _autoSize;
            }
            set
            {
                (_innerControl as LinkLabel).AutoSize = value;
            }
        }

        /// <summary>
        /// The displayed text is independent of Url, so the label can show a caption other than the
        /// address it opens.
        /// </summary>
        public string Text
        {
            get { return (_innerControl as LinkLabel).Text; }
            set { (_innerControl as LinkLabel).Text = value; }
        }
        #endregion
    }//class
}
