/*
 * Property editor for a click target. A combo box selects the target, and a "..." button opens a
 * settings dialog for any target other than the first. The value is read and written on the edited
 * object through SEAttributeReflection.
 */
using System;
using GalleNia.DataHandling;
using GalleNia.Properties;
using System.Drawing;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
    class ClickEditor : BaseEditor
    {
        public const int ID = 22;

        SEForms.Forms.SELabel        _name = new SEForms.Forms.SELabel();
        SEForms.Forms.SEComboBox     _value = new SEForms.Forms.SEComboBox();
        SEForms.Forms.SEButton       _prop = new SEForms.Forms.SEButton();
        
        public ClickEditor(SEPropertyItem item) : base(item)
        {
            _value.DropDownWidth = 200;
            _name.Text = item.DisplayName + ":";
            _prop.Text = "...";

            SEObject.TClick cval = (SEObject.TClick)SEAttributeReflection.GetValue(item.Object, item.Name);

            // Item order must match _target values 0 to 4, since SelectedIndex and _target are
            // copied into each other directly.
            _value.AddItem(Resources.ClickTargetNone);
            _value.AddItem(Resources.ClickTargetBlank);
            _value.AddItem(Resources.ClickTargetSelf);
            _value.AddItem(Resources.ClickTargetJavascript);
            _value.AddItem(Resources.ClickTargetSlide);

            _value.SelectedIndex = cval._target;


            Add(_name);
            Add(_prop);
            Add(_value);

            _value.Clicked += new EventHandler(_value_SelectedValueChanged);
            _prop.Clicked += new EventHandler(_prop_Clicked);
            // The "..." button appears only when a target other than "none" (index 0) is chosen.
            _prop.Visible = (cval._target != 0);
        }

        public override void refreshValue()
        {
            SEObject.TClick cval = (SEObject.TClick)SEAttributeReflection.GetValue(_item.Object, _item.Name);
            _value.SelectedIndex = cval._target;            
            _prop.Visible = (cval._target != 0);
        }

        public override void SEInitLayout(int x1, int w1, int x2, int w2)
        {
            Size = new Size(Size.Width, dy(25));

            _name.Location = new Point(x1, dy(5));
            _name.Size = new Size(w1, dy(15));

            _value.Location = new Point(x2, dy(2));
            _value.Size = new Size(w2 - dx(32), dy(15));

            _prop.Location = new Point(x2 + w2 - dx(30), dy(2));
            _prop.Size = new Size(dx(30), dy(19));
        }

        /// <summary>
        /// Reads the current value, replaces only _target, writes it back and updates the button's
        /// visibility.
        /// </summary>
        private void _value_SelectedValueChanged(object sender, EventArgs e)
        {
            SEObject.TClick cval = (SEObject.TClick)SEAttributeReflection.GetValue(_item.Object, _item.Name);

            SEObject.TClick ret = cval;
            ret._target = _value.SelectedIndex;
            _prop.Visible = (ret._target != 0);
            SEAttributeReflection.SetValue(_item.Object, _item.Name, ret);
        }

        private void _prop_Clicked(object sender, EventArgs e)
        {
            SEObject.TClick cval = (SEObject.TClick)SEAttributeReflection.GetValue(_item.Object, _item.Name);
            ClickEditorSettingsDlg dlg = new ClickEditorSettingsDlg(cval);
            // The dialog's data is written back only when ShowModal returns true.
            if (dlg.ShowModal())
            {
                cval = dlg.getData();
                SEAttributeReflection.SetValue(_item.Object, _item.Name, cval);
            }
        }
    }
}
