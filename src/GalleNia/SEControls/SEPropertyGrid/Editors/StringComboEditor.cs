/*
 * Edits a string property by picking one of the item's choice names in a combo box. The chosen
 * name itself is stored, and the current value is matched by name to select an entry.
 */
using System;
using System.Windows.Forms;
using SEForms.Forms;
using System.Drawing;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
    class StringComboEditor : BaseEditor
    {
        public const int ID = 10;
        private SELabel _name = new SELabel();
        private SEComboBox _value = new SEComboBox();

        public StringComboEditor(GalleNia.SEControls.SEPropertyGrid.SEPropertyItem item)
            : base(item)
        {
            _name.Text = item.DisplayName + ":";
            string value = (string)SEAttributeReflection.GetValue(item.Object, item.Name);

            foreach (GalleNia.SEControls.SEPropertyGrid.SEPropertyItem.ChoiceItem cItem in item.Choices)
            {
                _value.AddItem(cItem.name, cItem.icon);
                // Entries are matched by their name against the stored string; with no match,
                // nothing is selected.
                if (cItem.name == value)
                {
                    _value.SelectedItem = cItem.name;
                }
            }
            _value.Clicked += new EventHandler(_value_SelectedValueChanged);

            Add(_name);
            Add(_value);
        }

        public override void refreshValue()
        {
            string value = (string)SEAttributeReflection.GetValue(_item.Object, _item.Name);
            // Assigns the stored string directly as the selection, without checking it against the
            // choice list.
            _value.SelectedItem = value;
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
            // Stores the selected name itself, so the property holds display text rather than an
            // ID.
            SEAttributeReflection.SetValue(_item.Object, _item.Name, _value.SelectedItem);
        }
    }
}
