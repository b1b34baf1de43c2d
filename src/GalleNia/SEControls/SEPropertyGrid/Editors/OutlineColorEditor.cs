/*
 * Edits an outline colour property with a colour control. For an SEImageObject whose animation
 * effect is SIMPLE_ANIM_1SHOT_PAUSE, the control is disabled and shows gray. _color keeps the real
 * colour while the gray is shown. The editor registers itself with the image object as a listener
 * so OnAttributeChange can re-check the effect when attributes change. CleanUp removes that
 * registration. Changing the colour writes it to the object and to _color.
 */
using System;
using SEForms.Forms;
using System.Drawing;
using GalleNia.DataHandling;
using GalleNia.DataHandling.Objects;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
    class OutlineColorEditor : BaseEditor, GalleNia.DataHandling.SEObjectListener
    {
        public const int ID = 17;
        private SELabel _name = new SELabel();
        private SEColorControl _preview = new SEColorControl();
        /// <summary>
        /// Last real colour; the control may display gray instead, so this is what gets restored
        /// when the control is re-enabled.
        /// </summary>
        private Color _color;

        public OutlineColorEditor(GalleNia.SEControls.SEPropertyGrid.SEPropertyItem item)
            : base(item)
        {
            _name.Text = item.DisplayName + ":";
            _color = (Color)SEAttributeReflection.GetValue(item.Object, item.Name);
            _preview.Color = _color;
            _preview.ColorChanged += new EventHandler(_choose_Click);

            Add(_name);
            Add(_preview);

            _preview.Enabled = true;
            // Only image objects get the gray-out rule and the listener registration; other
            // objects keep an always-enabled control.
            if ((_item.Object is SEImageObject))
            {
                SEImageObject obj = _item.Object as SEImageObject;
                if (obj.AnimEffectID == (int)GeneralTool.AnimEffects.SIMPLE_ANIM_1SHOT_PAUSE)
                {
                    _preview.Enabled = false;
                    _preview.Color = Color.Gray;
                }
                // Registers this editor so OnAttributeChange runs on attribute changes. CleanUp
                // must undo it when the editor goes away.
                obj.SetListenerSpecial(this);
            }
        }

        /// <summary>
        /// First restores the enabled state and real colour, then re-applies the gray-out if the
        /// pause effect is now set. This way switching the effect either way updates the control.
        /// </summary>
        public void OnAttributeChange(SEObject obj)
        {
            _preview.Enabled = true;
            _preview.Color = _color;
            if ((_item.Object is SEImageObject))
            {
                SEImageObject img = _item.Object as SEImageObject;
                if (img.AnimEffectID == (int)GeneralTool.AnimEffects.SIMPLE_ANIM_1SHOT_PAUSE)
                {
                    _preview.Enabled = false;
                    // Copies the colour just restored from _color before the preview turns gray,
                    // so _color is not replaced by gray.
                    _color = _preview.Color;
                    _preview.Color = Color.Gray;
                }
            }
        }

        /// <summary>
        /// Undoes the SetListenerSpecial call from the constructor for image objects; non-image
        /// objects were never registered, so nothing is removed.
        /// </summary>
        public override void CleanUp()
        {
            if ((_item.Object is SEImageObject))
            {
                SEImageObject obj = _item.Object as SEImageObject;
                obj.RemoveListenerSpecial(this);
            }
        }

        public override void SEInitLayout(int x1, int w1, int x2, int w2)
        {
            Size = new Size(Size.Width, dy(30));
            _name.Location = new Point(x1, 8);
            _name.Size = new Size(w1, dy(15));

            _preview.Location = new Point(x2, 5);
            // The colour control leaves dx(80) free at the right end of the value column.
            _preview.Size = new Size(w2 - dx(80), dy(20));
        }

        public override void refreshValue()
        {
            _color = (Color)SEAttributeReflection.GetValue(_item.Object, _item.Name);
            _preview.Color = _color;

            _preview.Enabled = true;
            if ((_item.Object is SEImageObject))
            {
                SEImageObject obj = _item.Object as SEImageObject;
                if (obj.AnimEffectID == (int)GeneralTool.AnimEffects.SIMPLE_ANIM_1SHOT_PAUSE)
                {
                    _preview.Enabled = false;
                    _preview.Color = Color.Gray;
                }
            }
        }

        /// <summary>
        /// Keeps _color in step with what was written so OnAttributeChange restores the latest
        /// choice.
        /// </summary>
        private void _choose_Click(object sender, EventArgs e)
        {
            SEAttributeReflection.SetValue(_item.Object, _item.Name, _preview.Color);
            _color = _preview.Color;
        }
    }
}
