/*
 * Edits a string property in a single-line text box. The box starts with the stored value's
 * ToString(), and each text change writes the text back to the object through
 * SEAttributeReflection.
 */
using System;
using SEForms.Forms;
using System.Drawing;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
    class StringEditor : BaseEditor
    {
        public const int ID = 1;
        private SELabel _name = new SELabel();
        private SETextBox _value = new SETextBox();

        public StringEditor(GalleNia.SEControls.SEPropertyGrid.SEPropertyItem item)
            : base(item)
        {
            _name.Text = item.DisplayName + ":";
            _value.Text = SEAttributeReflection.GetValue(item.Object, item.Name).ToString();

            _value.Changed += new EventHandler(_value_TextChanged);

            Add(_name);
            Add(_value);
        }

        /// <summary>
        /// Key events are claimed only while the text box is focused, so typing goes to it rather
        /// than the grid.
        /// </summary>
        public override bool NeedKeyEvents { get { return _value.Focused; } }

        public override void SEInitLayout(int x1, int w1, int x2, int w2)
        {
            Size = new Size(Size.Width, dy(30));
            _name.Location = new Point(x1, 8);
            _name.Size = new Size(w1, dy(15));

            _value.Location = new Point(x2, 5);
            _value.Size = new Size(w2, dy(15));
        }

        public override void refreshValue()
        {
            _value.Text = SEAttributeReflection.GetValue(_item.Object, _item.Name).ToString();
        }

        /// <summary>
        /// Writes the full text on every change event, so the object follows each keystroke.
        /// </summary>
        private void _value_TextChanged(object sender, EventArgs e)
        {
            SEAttributeReflection.SetValue(_item.Object, _item.Name, _value.Text);
        }
    }
}
