/*
 * Gives a form the shared skin background image stretched to fit, with double buffering turned on.
 */
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Drawing2D;


namespace GalleNia
{
    public class SESkinForm : Form
    {
        public SESkinForm()
        {
            this.BackgroundImage = SESkin.BackgroundBGImage;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.DoubleBuffered = true;
        }
    }
}
