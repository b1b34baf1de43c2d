/*
 * Edits an int property through a combo box of named choices, storing the chosen entry's integer
 * ID. The choices are read from _item.Choices each time rather than cached.
 */
using System;
using System.Windows.Forms;
using SEForms.Forms;
using System.Drawing;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
    class IntListEditor : BaseEditor
    {
        public const int ID = 6;
        private SELabel _name = new SELabel();
        private SEComboBox _value = new SEComboBox();

        public IntListEditor(GalleNia.SEControls.SEPropertyGrid.SEPropertyItem item)
            : base(item)
        {
            _name.Text = item.DisplayName + ":";
            int value = (int)SEAttributeReflection.GetValue(item.Object, item.Name);

            foreach (GalleNia.SEControls.SEPropertyGrid.SEPropertyItem.ChoiceItem cItem in item.Choices)
            {
                _value.AddItem(cItem.name, cItem.icon);
                // Selection follows the last choice whose ID equals the stored value; with no
                // match, the combo is left without a selection.
                if (cItem.ID == value)
                {
                    _value.SelectedItem = cItem.name;
                }
            }

            Add(_name);
            Add(_value);

            // The handler is attached only after the initial selection is set, so that setup
            // selection never reaches it.
            _value.Clicked += new EventHandler(_value_SelectedValueChanged);
        }

        public override void refreshValue()
        {
            int value = (int)SEAttributeReflection.GetValue(_item.Object, _item.Name);
            foreach (GalleNia.SEControls.SEPropertyGrid.SEPropertyItem.ChoiceItem cItem in _item.Choices)
            {
                if (cItem.ID == value)
                {
                    _value.SelectedItem = cItem.name;
                }
            }
        }

        public override void SEInitLayout(int x1, int w1, int x2, int w2)
        {
            Size = new Size(Size.Width, dy(25));
            _name.Location = new Point(x1, dy(5));
            _name.Size = new Size(w1, dy(15));

            _value.Location = new Point(x2, dy(2));
            _value.Size = new Size(w2, dy(15));
        }

        private void _value_SelectedValueChanged(object sender, EventArgs e)
        {
            // Name-to-ID lookup stops at the first matching name, so duplicate names resolve to
            // the earliest choice's ID.
            foreach (GalleNia.SEControls.SEPropertyGrid.SEPropertyItem.ChoiceItem cItem in _item.Choices)
            {
                if (cItem.name == _value.SelectedItem)
                {
                    SEAttributeReflection.SetValue(_item.Object, _item.Name, cItem.ID);
                    break;
                }
            }
        }

    }
}
