/*
 * Edits an integer FontStyle mask with three push buttons for bold, italic and underline. The mask
 * is held in _value and is read from and written to the item's object through
 * SEAttributeReflection. setColor mirrors the mask on the buttons. Each click toggles one bit,
 * rebuilds the mask, refreshes the buttons and writes the value back at once, with no check of
 * which styles the font offers.
 */
using System;

using System.Drawing;
using System.Windows.Forms;

using GalleNia.DataHandling.Objects;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
    class TextStyleEditor : BaseEditor
    {
        public const int ID = 19;

        /// <summary>
        /// FontStyle bits; only bold, italic and underline are shown, and a click rebuilds the mask
        /// from those three alone.
        /// </summary>
        private int _value;

        private SEForms.Forms.SEPushButton _bold = new SEForms.Forms.SEPushButton();
        private SEForms.Forms.SEPushButton _italic = new SEForms.Forms.SEPushButton();
        private SEForms.Forms.SEPushButton _underline = new SEForms.Forms.SEPushButton();

        public TextStyleEditor(SEPropertyItem item)
            : base(item)
        {
            _bold.SquareButton = true;
            _italic.SquareButton = true;
            _underline.SquareButton = true;

            _bold.Image = GalleNia.Properties.Resources.bold1;
            _italic.Image = GalleNia.Properties.Resources.italic1;
            _underline.Image = GalleNia.Properties.Resources.underline1;

            _bold.Clicked += new EventHandler(_bold_Click);
            _italic.Clicked += new EventHandler(_italic_Click);
            _underline.Clicked += new EventHandler(_underline_Click);

            _value = (int)SEAttributeReflection.GetValue(item.Object, item.Name);
            setColor(_value);

            Add(_bold); Add(_italic); Add(_underline);
        }

        /// <summary>
        /// Clears all three buttons, then pushes each one whose bit is set in v; for example, v = 5
        /// pushes bold and underline.
        /// </summary>
        private void setColor(int v)
        {
            _bold.Pushed = false;
            _italic.Pushed = false;
            _underline.Pushed = false;

            if ((v & (int)FontStyle.Bold) != 0)
                _bold.Pushed = true;
            if ((v & (int)FontStyle.Italic) != 0)
                _italic.Pushed = true;
            if ((v & (int)FontStyle.Underline) != 0)
                _underline.Pushed = true;
        }

        /// <summary>
        /// Toggles bold and rebuilds the mask from the three flags with 1, 2 and 4, the FontStyle
        /// values for bold, italic and underline. Any other bit in _value is dropped: 6 becomes 7,
        /// and 8 becomes 1.
        /// </summary>
        private void _bold_Click(object sender, EventArgs e)
        {
            bool b = ((_value & (int)FontStyle.Bold) != 0);
            bool i = ((_value & (int)FontStyle.Italic) != 0);
            bool u = ((_value & (int)FontStyle.Underline) != 0);
            b = !b;
            _value = 0;
            if (b)
                _value += 1;
            if (i)
                _value += 2;
            if (u)
                _value += 4;
            setColor(_value);
            SEAttributeReflection.SetValue(_item.Object, _item.Name, _value);
        }
        /// <summary>
        /// Same as _bold_Click with the italic bit toggled; for example, 5 becomes 7.
        /// </summary>
        private void _italic_Click(object sender, EventArgs e)
        {
            bool b = ((_value & (int)FontStyle.Bold) != 0);
            bool i = ((_value & (int)FontStyle.Italic) != 0);
            bool u = ((_value & (int)FontStyle.Underline) != 0);
            i = !i;
            _value = 0;
            if (b)
                _value += 1;
            if (i)
                _value += 2;
            if (u)
                _value += 4;
            setColor(_value);
            SEAttributeReflection.SetValue(_item.Object, _item.Name, _value);
        }
        /// <summary>
        /// Same as _bold_Click with the underline bit toggled; for example, 7 becomes 3.
        /// </summary>
        private void _underline_Click(object sender, EventArgs e)
        {
            bool b = ((_value & (int)FontStyle.Bold) != 0);
            bool i = ((_value & (int)FontStyle.Italic) != 0);
            bool u = ((_value & (int)FontStyle.Underline) != 0);
            u = !u;
            _value = 0;
            if (b)
                _value += 1;
            if (i)
                _value += 2;
            if (u)
                _value += 4;
            setColor(_value);
            SEAttributeReflection.SetValue(_item.Object, _item.Name, _value);
        }

        /// <summary>
        /// Reloads the mask after the object changed elsewhere; nothing is written back.
        /// </summary>
        public override void refreshValue()
        {
            _value = (int)SEAttributeReflection.GetValue(_item.Object, _item.Name);
            setColor(_value);
        }

        /// <summary>
        /// Only the editor column is used: three buttons in a row from x2 at 35-unit steps, while
        /// x1, w1 and w2 are not read.
        /// </summary>
        public override void SEInitLayout(int x1, int w1, int x2, int w2)
        {
            Size = new Size(Size.Width, dy(30));

            _bold.Size = new Size(dx(30), dy(25));
            _italic.Size = new Size(dx(30), dy(25));
            _underline.Size = new Size(dx(30), dy(25));

            _bold.Location = new Point(x2, dy(2));
            _italic.Location = new Point(x2 + dx(35), dy(2));
            _underline.Location = new Point(x2 + dx(70), dy(2));

        }
    }
}
