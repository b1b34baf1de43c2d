/*
 * A property-grid row that edits an int angle in a numeric box bounded from -360 to 360. It reads
 * the value through SEAttributeReflection and writes it back on every change.
 */
using System;
using System.Windows.Forms;
using SEForms.Forms;
using SEForms;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
    class AngleEditor : BaseEditor
    {
        public const int ID = 14;

        SELabel _name = new SELabel();
        SENumericUpDown _value = new SENumericUpDown();

        public AngleEditor(SEPropertyItem item) : base(item)
        {
            _name.Text = item.DisplayName + ":";
            _value.Min = -360;
            _value.Max = 360;
            // The cast requires the property to hold a boxed int.
            _value.Value = (int)SEAttributeReflection.GetValue(item.Object, item.Name);
            _value.Changed +=new EventHandler(_value_ValueChanged);
            Add(_name);
            Add(_value);
        }

        void _value_ValueChanged(object sender, EventArgs e)
        {
            SEAttributeReflection.SetValue(_item.Object, _item.Name, (int)_value.Value);
        }

        /// <summary>
        /// Follows the numeric box's focus, so key events are requested only while the box is being
        /// typed into.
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
            _value.Value = (int)SEAttributeReflection.GetValue(_item.Object, _item.Name);
        }

        /// <summary>
        /// The row height is dy(25). The y offsets 8 and 5 are used unscaled, while the heights go
        /// through dy.
        /// </summary>
        public override void SEInitLayout(int x1, int w1, int x2, int w2)
        {
            this.Size = new System.Drawing.Size(Size.Width, dy(25));
            _name.Location = new System.Drawing.Point(x1, 8);
            _name.Size = new System.Drawing.Size(w1, dy(15));
            _value.Location = new System.Drawing.Point(x2, 5);
            _value.Size = new System.Drawing.Size(w2, dy(15));
        }
    }
}
