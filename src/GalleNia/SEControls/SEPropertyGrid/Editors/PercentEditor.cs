/*
 * Edits an integer percentage property with a numeric spinner bounded to 0..100, reading and
 * writing the value on the item's object through SEAttributeReflection.
 */
using System;

using System.Drawing;
using System.Windows.Forms;

using GalleNia.DataHandling.Objects;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
    class PercentEditor : BaseEditor
    {
        public const int ID = 21;

        private SEForms.Forms.SELabel _name = new SEForms.Forms.SELabel();
        private SEForms.Forms.SENumericUpDown _value = new SEForms.Forms.SENumericUpDown();

        public PercentEditor(SEPropertyItem item)
            : base(item)
        {
            _name.Text = item.DisplayName + ":";
            _value.Max = 100;
            _value.Min = 0;
            // The initial value is loaded before the Changed handler is attached, so this load
            // cannot trigger a write back.
            _value.Value = (int)SEAttributeReflection.GetValue(item.Object, item.Name);
            _value.Changed += new EventHandler(_value_ValueChanged);

            Add(_name);
            Add(_value);
        }

        public override bool NeedKeyEvents
        {
            get
            {
                // True only while the spinner has focus.
                return _value.Focused;
            }
        }

        public override void refreshValue()
        {
            _value.Value = (int)SEAttributeReflection.GetValue(_item.Object, _item.Name);
        }

        public override void SEInitLayout(int x1, int w1, int x2, int w2)
        {
            Size = new Size(Size.Width, dy(25));
            // The label and spinner offsets 8 and 5 are used as given, unlike the heights.
            _name.Location = new Point(x1, 8);
            _name.Size = new Size(w1, dy(15));

            _value.Location = new Point(x2, 5);
            _value.Size = new Size(w2, dy(15));

        }

        /// <summary>
        /// Writes the spinner value back to the object as an int on each Changed event.
        /// </summary>
        private void _value_ValueChanged(object sender, EventArgs e)
        {
            SEAttributeReflection.SetValue(_item.Object, _item.Name, (int)_value.Value);
        }
    }
}
