/*
 * List box that draws each entry itself, as an optional icon followed by its name, for items that
 * are SEPropertyItem.ChoiceItem values.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
    public class ImageListBox : ListBox
    {
        public ImageListBox()
            : base()
        {
            // OnDrawItem only runs for owner-drawn lists, so without this mode the icon and name
            // drawing below would never be used.
            this.DrawMode = DrawMode.OwnerDrawFixed;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            e.DrawFocusRectangle();
            // A negative index means there is no item to paint, so the control's Text is drawn
            // instead.
            if (e.Index < 0)
                e.Graphics.DrawString(
                    this.Text,
                    e.Font,
                    new SolidBrush(e.ForeColor),
                    e.Bounds.Left,
                    e.Bounds.Top);
            else
            {
                SEPropertyItem.ChoiceItem item =
                    (SEPropertyItem.ChoiceItem)Items[e.Index];
                int txtleft = 0;
                if (item.icon != null)
                {
                    // The icon is always squeezed into an 18x11 box, but the text is shifted by
                    // the icon's real width, e.g. a 16-pixel-wide icon puts the name 16 pixels in.
                    e.Graphics.DrawImage(item.icon,
                        new Rectangle(e.Bounds.Left + 1, e.Bounds.Top + 1, 18, 11));
                    txtleft += item.icon.Width;
                }
                e.Graphics.DrawString(
                    item.name,
                    this.Font,
                    new SolidBrush(Color.Black),
                    e.Bounds.Left + txtleft,
                    e.Bounds.Top);
            }
            base.OnDrawItem(e);
        }

    }
}
