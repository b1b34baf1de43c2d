/*
 * A property-grid row for a System.Drawing.Color property. An SEColorControl shows the current
 * color, and each ColorChanged event writes the control's color back through
 * SEAttributeReflection.
 */
using System;
using System.Windows.Forms;
using SEForms.Forms;
using SEForms;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
    class ColorEditor : BaseEditor
    {
        public const int ID = 3;
        
        SELabel _name = new SELabel();
        SEColorControl _preview = new SEColorControl();

        public override void refreshValue()
        {
            // The cast requires the property to hold a Color. The control is reloaded from the
            // current property value.
            _preview.Color = (System.Drawing.Color)SEAttributeReflection.GetValue(_item.Object, _item.Name);
        }

        public ColorEditor(SEPropertyItem item) : base(item)
        {
            _name.Text = item.DisplayName + ":";
            _preview.Color = (System.Drawing.Color)SEAttributeReflection.GetValue(item.Object, item.Name);
            _preview.ColorChanged += new EventHandler(_choose_Click);
            Add(_name);
            Add(_preview);
        }

        /// <summary>
        /// The row is dy(25) high, and the preview is dy(20) tall at x2, filling width w2.
        /// </summary>
        public override void SEInitLayout(int x1, int w1, int x2, int w2)
        {
            this.Size = new System.Drawing.Size(Size.Width, dy(25));
            _name.Location = new System.Drawing.Point(x1, dy(5));
            _name.Size = new System.Drawing.Size(w1, dy(15));
            _preview.Location = new System.Drawing.Point(x2, dy(2));
            _preview.Size = new System.Drawing.Size(w2, dy(20));
        }

        /// <summary>
        /// Runs on ColorChanged, not on a click, and writes the control's current Color to the
        /// property.
        /// </summary>
        private void _choose_Click(object sender, EventArgs e)
        {
            
            SEAttributeReflection.SetValue(_item.Object,
               _item.Name, _preview.Color);
        }
    }
}
