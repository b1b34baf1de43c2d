/*
 * A property-grid row for an SEText2DObject.TGradient value, which pairs an on/off flag with a
 * color. A check box edits the flag and an SEColorControl edits the color, and every change writes
 * a fresh TGradient back through SEAttributeReflection. While the gradient is off, the preview is
 * disabled and shows Transparent, so _pc keeps the last real color for when it is switched on
 * again.
 */
using System;
using System.Windows.Forms;
using SEForms.Forms;
using SEForms;
using System.Drawing;
using GalleNia.DataHandling.Objects;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
    class GradientEditor : BaseEditor
    {
        public const int ID = 15;

        SELabel _name = new SELabel();
        SEColorControl _preview = new SEColorControl();
        SECheckBox _enabled = new SECheckBox();
        /// <summary>
        /// The last real gradient color. It stays black until the constructor loads it from the
        /// property.
        /// </summary>
        Color _pc = Color.Black;

        public GradientEditor(SEPropertyItem item) : base(item)
        {
            SEText2DObject.TGradient val = (SEText2DObject.TGradient)SEAttributeReflection.GetValue(item.Object, item.Name);
            _name.Text = item.DisplayName + ":";
            _enabled.Text = "";
            _enabled.Checked = val._enabled;
            _enabled.Clicked +=new EventHandler(_enabled_Click);
            _preview.Color = val._color;
            _pc = val._color;
            _preview.ColorChanged += new EventHandler(_choose_Click);
            Add(_name);
            Add(_enabled);
            Add(_preview);
            ColorEnabled(val._enabled);
        }

        /// <summary>
        /// dy(ID) and dx(ID) use ID's value of 15 as a plain size, giving a label dy(15) tall and a
        /// check box dx(15) wide, with the preview starting dx(17) to the right.
        /// </summary>
        public override void SEInitLayout(int x1, int w1, int x2, int w2)
        {
            this.Size = new System.Drawing.Size(Size.Width, dy(25));
            _name.Location = new System.Drawing.Point(x1, dy(5));
            _name.Size = new System.Drawing.Size(w1, dy(ID));
            _enabled.Location = new System.Drawing.Point(x2, dy(2));
            _enabled.Size = new System.Drawing.Size(dx(ID), dy(20));
            _preview.Location = new System.Drawing.Point(x2 + dx(17), dy(2));
            _preview.Size = new System.Drawing.Size(w2-dx(17), dy(20));
        }

        public override void refreshValue()
        {
            SEText2DObject.TGradient val = (SEText2DObject.TGradient)SEAttributeReflection.GetValue(_item.Object, _item.Name);
            _preview.Color = val._color;
            _enabled.Checked = val._enabled;
            _pc = val._color;
            ColorEnabled(val._enabled);
        }

        /// <summary>
        /// Disabling shows Transparent without touching _pc, so enabling again restores the earlier
        /// color.
        /// </summary>
        private void ColorEnabled(bool e)
        {
            _preview.Enabled = e;
            if (e == false)
                _preview.Color =Color.Transparent;
            else
                _preview.Color = _pc;
        }

        private void _choose_Click(object sender, EventArgs e)
        {
            // Always writes enabled as true along with the color just picked, and records that
            // color in _pc.
            SEText2DObject.TGradient val = new SEText2DObject.TGradient();
            val._enabled = true;
            val._color = _preview.Color;
            SEAttributeReflection.SetValue(_item.Object, _item.Name, val);
            _pc = val._color;
        }

        private void _enabled_Click(object sender, EventArgs e)
        {
            // Writes the check box state together with _pc rather than the preview's color, which
            // is Transparent while disabled. For example, unchecking and then checking a red
            // gradient keeps it red.
            SEText2DObject.TGradient val = new SEText2DObject.TGradient();
            val._enabled = _enabled.Checked;
            val._color = _pc;
            SEAttributeReflection.SetValue(_item.Object, _item.Name, val);
            ColorEnabled(val._enabled);
        }
    }
}
