/*
 * A property-grid row that edits a bool with a check box. The box is loaded from the property
 * through SEAttributeReflection and reloaded by refreshValue, and each click writes Checked back.
 */
using System;
using System.Windows.Forms;
using SEForms.Forms;
using SEForms;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
    class BoolEditor : BaseEditor
    {
        public const int ID = 4;

        SECheckBox _check = new SECheckBox();
        SELabel _name = new SELabel();

        /// <summary>
        /// Only mirrors the current property value into the box and writes nothing back. The cast
        /// requires the property to hold a bool.
        /// </summary>
        public override void refreshValue()
        {
            _check.Checked = (bool)SEAttributeReflection.GetValue(_item.Object, _item.Name);
        }

        public BoolEditor(SEPropertyItem item) : base(item)
        {
            _name.Text = item.DisplayName + ":";
            _check.Checked = (bool)SEAttributeReflection.GetValue(item.Object, item.Name);
            _check.Clicked += new EventHandler(_check_Click);
            Add(_name);
            Add(_check);
        }

        /// <summary>
        /// The row is dy(20) high, with the label at dy(5) and the check box at dy(2), both dy(15)
        /// tall.
        /// </summary>
        public override void SEInitLayout(int x1, int w1, int x2, int w2)
        {
            this.Size = new System.Drawing.Size(Size.Width, dy(20));
            _name.Location = new System.Drawing.Point(x1, dy(5));
            _name.Size = new System.Drawing.Size(w1, dy(15));
            _check.Location = new System.Drawing.Point(x2, dy(2));
            _check.Size = new System.Drawing.Size(w2, dy(15));
        }

        /// <summary>
        /// Writes the state as it reads after the click, so the property follows whatever Checked
        /// has become.
        /// </summary>
        private void _check_Click(object sender, EventArgs e)
        {
            SEAttributeReflection.SetValue(_item.Object, _item.Name, _check.Checked);
        }
    }
}
