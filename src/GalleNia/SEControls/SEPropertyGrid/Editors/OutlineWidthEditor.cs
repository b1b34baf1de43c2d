/*
 * Edits an outline width property with a numeric spin box. _outlineWidth caches the width last
 * shown or written. For an SEImageObject using the SIMPLE_ANIM_1SHOT_PAUSE effect, the box is
 * disabled and the width is forced to 0 and written to the object. The editor listens to the image
 * object so OnAttributeChange can re-apply that rule. CleanUp removes the listener.
 */
using System;
using SEForms.Forms;
using System.Drawing;
using GalleNia.DataHandling;
using GalleNia.DataHandling.Objects;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
    class OutlineWidthEditor : BaseEditor, GalleNia.DataHandling.SEObjectListener
    {
        public const int ID = 16;
        private SELabel _name = new SELabel();
        private SENumericUpDown _value = new SENumericUpDown();
        /// <summary>
        /// Width last shown or written, restored into the box by OnAttributeChange before the pause
        /// rule is checked.
        /// </summary>
        private int _outlineWidth;

        public OutlineWidthEditor(GalleNia.SEControls.SEPropertyGrid.SEPropertyItem item)
            : base(item)
        {
            _name.Text = item.DisplayName + ":";
            _outlineWidth = (int)SEAttributeReflection.GetValue(item.Object, item.Name);
            _value.Value = _outlineWidth;

            _value.Changed += new EventHandler(_value_ValueChanged);

            Add(_name);
            Add(_value);

            _value.Enabled = true;
            if ((_item.Object is SEImageObject))
            {
                SEImageObject obj = _item.Object as SEImageObject;
                if (obj.AnimEffectID == (int)GeneralTool.AnimEffects.SIMPLE_ANIM_1SHOT_PAUSE)
                {
                    // Sets the box to 0, then calls the change handler directly (with null
                    // arguments) so both the object and _outlineWidth receive 0.
                    _value.Enabled = false;
                    _value.Value = 0;
                    _value_ValueChanged(null, null);
                }
                obj.SetListenerSpecial(this);
            }
        }

        /// <summary>
        /// Key events are claimed only while the spin box is focused.
        /// </summary>
        public override bool NeedKeyEvents { get { return _value.Focused; } }

        /// <summary>
        /// Re-enables and restores the cached width, then applies the pause rule again. After the
        /// rule has run once, the cache is already 0, e.g. width 3 becomes 0 and stays 0 when
        /// re-enabled.
        /// </summary>
        public void OnAttributeChange(SEObject obj)
        {
            _value.Enabled = true;
            _value.Value = _outlineWidth;
            if ((_item.Object is SEImageObject))
            {
                SEImageObject img = _item.Object as SEImageObject;
                if (img.AnimEffectID == (int)GeneralTool.AnimEffects.SIMPLE_ANIM_1SHOT_PAUSE)
                {
                    _value.Enabled = false;
                    _value.Value = 0;
                    _value_ValueChanged(null, null);
                }
            }
        }

        /// <summary>
        /// Undoes the constructor's SetListenerSpecial for image objects; other objects were never
        /// registered.
        /// </summary>
        public override void CleanUp()
        {
            if ((_item.Object is SEImageObject))
            {
                SEImageObject obj = _item.Object as SEImageObject;
                obj.RemoveListenerSpecial(this);
            }
        }

        public override void refreshValue()
        {
            // Re-reads the stored width into the cache before applying the pause rule, which may
            // then overwrite both with 0.
            _outlineWidth = (int)SEAttributeReflection.GetValue(_item.Object, _item.Name);
            _value.Value = _outlineWidth;

            _value.Enabled = true;
            if ((_item.Object is SEImageObject))
            {
                SEImageObject img = _item.Object as SEImageObject;
                if (img.AnimEffectID == (int)GeneralTool.AnimEffects.SIMPLE_ANIM_1SHOT_PAUSE)
                {
                    _value.Enabled = false;
                    _value.Value = 0;
                    _value_ValueChanged(null, null);
                }
            }
        }

        public override void SEInitLayout(int x1, int w1, int x2, int w2)
        {
            Size = new Size(Size.Width, dy(25));
            _name.Location = new Point(x1, 8);
            _name.Size = new Size(w1, dy(15));

            _value.Location = new Point(x2, 5);
            _value.Size = new Size(w2, dy(15));
        }

        /// <summary>
        /// The width is cast to int, cached and written on every change, including the direct calls
        /// from the pause rule.
        /// </summary>
        private void _value_ValueChanged(object sender, EventArgs e)
        {
            _outlineWidth = (int)_value.Value;
            SEAttributeReflection.SetValue(_item.Object, _item.Name, _outlineWidth);
        }
    }
}
