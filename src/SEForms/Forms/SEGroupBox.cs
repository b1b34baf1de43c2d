/*
 * Provides a transparent, double-buffered group box that other wrapper controls can be placed
 * into. Add moves the inner controls of an SEControl into the box, and ClearControls empties it
 * again.
 */
using System.Windows.Forms ;
using System.Drawing ;
using System.Drawing.Drawing2D ;

namespace SEForms.Forms
{
    internal class DBGroupBox : GroupBox
    {
        public DBGroupBox()
        {
            // Double buffering paints into an off-screen buffer first, which keeps the frame and
            // its children from flickering while redrawn.
            DoubleBuffered = true;
        } 
    }

    public class
        SEGroupBox : SEControl
    {
        #region Constructors

        public SEGroupBox()
        {
            _innerControl = new DBGroupBox();
            (_innerControl as GroupBox).BackColor = System.Drawing.Color.Transparent;
        }

        #endregion

        #region Public Properties

        public string Text
        {
            get { return (_innerControl as GroupBox).Text; }
            set { (_innerControl as GroupBox).Text = value; }
        }

        public void Add(SEControl item)
        {
            // An SEControl can expose several inner controls, and each one is added. WinForms
            // takes a control out of its previous parent when it joins a new one.
            foreach ( Control c in item.InnerControls )
                (_innerControl as GroupBox).Controls.Add(c);
        }

        public void ClearControls()
        {
            (_innerControl as GroupBox).Controls.Clear();
        }

        #endregion

    }//class
}
