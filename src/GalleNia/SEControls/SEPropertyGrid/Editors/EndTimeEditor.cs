/*
 * A property-grid row for an end time stored as int milliseconds. The numeric box shows seconds
 * with one decimal, and a check box stands for the value 0, which is shown as infinity. Loading
 * divides by 1000 and each edit multiplies back by 1000. Toggling the check box writes either 0 or
 * a default of 10000 ms, and disables or enables the box to match.
 */
using System;
using SEForms.Forms;
using SEForms;
using System.Windows.Forms;
using GalleNia.Tools;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
    class EndTimeEditor : BaseEditor
    {
        public const int ID = 9;

        SELabel _name = new SELabel();
        SELabel _unit = new SELabel();
        SECheckBox _infinite = new SECheckBox();
        SENumericUpDown _value = new SENumericUpDown();

        public EndTimeEditor(SEPropertyItem item)
            : base(item)
        {
            // The maximum is in seconds: 1000000 s maps to 1,000,000,000 ms, which still fits in
            // an int when written back.
            _value.Max = 1000000;
            _name.Text = item.DisplayName + ":";

            int val = (int)SEAttributeReflection.GetValue(item.Object, item.Name);
            // A stored 0 leaves the box at its own default value. Otherwise, for example, 2500 ms
            // is shown as 2.5.
            if (val != 0)
                _value.Value = (float)val / 1000;
            _value.DecimalPlaces = 1;
            _value.Increment = 1;
            _value.Min = 0;
            _value.Changed += new EventHandler(_value_ValueChanged);

            _infinite.Checked = (val == 0);
            _value.Enabled = !_infinite.Checked;
            _infinite.Text = Properties.Resources.Infinity;
            _infinite.Clicked += new EventHandler(_infinite_CheckedChanged);
            _unit.Text = "[sec.]";

            Add(_name);
            Add(_value);
            Add(_infinite);
            Add(_unit);
        }

        public override bool NeedKeyEvents
        {
            get
            {
                return _value.Focused;
            }
        }

        /// <summary>
        /// When the property is 0, the box keeps the last number it showed but is disabled.
        /// </summary>
        public override void refreshValue()
        {
            int val = (int)SEAttributeReflection.GetValue(_item.Object, _item.Name);
            if (val != 0)
                _value.Value = (float)val / 1000;
            _infinite.Checked = (val == 0);
            _value.Enabled = !_infinite.Checked;
        }

        /// <summary>
        /// The box is w2 minus dx(105) wide, which leaves room to its right for the check box
        /// (starting at w2 minus dx(100), dx(60) wide) and for the unit label (starting at w2 minus
        /// dx(40)).
        /// </summary>
        public override void SEInitLayout(int x1, int w1, int x2, int w2)
        {
            this.Size = new System.Drawing.Size(Size.Width, dy(30));
            _name.Location = new System.Drawing.Point(x1, 8);
            _name.Size = new System.Drawing.Size(w1, dy(15));

            _value.Location = new System.Drawing.Point(x2, 5);
            _value.Size = new System.Drawing.Size(w2-dx(105), dy(15));

            _infinite.Location = new System.Drawing.Point(x2 + w2 - dx(100), 8);
            _infinite.Size = new System.Drawing.Size(dx(60), dy(20));
            _unit.Location = new System.Drawing.Point(x2 + w2 - dx(40), 8);
            _unit.Size = new System.Drawing.Size(dx(35), dy(15));

        }

        private void _infinite_CheckedChanged(object sender, EventArgs e)
        {
            if (_infinite.Checked)
            {
                SEAttributeReflection.SetValue(_item.Object,
                _item.Name, 0);
                _value.Value = 0;
                _value.Enabled = false;
            }
            else
            {
                // Leaving infinity stores 10000 ms and shows 10, the same amount in seconds, so
                // the box and the property agree.
                SEAttributeReflection.SetValue(_item.Object,
                _item.Name, 10000);
                _value.Value = 10;
                _value.Enabled = true;
            }
        }

        private void _value_ValueChanged(object sender, EventArgs e)
        {
            // The cast truncates, so 2.5 s becomes 2500 ms.
            SEAttributeReflection.SetValue(_item.Object,
                _item.Name, (int)(_value.Value * 1000));
        }
    }
}
