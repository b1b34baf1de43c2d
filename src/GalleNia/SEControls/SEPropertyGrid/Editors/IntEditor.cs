/*
 * Edits an int property with a numeric spin box bounded by the item's Min and Max. Each change of
 * the spin box is written straight back to the object through SEAttributeReflection.
 */
using System;
using SEForms.Forms;
using System.Drawing;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
    class IntEditor : BaseEditor
    {
        public const int ID = 2;
        private SELabel _name = new SELabel();
        private SENumericUpDown _value = new SENumericUpDown();

        public IntEditor(GalleNia.SEControls.SEPropertyGrid.SEPropertyItem item)
            : base(item)
        {
            _name.Text = item.DisplayName + ":";
            _value.Max = item.Max;
            _value.Min = item.Min;
            // A stored value outside [Min, Max] is pulled into range for display only, e.g. Min 0,
            // Max 10 and a stored 15 show 10. The object itself is not changed here.
            int value = (int)SEAttributeReflection.GetValue(item.Object, item.Name);
            if (value > _value.Max) value = (int)_value.Max;
            if (value < _value.Min) value = (int)_value.Min;
            _value.Value = value;

            _value.Changed += new EventHandler(_value_ValueChanged);

            Add(_name);
            Add(_value);
        }

        /// <summary>
        /// Key events are requested only while the spin box has focus, so typing goes to it and not
        /// to the grid.
        /// </summary>
        public override bool NeedKeyEvents { get { return _value.Focused; } }

        public override void refreshValue()
        {
            // Unlike the constructor, this assigns the stored value without clamping it to Min and
            // Max.
            _value.Value = (int)SEAttributeReflection.GetValue(_item.Object, _item.Name);
        }

        public override void SEInitLayout(int x1, int w1, int x2, int w2)
        {
            Size = new Size(Size.Width, dy(25));
            _name.Location = new Point(x1, 8);
            _name.Size = new Size(w1, dy(15));

            _value.Location = new Point(x2, 5);
            _value.Size = new Size(w2, dy(15));
        }

        private void _value_ValueChanged(object sender, EventArgs e)
        {
            // The spin box value is cast to int before storing, dropping any fractional part.
            SEAttributeReflection.SetValue(_item.Object, _item.Name, (int)_value.Value);
        }
    }
}
