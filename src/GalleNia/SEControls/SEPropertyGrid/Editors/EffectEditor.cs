/*
 * An editor for a TEffect property offers a combo box of effect types. Choosing one copies that
 * choice's flags and default duration into the effect and writes it back through
 * SEAttributeReflection. EffectEditorSettingsDlg builds rows from those flags: duration or speed
 * when _useDuration, amplitude when _showAmplitude, and color when _showColor. Each shown row sits
 * 30 pixels below the previous one. The dialog's OK copies the values into its TEffect, which
 * _prop_Clicked then writes back.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using SEForms.Forms;
using static GalleNia.DataHandling.SEObject;
using GalleNia.Properties;
using GalleNia.DataHandling.Objects;
#endregion

namespace GalleNia.SEControls.SEPropertyGrid.Editors {
    class EffectEditorSettingsDlg : SEForm {

        #region member variables

        private SEButton _cancelButton;
        private SEButton _OkButton;
        private SELabel _labelDuration;
        private SELabel _labelSeconds;

        private SELabel _labelAmplitude;
        private SELabel _labelColor;

        private SELabel _labelPercent;

        private SENumericUpDown _valueDuration;
        private SENumericUpDown _valueAmplitude;
        private SEColorControl _valueColor;
        private SECheckBox _checkColor;

        /// <summary>
        /// The effect given to the constructor. The OK handler overwrites its _color, _amplitude,
        /// _customColor and _durationOrSpeed, and getEffect returns it.
        /// </summary>
        TEffect _effect;

        /// <summary>
        /// When true, a checkbox replaces the color label, and the color picker is enabled only
        /// while the box is checked. When false, the label shows and the picker stays enabled.
        /// </summary>
        private bool _customColor;

        #endregion

        public TEffect getEffect() {
            return _effect;
        }

        public EffectEditorSettingsDlg(TEffect effect, bool customColor)
            : base(320, 200, false, false, MainForm.Instance()) {
            _effect = effect;

            _customColor = customColor;

            InitializeComponent();
            SetText();
        }

        private void SetText() {
            _OkButton.Text = Resources.okLabel;
            _cancelButton.Text = Resources.cancelButton;
            Text = Resources.AdvancedSettingsTitle;

            // With _showAsSpeed, the field holds a 0 to 500 percentage that is stored unchanged.
            // Otherwise it holds 0 to 10 seconds with one decimal, stored in milliseconds: 1500
            // shows as 1.5, and 2.5 is saved as 2500.
            if (_effect._showAsSpeed) {
                _labelDuration.Text = Resources.SpeedLabel;
                _labelSeconds.Text = "[%]";
            }
            else {
                _labelDuration.Text = Resources.Duration;
                _labelSeconds.Text = Resources.SecondsLabel;
            }


            _labelAmplitude.Text = Resources.Amplitude;
            _labelColor.Text = Resources.ColorLabel;
            _labelPercent.Text = "[%]";
            _checkColor.Text = Resources.CustomColor;
        }


        /// <summary>
        /// initialize the component. set defaults that could not be set with designer
        /// </summary>
        private void InitializeComponent() {
            // create components
            _cancelButton = new SEButton();
            _OkButton = new SEButton();
            _labelDuration = new SELabel();
            _labelSeconds = new SELabel();

            _labelAmplitude = new SELabel();
            _labelColor = new SELabel();
            _labelPercent = new SELabel();


            _valueAmplitude = new SENumericUpDown();
            _valueDuration = new SENumericUpDown();
            _valueColor = new SEColorControl();
            _checkColor = new SECheckBox();



            //
            // _cancelButton
            // 
            _cancelButton.Location = new Point(210,170);
            _cancelButton.Size = new Size(100, 23);
            _cancelButton.Clicked += delegate {
                DialogClosedWithOk = false;
                Close();
            };
            //
            // _OkButton
            // 
            _OkButton.Location = new Point(100, 170);
            _OkButton.Size = new Size(100, 23);
            _OkButton.Clicked += delegate { 
                _effect._color = _valueColor.Color;
                _effect._amplitude = (int)_valueAmplitude.Value;
                _effect._customColor = _checkColor.Checked;
                if (_effect._showAsSpeed) {
                    _effect._durationOrSpeed = (int) _valueDuration.Value;
                }
                else {
                    _effect._durationOrSpeed = (int) (_valueDuration.Value*1000);
                }
                DialogClosedWithOk = true;
                Close(); 
            };
            int y = 30;
            if (_effect._useDuration) {
                _labelDuration.AutoSize = true;
                _labelDuration.Location = new Point(10, y);
                _labelDuration.Size = new Size(35, 13);
                if (_effect._showAsSpeed) {
                    _valueDuration.DecimalPlaces = 0;
                    _valueDuration.Min = 0f;
                    _valueDuration.Max = 500f;
                    _valueDuration.Value = _effect._durationOrSpeed;
                }
                else {
                    _valueDuration.DecimalPlaces = 1;
                    _valueDuration.Min = 0f;
                    _valueDuration.Max = 10f;
                    _valueDuration.Value = _effect._durationOrSpeed/1000f;
                }
                _valueDuration.Location = new Point(156, y);
                _valueDuration.Size = new Size(74, 22);

                _labelSeconds.AutoSize = true;
                _labelSeconds.Location = new Point(240, y);
                _labelSeconds.Size = new Size(35, 13);
                y += 30;
            }
            else {
                _labelDuration.Visible = false;
                _valueDuration.Visible = false;
                _labelSeconds.Visible = false;
            }

            if (_effect._showAmplitude) {
                    _labelAmplitude.AutoSize = true;
                    _labelAmplitude.Location = new Point(10, y);
                    _labelAmplitude.Size = new Size(35, 13);
                    _valueAmplitude.DecimalPlaces = 0;
                    _valueAmplitude.Location = new Point(156, y);
                    _valueAmplitude.Min = 0;
                    _valueAmplitude.Max = 1000;
                    _valueAmplitude.Size = new Size(74, 22);
                    _valueAmplitude.Value = _effect._amplitude;
                    _labelPercent.AutoSize = true;
                    _labelPercent.Location = new Point(240, y);
                    _labelPercent.Size = new Size(35, 13);
                    y += 30;
            }
            else {
                _labelAmplitude.Visible = false;
                _valueAmplitude.Visible = false;
                _labelPercent.Visible = false;
            }


            if (_effect._showColor) {
                _labelColor.AutoSize = true;
                _labelColor.Location = new Point(10, y);
                _labelColor.Size = new Size(35, 13);
                _checkColor.AutoSize = true;
                _checkColor.Location = new Point(10, y);
                _checkColor.Size = new Size(35, 13);
                _checkColor.Checked = _effect._customColor;
                _checkColor.Clicked += _checkColor_Clicked;
                if (_checkColor.Checked) {
                    _valueColor.Enabled = true;
                }
                else
                {
                    _valueColor.Enabled = false;
                }

                _checkColor.AutoSize = true;
                _checkColor.Location = new Point(10, y);
                _checkColor.Size = new Size(35, 13);
                _valueColor.Location = new Point(156, y);
                _valueColor.Size = new Size(74, 20);
                _valueColor.Color = _effect._color;
                if (_customColor) {
                    _checkColor.Visible = true;
                    _labelColor.Visible = false;
                }
                else {
                    _checkColor.Visible = false;
                    _labelColor.Visible = true;
                    _valueColor.Enabled = true;
                }
            }
            else {
                _labelColor.Visible = false;
                _checkColor.Visible = false;
                _valueColor.Visible = false;
            }

            Controls.Add(_labelAmplitude);
            Controls.Add(_labelColor);
            Controls.Add(_labelDuration);
            Controls.Add(_labelSeconds);
            Controls.Add(_labelPercent);
            Controls.Add(_OkButton);
            Controls.Add(_cancelButton);
            Controls.Add(_valueAmplitude);
            Controls.Add(_valueColor);
            Controls.Add(_valueDuration);
            Controls.Add(_checkColor);
        }

        /// <summary>
        /// Applies the same checked-means-enabled rule that InitializeComponent sets when the
        /// dialog opens.
        /// </summary>
        void _checkColor_Clicked(object sender, EventArgs e) {
            if (_checkColor.Checked) {
                _valueColor.Enabled = true;
            }
            else {
                _valueColor.Enabled = false;
            }
        }
    }

    internal class EffectEditor : BaseEditor {
        public const int ID = 20;

        private SELabel _name = new SELabel();
        private SEComboBox _value = new SEComboBox();
        private SEButton _prop = new SEButton();

        public EffectEditor(SEPropertyItem item)
            : base(item) {
            _value.DropDownWidth = 200;
            _name.Text = item.DisplayName + ":";
            _prop.Text = "...";

            TEffect a = (TEffect)SEAttributeReflection.GetValue(item.Object, item.Name);

            foreach (SEPropertyItem.ChoiceItem ci in item.Choices) {
                _value.AddItem(ci.name, ci.icon);

                // Copies the matching choice's flags, which the settings dialog uses to decide
                // which rows to show.
                if (ci.ID == a._type) {
                    _value.SelectedItem = ci.name;
                    a._showColor = ci.useColor;
                    a._showAmplitude = ci.useAmplitude;
                    a._showAsSpeed = ci.showAsSpeed;
                    a._useDuration = ci.useDuration;
                    a._showProperties = ci.showProperties;
                }
            
            }

            Add(_name);
            Add(_prop);
            Add(_value);
            _value.Clicked += new EventHandler(_value_SelectedValueChanged);
            _prop.Clicked += _prop_Clicked;
        }

        /// <summary>
        /// Only moves the combo selection; the effect's flags and values are left as they are.
        /// </summary>
        public override void refreshValue() {
            TEffect a = (TEffect)SEAttributeReflection.GetValue(_item.Object, _item.Name);

            foreach (SEPropertyItem.ChoiceItem ci in _item.Choices) {
                if (ci.ID == a._type) {
                    _value.SelectedItem = ci.name;
                }

            }


        }

        public override void SEInitLayout(int x1, int w1, int x2, int w2) {
            Size = new Size(Size.Width, dy(25));
            _prop.Size = new Size(dx(30), dy(19));
            _name.Size = new Size(w1, dy(15));
            _value.Size = new Size(w2-dx(32), dy(15));
            _name.Location = new Point(x1, dy(5));
            _value.Location = new Point(x2, dy(2));
            _prop.Location = new Point(x2 + w2 - dx(30), dy(2));
            _value.Size = new Size(w2, dy(15));
            _prop.Visible = false;
        }

        /// <summary>
        /// The first choice whose name matches replaces _type and every display flag. It also
        /// resets _durationOrSpeed to the choice's defaultDuration, so any earlier duration or
        /// speed is lost. _amplitude, _color and _customColor are kept.
        /// </summary>
        void _value_SelectedValueChanged(object sender, EventArgs e) {
            TEffect a = (TEffect)SEAttributeReflection.GetValue(_item.Object, _item.Name);

            foreach (SEPropertyItem.ChoiceItem ci in _item.Choices) {
                if (ci.name == _value.SelectedItem) {

                    a._type = ci.ID;
                    a._showColor = ci.useColor;
                    a._showAmplitude = ci.useAmplitude;
                    a._durationOrSpeed = ci.defaultDuration;
                    a._showAsSpeed = ci.showAsSpeed;
                    a._useDuration = ci.useDuration;
                    a._showProperties = ci.showProperties;
                    SEAttributeReflection.SetValue(_item.Object, _item.Name, a);


                    return;
                }
            }
        }

        
        /// <summary>
        /// open the advanced settings dialog for the effect and store the result
        /// </summary>
        void _prop_Clicked(object sender, EventArgs e) {
            TEffect a = (TEffect)SEAttributeReflection.GetValue(_item.Object, _item.Name);

            // The second argument is true only for an SETextImageObject, which enables the
            // custom-color checkbox.
            EffectEditorSettingsDlg d = new EffectEditorSettingsDlg(a, _item.Object is SETextImageObject );

            // When ShowModal returns true, the effect from getEffect is stored; otherwise nothing
            // is written.
            if (d.ShowModal()) {
                a = d.getEffect();
                SEAttributeReflection.SetValue(_item.Object, _item.Name, a);
            }
        }
    }
}
