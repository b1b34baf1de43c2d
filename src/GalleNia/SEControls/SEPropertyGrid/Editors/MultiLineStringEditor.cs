/*
 * Edits a string property in a multi-line text area. The displayed text comes from the stored
 * value's ToString(), and each text change writes the whole text back to the object.
 */
using System;
using SEForms.Forms;
using System.Drawing;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
    class MultiLineStringEditor : BaseEditor
    {
        public const int ID = 12;
        private SELabel _name = new SELabel();
        private SETextArea _value = new SETextArea();

        public MultiLineStringEditor(GalleNia.SEControls.SEPropertyGrid.SEPropertyItem item)
            : base(item)
        {
            _name.Text = item.DisplayName + ":";
            _value.Text = SEAttributeReflection.GetValue(item.Object, item.Name).ToString();

            _value.Changed += new EventHandler(_value_TextChanged);

            Add(_name);
            Add(_value);
        }

        /// <summary>
        /// Key events are claimed only while the text area is focused, so typing and Enter stay in
        /// the text area instead of going to the grid.
        /// </summary>
        public override bool NeedKeyEvents
        {
            get
            {
                bool ret = _value.Focused;
                return ret;
            }
        }

        public override void SEInitLayout(int x1, int w1, int x2, int w2)
        {
            // A 75-high row leaves room for a 65-high text area that can show several lines.
            Size = new Size(Size.Width, dy(75));
            _name.Location = new Point(x1, dy(8));
            _name.Size = new Size(w1, dy(15));

            _value.Location = new Point(x2, dy(5));
            _value.Size = new Size(w2, dy(65));
        }

        public override void refreshValue()
        {
            _value.Text = SEAttributeReflection.GetValue(_item.Object, _item.Name).ToString();
        }

        /// <summary>
        /// The full text is written on every change event, not only when editing ends.
        /// </summary>
        private void _value_TextChanged(object sender, EventArgs e)
        {
            SEAttributeReflection.SetValue(_item.Object, _item.Name, _value.Text);
        }
    }
}
