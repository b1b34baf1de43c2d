/*
 * Edits an int property by offering named choices in a combo box. Each ChoiceItem pairs a display
 * name (and icon) with the integer ID that is actually stored. The constructor fills the combo and
 * selects the entry whose ID matches the current value. Picking an entry maps its name back to an
 * ID and writes it through SEAttributeReflection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SEForms.Forms;
using System.Drawing;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
    class IntComboEditor : BaseEditor
    {
        public const int ID = 5;
        private SELabel _name = new SELabel();
        private SEComboBox _value = new SEComboBox();
        /// <summary>
        /// Snapshot of item.Choices taken in the constructor and used by the selection handler to
        /// map a name back to its ID.
        /// </summary>
        private List<GalleNia.SEControls.SEPropertyGrid.SEPropertyItem.ChoiceItem> _choices;
        
        public IntComboEditor(GalleNia.SEControls.SEPropertyGrid.SEPropertyItem item)
            : base(item)
        {
            _name.Text = item.DisplayName + ":";
            int value = (int)SEAttributeReflection.GetValue(item.Object, item.Name);

            _choices = item.Choices;
            foreach (GalleNia.SEControls.SEPropertyGrid.SEPropertyItem.ChoiceItem cItem in item.Choices)
            {
                _value.AddItem(cItem.name, cItem.icon);
                // No break here, so if several choices share the stored ID the last one is
                // selected; if none matches, nothing is selected.
                if (cItem.ID == value)
                {
                    _value.SelectedItem = cItem.name;
                }
            }
            // The Clicked event acts as the selection-change signal. It is hooked after the loop,
            // so selecting the initial entry never runs the handler.
            _value.Clicked += new EventHandler(_value_SelectedValueChanged);

            Add(_name);
            Add(_value);
        }

        /// <summary>
        /// Looks up through _item.Choices rather than _choices and, like the constructor, leaves
        /// the selection untouched when no ID matches.
        /// </summary>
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
            Size = new Size(Size.Width, 25);
            _name.Location = new Point(x1, 8);
            _name.Size = new Size(w1, 15);

            _value.Location = new Point(x2, 5);
            _value.Size = new Size(w2, 15);
        }

        /// <summary>
        /// Returns the first choice whose name equals the selected text, so with duplicate names
        /// the first one's ID is stored.
        /// </summary>
        private void _value_SelectedValueChanged(object sender, EventArgs e)
        {
            foreach (GalleNia.SEControls.SEPropertyGrid.SEPropertyItem.ChoiceItem cItem in _choices)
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
