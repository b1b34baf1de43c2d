/*
 * Edits a font property in the property grid: a combo picks the font name and three push buttons
 * toggle bold, italic and underline. The value is a SETextImageObject.FontStruct, read and written
 * through SEAttributeReflection on the item's object. Each font choice carries a style mask in its
 * defaultDuration field, read as FontStyle bits. foundBestStyle trims the style to what that mask
 * permits, setColor mirrors the style on the buttons, and updateAvailableStyle enables only the
 * permitted buttons. Every user change rebuilds the style, trims it, refreshes the buttons and
 * writes the whole struct back.
 */
using System;

using System.Drawing;
using System.Windows.Forms;

using GalleNia.DataHandling.Objects;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
    class FontEditor : BaseEditor
    {
        public const int ID = 23;

        /// <summary>
        /// Local copy of the edited struct; changes reach the object only when it is passed to
        /// SEAttributeReflection.SetValue.
        /// </summary>
        private SETextImageObject.FontStruct _value;

        private SEForms.Forms.SEPushButton _bold = new SEForms.Forms.SEPushButton();
        private SEForms.Forms.SEPushButton _italic = new SEForms.Forms.SEPushButton();
        private SEForms.Forms.SEPushButton _underline = new SEForms.Forms.SEPushButton();
        private SEForms.Forms.SELabel _name = new SEForms.Forms.SELabel();
        private SEForms.Forms.SEComboBox _valueCombo = new SEForms.Forms.SEComboBox();

        public FontEditor(SEPropertyItem item)
            : base(item)
        {
            _name.Text = item.DisplayName + ":";

            _value = (SETextImageObject.FontStruct)SEAttributeReflection.GetValue(item.Object, item.Name);

            // Combo items are added in the same order as item.Choices, so a combo SelectedIndex is
            // also an index into Choices, which updateAvailableStyle and foundBestStyle rely on.
            foreach (SEPropertyItem.ChoiceItem ci in item.Choices)
            {
                _valueCombo.AddItem(ci.name, ci.icon);
                if (ci.name == _value._font)
                    _valueCombo.SelectedItem = ci.name;
            }
            // Trimmed after the font is selected, because foundBestStyle reads its SelectedIndex.
            _value._availableStyle = foundBestStyle(_value._availableStyle);
            _valueCombo.Clicked += new EventHandler(_value_SelectedValueChanged);

            _bold.SquareButton = true;
            _italic.SquareButton = true;
            _underline.SquareButton = true;

            _bold.Image = GalleNia.Properties.Resources.bold1;
            _italic.Image = GalleNia.Properties.Resources.italic1;
            _underline.Image = GalleNia.Properties.Resources.underline1;

            _bold.Clicked += new EventHandler(_bold_Click);
            _italic.Clicked += new EventHandler(_italic_Click);
            _underline.Clicked += new EventHandler(_underline_Click);

            setColor(_value);

            Add(_bold); Add(_italic); Add(_underline);
            Add(_name);
            Add(_valueCombo);
        }

        /// <summary>
        /// Reloads the struct after the object changed elsewhere. The font is selected first so
        /// that foundBestStyle and updateAvailableStyle read the matching choice.
        /// </summary>
        public override void refreshValue()
        {
            _value = (SETextImageObject.FontStruct)SEAttributeReflection.GetValue(_item.Object, _item.Name);
            _valueCombo.SelectedItem = _value._font;
            _value._availableStyle = foundBestStyle(_value._availableStyle);
            setColor(_value);
            updateAvailableStyle();
        }

        /// <summary>
        /// x1 and w1 place the name label, and x2 and w2 the editor column. The three style buttons
        /// sit in a row at x2 with 35-unit steps, and the font combo below them spans w2.
        /// </summary>
        public override void SEInitLayout(int x1, int w1, int x2, int w2)
        {
            Size = new Size(Size.Width, dy(60));

            _bold.Size = new Size(dx(30), dy(25));
            _italic.Size = new Size(dx(30), dy(25));
            _underline.Size = new Size(dx(30), dy(25));

            _bold.Location = new Point(x2, dy(2));
            _italic.Location = new Point(x2 + dx(35), dy(2));
            _underline.Location = new Point(x2 + dx(70), dy(2));

            _name.Location = new Point(x1, dy(35));
            _name.Size = new Size(w1, dy(15));

            _valueCombo.Location = new Point(x2, dy(32));
            _valueCombo.Size = new Size(w2, dy(15));

        }

         private void _value_SelectedValueChanged(object sender, EventArgs e)
        {
            // The new font may not offer the current style, so the style is trimmed against the
            // newly selected choice before the struct is stored.
            _value._font = _valueCombo.SelectedItem;
            _value._availableStyle = foundBestStyle(_value._availableStyle);
            SEAttributeReflection.SetValue(_item.Object, _item.Name, _value);
            setColor(_value);
            updateAvailableStyle();
        }

        /// <summary>
        /// Enables each style button only when the selected choice's mask has that FontStyle bit;
        /// with no selection the buttons keep their state.
        /// </summary>
        private void updateAvailableStyle()
        {
            if (_valueCombo.SelectedIndex == -1)
                return;
            SEPropertyItem.ChoiceItem ci = _item.Choices[_valueCombo.SelectedIndex];

            _bold.Enabled = ((ci.defaultDuration & (int)FontStyle.Bold) != 0);
            _italic.Enabled = ((ci.defaultDuration & (int)FontStyle.Italic) != 0);
            _underline.Enabled = ((ci.defaultDuration & (int)FontStyle.Underline) != 0);
        }

        /// <summary>
        /// Returns s reduced to the bits the selected choice allows: each requested bold, italic or
        /// underline bit survives only if the mask has it. When the mask lacks bit 8, one style is
        /// forced on: the first allowed of bold, italic and underline. Other bits of s are dropped,
        /// and with no selection s is returned as is. For example, s = 3 with mask 6 gives 2, s = 0
        /// with mask 1 gives 1, and s = 0 with mask 9 stays 0.
        /// </summary>
        private int foundBestStyle(int s)
        {
            if (_valueCombo.SelectedIndex == -1)
                return s;
            SEPropertyItem.ChoiceItem ci = (SEPropertyItem.ChoiceItem)_item.Choices[_valueCombo.SelectedIndex];
            int style = ci.defaultDuration;
            bool canBeB = ((style & (int)FontStyle.Bold) != 0);
            bool canBeI = ((style & (int)FontStyle.Italic) != 0);
            bool canBeU = ((style & (int)FontStyle.Underline) != 0);
            bool isOK = ((style & 8) != 0);
            bool isB = ((s & (int)FontStyle.Bold) != 0);
            bool isI = ((s & (int)FontStyle.Italic) != 0);
            bool isU = ((s & (int)FontStyle.Underline) != 0);
            bool b, i, u;
            b = false; i = false; u = false;
            if (isB)
            {
                if (canBeB)
                    b = true;
            }
            if (isI)
            {
                if (canBeI)
                    i = true;
            }
            if (isU)
            {
                if (canBeU)
                    u = true;
            }
            if (!isOK)
            {
                if (canBeB)
                    b = true;
                else if (canBeI)
                    i = true;
                else if (canBeU)
                    u = true;
            }
            // FontStyle.Regular is 0 and Bold, Italic and Underline are 1, 2 and 4, so adding them
            // builds the same bit mask.
            int r = (int)FontStyle.Regular;
            if (b)
                r += (int)FontStyle.Bold;
            if (i)
                r += (int)FontStyle.Italic;
            if (u)
                r += (int)FontStyle.Underline;
            return r;
        }


        /// <summary>
        /// Clears all three buttons first, then pushes each one whose bit is set in the struct's
        /// style.
        /// </summary>
        private void setColor(SETextImageObject.FontStruct fs)
        {
            int s = fs._availableStyle;

            _bold.Pushed = false;
            _italic.Pushed = false;
            _underline.Pushed = false;

            if ((s & (int)FontStyle.Bold) != 0)
                _bold.Pushed = true;
            if ((s & (int)FontStyle.Italic) != 0)
                _italic.Pushed = true;
            if ((s & (int)FontStyle.Underline) != 0)
                _underline.Pushed = true;
        }

        /// <summary>
        /// Toggles the bold bit and rebuilds the style from the three flags, using 1, 2 and 4 for
        /// the FontStyle bits. The result is trimmed, so a click the font cannot honour leaves the
        /// button unpushed: on a font whose mask lacks bold, style 2 becomes 3 and is trimmed back
        /// to 2. The struct is then written back either way.
        /// </summary>
        private void _bold_Click(object sender, EventArgs e)
        {
            bool b = ((_value._availableStyle & (int)FontStyle.Bold) != 0);
            bool i = ((_value._availableStyle & (int)FontStyle.Italic) != 0);
            bool u = ((_value._availableStyle & (int)FontStyle.Underline) != 0);
            b = !b;
            _value._availableStyle = 0;
            if (b)
                _value._availableStyle += 1;
            if (i)
                _value._availableStyle += 2;
            if (u)
                _value._availableStyle += 4;
            _value._availableStyle = foundBestStyle(_value._availableStyle);
            setColor(_value);
            SEAttributeReflection.SetValue(_item.Object, _item.Name, _value);
        }
        /// <summary>
        /// Same steps as _bold_Click, with the italic bit toggled.
        /// </summary>
        private void _italic_Click(object sender, EventArgs e)
        {
            bool b = ((_value._availableStyle & (int)FontStyle.Bold) != 0);
            bool i = ((_value._availableStyle & (int)FontStyle.Italic) != 0);
            bool u = ((_value._availableStyle & (int)FontStyle.Underline) != 0);
            i = !i;
            _value._availableStyle = 0;
            if (b)
                _value._availableStyle += 1;
            if (i)
                _value._availableStyle += 2;
            if (u)
                _value._availableStyle += 4;
            _value._availableStyle = foundBestStyle(_value._availableStyle);
            setColor(_value);
            SEAttributeReflection.SetValue(_item.Object, _item.Name, _value);
        }
        /// <summary>
        /// Same steps as _bold_Click, with the underline bit toggled.
        /// </summary>
        private void _underline_Click(object sender, EventArgs e)
        {
            bool b = ((_value._availableStyle & (int)FontStyle.Bold) != 0);
            bool i = ((_value._availableStyle & (int)FontStyle.Italic) != 0);
            bool u = ((_value._availableStyle & (int)FontStyle.Underline) != 0);
            u = !u;
            _value._availableStyle = 0;
            if (b)
                _value._availableStyle += 1;
            if (i)
                _value._availableStyle += 2;
            if (u)
                _value._availableStyle += 4;
            _value._availableStyle = foundBestStyle(_value._availableStyle);
            setColor(_value);
            SEAttributeReflection.SetValue(_item.Object, _item.Name, _value);
        }
    }
}
