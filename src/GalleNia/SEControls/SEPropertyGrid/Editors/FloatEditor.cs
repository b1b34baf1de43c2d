/*
 * A property-grid row for a float property. A numeric box with two decimal places and 0.1 steps is
 * loaded through SEAttributeReflection and writes the value back as a float on every change.
 */
using System;
using SEForms.Forms;
using SEForms;
using System.Windows.Forms;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
    class FloatEditor : BaseEditor
    {
        public const int ID = 7;

        SELabel _name = new SELabel();
        SENumericUpDown _value = new SENumericUpDown();

        public FloatEditor(SEPropertyItem item)
            : base(item)
        {
            _name.Text = item.DisplayName + ":";

            // Unboxing to float requires the property to hold exactly a float. A boxed double or
            // int would throw InvalidCastException.
            float val = (float)SEAttributeReflection.GetValue(item.Object, item.Name);
            _value.Value = val;
            _value.DecimalPlaces = 2;
            _value.Increment = 0.1F;
            _value.Changed += new EventHandler(_value_ValueChanged);

            Add(_name);
            Add(_value);
        }

        /// <summary>
        /// Key events are requested only while the numeric box has focus.
        /// </summary>
        public override bool NeedKeyEvents
        {
            get
            {
                return _value.Focused;
            }
        }

        public override void refreshValue()
        {
            float val = (float)SEAttributeReflection.GetValue(_item.Object, _item.Name);
            _value.Value = val;
        }

        /// <summary>
        /// The row height is dy(25), and the y offsets 8 and 5 are unscaled.
        /// </summary>
        public override void SEInitLayout(int x1, int w1, int x2, int w2)
        {
            this.Size = new System.Drawing.Size(Size.Width, dy(25));
            _name.Location = new System.Drawing.Point(x1, 8);
            _name.Size = new System.Drawing.Size(w1, dy(15));

            _value.Location = new System.Drawing.Point(x2, 5);
            _value.Size = new System.Drawing.Size(w2, dy(15));

        }

        private void _value_ValueChanged(object sender, EventArgs e)
        {
            SEAttributeReflection.SetValue(_item.Object,
                _item.Name, (float)_value.Value);
        }
    }
}
