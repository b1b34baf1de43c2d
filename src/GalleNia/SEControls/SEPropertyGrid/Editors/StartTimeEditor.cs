/*
 * Edits an object's start offset, stored as one int with two meanings. A value of 0 or more is a
 * delay in milliseconds, shown in seconds with one decimal, e.g. 2500 shows 2.5. A negative value
 * means "start on click", and -value - 1 is the zero-based position in the click order, e.g. -1 is
 * first and -3 is third. Two grouped radio buttons switch between the delay spin box and the order
 * combo. The combo lists 1..N, where N is the number of objects on the selected slide with a
 * negative StartOffset.
 */
using System;
using SEForms.Forms;
using System.Drawing;
using GalleNia.DataHandling;
using GalleNia.DataHandling.Objects;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
    class StartTimeEditor : BaseEditor
    {
        public const int ID = 8;
        private SELabel _name = new SELabel();
        private SELabel _unit = new SELabel();
        private SENumericUpDown _value = new SENumericUpDown();
        private SEComboBox _order = new SEComboBox();
        private SELabel _orderLabel = new SELabel();
        private SERadioButton _delayRadio = new SERadioButton();
        private SERadioButton _clickRadio = new SERadioButton();

        public StartTimeEditor(GalleNia.SEControls.SEPropertyGrid.SEPropertyItem item)
            : base(item)
        {
            int value = (int)SEAttributeReflection.GetValue(item.Object, item.Name);

            // Upper bound for the delay in seconds as shown in the spin box; stored values are
            // milliseconds.
            _value.Max = 1000000;
            if (value < 0)
            {
                _value.Enabled = false;
                _order.Enabled = true;
                _value.Value = 0;
                updateOrderCombo();
                // Turns the stored negative value into a combo index, e.g. -2 gives index 1.
                int number = -value - 1;
                // An index beyond the list selects the last entry and rewrites the value to
                // -count. Example: 2 entries and a stored -5 give index 4, so index 1 is selected
                // and -2 is stored. With 0 entries this selects -1 and stores 0.
                if (_order.NumberItems > number)
                {
                    _order.SelectedIndex = number;
                }
                else
                {
                    _order.SelectedIndex = _order.NumberItems - 1;
                    int val = -_order.NumberItems;
                    SEAttributeReflection.SetValue(_item.Object, _item.Name, val);
                }
                _clickRadio.Checked = true;
            }
            else
            {
                _value.Enabled = true;
                _order.Enabled = false;
                updateOrderCombo();
                // Milliseconds to seconds, e.g. 1500 shows 1.5.
                _value.Value = value / 1000.0f;
                _delayRadio.Checked = true;
            }
            _value.DecimalPlaces = 1;
            _value.Increment = 1;

            _value.Changed += new EventHandler(_value_ValueChanged);
            _order.Clicked += new EventHandler(_order_ValueChanged);
            _delayRadio.Clicked += new EventHandler(_radio_ValueChanged);
            _clickRadio.Clicked += new EventHandler(_radio_ValueChanged);

            // Grouping is set in both directions so checking either radio unchecks the other.
            _delayRadio.GroupedWith(_clickRadio);
            _clickRadio.GroupedWith(_delayRadio);

            _unit.Text = "[sec.]";
            _name.Text = Properties.Resources.DelayPropertiesTime;
            _clickRadio.Text = Properties.Resources.DelayPropertiesClick;
            _orderLabel.Text = Properties.Resources.DelayPropertiesOrder;
            // The delay radio carries the property's display name, while _name shows the time
            // label resource.
            _delayRadio.Text = item.DisplayName + ":";

            Add(_name);
            Add(_value);
            Add(_unit);
            Add(_delayRadio);
            Add(_clickRadio);
            Add(_order);
            Add(_orderLabel);
        }

        public override bool NeedKeyEvents { get { return _value.Focused; } }

        public override void refreshValue()

        {
            // Same decoding as the constructor, but the index is clamped into [0, count-1] without
            // writing back. With no entries, nothing is selected.
            int value = (int)SEAttributeReflection.GetValue(_item.Object, _item.Name);
            if (value < 0)
            {
                _value.Enabled = false;
                _order.Enabled = true;
                _value.Value = 0;
                updateOrderCombo();
                int number = -value - 1;
                if (_order.NumberItems > 0)
                {
                    if (number < 0) number = 0;
                    if (number >= _order.NumberItems) number = _order.NumberItems - 1;
                    _order.SelectedIndex = number;
                }
                _clickRadio.Checked = true;
            }
            else
            {
                _value.Enabled = true;
                _order.Enabled = false;
                updateOrderCombo();
                _value.Value = value / 1000.0f;
                _delayRadio.Checked = true;
            }
        }

        public override void SEInitLayout(int x1, int w1, int x2, int w2)
        {
            Size = new Size(Size.Width, dy(50));
            _name.Location = new Point(x1, dy(5));
            _name.Size = new Size(w1 - dx(20), dy(15));

            _delayRadio.Location = new Point(x2 - dx(20), dy(2));
            _delayRadio.Size = new Size(w2 - dx(110) + dx(20), dy(20));
            _value.Location = new Point(x2 + w2 - dx(105), dy(2));
            _value.Size = new Size(dx(60), dy(15));
            _unit.Location = new Point(x2 + w2 - dx(40), dy(2));
            _unit.Size = new Size(dx(40), dy(15));

            _clickRadio.Location = new Point(x2 - dx(20), dy(27));
            _clickRadio.Size = new Size(w2 - dx(110) + dx(20), dy(20));
            _order.Location = new Point(x2 + w2 - dx(105), dy(27));
            _order.Size = new Size(dx(60), dy(15));
            _orderLabel.Location = new Point(x2 + w2 - dx(45), dy(27));
            _orderLabel.Size = new Size(dx(45), dy(15));
        }

        /// <summary>
        /// Seconds back to milliseconds, truncated to int, e.g. 2.5 stores 2500.
        /// </summary>
        private void _value_ValueChanged(object sender, EventArgs e)
        {
            SEAttributeReflection.SetValue(_item.Object, _item.Name, (int)(_value.Value * 1000.0f));
        }
        private void _order_ValueChanged(object sender, EventArgs e)
        {
            // Encodes the combo position, e.g. index 0 stores -1 and index 2 stores -3.
            int val = -(_order.SelectedIndex + 1);
            SEAttributeReflection.SetValue(_item.Object, _item.Name, val);
        }
        private void _radio_ValueChanged(object sender, EventArgs e)
        {
            // Only events from the delay radio continue. Which branch runs then depends on
            // _clickRadio.Checked when that event arrives.
            if (sender.Equals(_clickRadio))
                return;
            if (_clickRadio.Checked)
            {
                _value.Enabled = false;
                _order.Enabled = true;
                _value.Value = 0;
                // Places this object after the click objects already counted, e.g. 2 existing ones
                // give -3 and then index 2 is selected.
                int val = -(getClickObjectNumberForCurrentSlide() + 1);
                SEAttributeReflection.SetValue(_item.Object, _item.Name, val);
                updateOrderCombo();
                _order.SelectedIndex = -val - 1;
            }
            else
            {
                _value.Enabled = true;
                _order.Enabled = false;
                _value.Value = 0;
                updateOrderCombo();
                // Switching to delay mode resets the stored offset to 0 ms.
                SEAttributeReflection.SetValue(_item.Object, _item.Name, 0);
            }
        }

        /// <summary>
        /// Rebuilds the combo with the labels "1".."num", e.g. num 3 gives "1", "2", "3". Zero or
        /// fewer leaves it empty.
        /// </summary>
        private void updateOrderCombo()
        {
            int num = getClickObjectNumberForCurrentSlide();
            _order.ClearItems();
            if (num > 0)
                for (int i = 1; i <= num; i++)
                    _order.AddItem(i.ToString());
        }

        /// <summary>
        /// Counts objects on the selected slide whose StartOffset is negative, i.e. click-started
        /// ones, matching by the slide's ID found from the MainForm selection index.
        /// </summary>
        private int getClickObjectNumberForCurrentSlide()
        {
            int number = MainForm.Instance().GetSelectedSlide();
            int result = 0;
            int slideID = MainForm.Instance().getCurrentDoc().Slides[number].ID;
            foreach (SEObject obj in MainForm.Instance().getCurrentDoc().Objects)
            {
                if (obj.SlideID == slideID && obj.StartOffset < 0)
                    result++;
            }
            return result;
        }
    }
}
