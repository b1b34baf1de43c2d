using System;
using System.Windows.Forms;
using System.Drawing;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
    public class ImageCombo : ComboBox
    {
        public ImageCombo()
        {
            this.DrawMode = DrawMode.OwnerDrawFixed; // enables owner draw
        }

        protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
        {

            e.DrawBackground(); // Draws the background of the drop-down according to the OS theme.
            e.DrawFocusRectangle(); // Draws the thin blue rectangle on the currently selected item.
            // Index -1 means no item is selected, so only the combo text is drawn.
            if (e.Index < 0)
            { // Combobox.Text will be shown when e.index is -1
                e.Graphics.DrawString(this.Text, e.Font, new SolidBrush(e.ForeColor), e.Bounds.Left, e.Bounds.Top);
            }
            else
            {
                // Every item must be a SEPropertyItem.ChoiceItem, or this cast throws.
                SEPropertyItem.ChoiceItem item = (SEPropertyItem.ChoiceItem)this.Items[e.Index];

                int xshift = 0;
                if (item.icon != null)
                {
                    e.Graphics.DrawImage(item.icon, e.Bounds.Left, e.Bounds.Top, 16, 16); // draws the image
                    // Text shifts by the icon's own width even though the icon is drawn at 16x16.
                    // A 24 px wide icon gives a 24 px shift.
                    xshift = item.icon.Width;
                }
                e.Graphics.DrawString(item.name, this.Font, new SolidBrush(Color.Black), e.Bounds.Left + xshift, e.Bounds.Top); // draws the text
            }
            base.OnDrawItem(e);
        }
    }
}
