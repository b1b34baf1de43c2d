/*
 * An editor for a TEffect property shows the effect type in a combo box. It also shows an edit
 * button, but only for types 203, 204 and 205. Picking a type writes it back through
 * SEAttributeReflection and updates the button. The button opens a dialog of six per-face times.
 * The dialog reads the object's "TimeFaces" int array in milliseconds, shows it in seconds, and
 * converts it back on OK.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using SEForms.Forms;
using System.Drawing;
using static GalleNia.DataHandling.SEObject;
using GalleNia.Properties;
#endregion

namespace GalleNia.SEControls.SEPropertyGrid.Editors {

    /// <summary>
    /// Six numeric fields, each with one decimal place and a minimum of 0.1, start at 1 second
    /// until FaceTimes is assigned.
    /// </summary>
    class CubeAnimEffectEditorSettingsDlg : SEForm {
        #region member variables

        private SEButton _cancelButton;
        private SEButton _OkButton;


        private SELabel _labelFace1;

        private SEForms.Forms.SEGroupBox _faceTimeGroupBox;

        private SELabel _labelSeconds6;
        private SENumericUpDown _faceTimeValue6;
        private SELabel _labelFace6;

        private SELabel _labelSeconds5;
        private SENumericUpDown _faceTimeValue5;
        private SELabel _labelFace5;

        private SELabel _labelSeconds4;
        private SENumericUpDown _faceTimeValue4;
        private SELabel _labelFace4;

        private SELabel _labelSeconds3;
        private SENumericUpDown _faceTimeValue3;
        private SELabel _labelFace3;

        private SELabel _labelSeconds2;
        private SENumericUpDown _faceTimeValue2;
        private SELabel _labelFace2;

        private SELabel _labelSeconds1;
        private SENumericUpDown _faceTimeValue1;
        #endregion

        public CubeAnimEffectEditorSettingsDlg()
            : base(295, 289, false, true, MainForm.Instance()) {
            InitializeComponent();
            // SetText must follow InitializeComponent, since it labels the controls created there.
            SetText();
        }

        private void SetText() {
            _OkButton.Text = Resources.okLabel;
            _cancelButton.Text = Resources.cancelButton;
            _labelSeconds1.Text = Resources.SecondsLabel;
            _labelSeconds2.Text = Resources.SecondsLabel;
            _labelSeconds3.Text = Resources.SecondsLabel;
            _labelSeconds4.Text = Resources.SecondsLabel;
            _labelSeconds5.Text = Resources.SecondsLabel;
            _labelSeconds6.Text = Resources.SecondsLabel;
            Text = Resources.CubeAnimEffectSettingsTitle;
            _faceTimeGroupBox.Text = Resources.CubeAnimEffectSettingsTitle;
            _labelFace1.Text = Resources.CubeAnimEffectSettingsFace + "1:";
            _labelFace2.Text = Resources.CubeAnimEffectSettingsFace + "2:";
            _labelFace3.Text = Resources.CubeAnimEffectSettingsFace + "3:";
            _labelFace4.Text = Resources.CubeAnimEffectSettingsFace + "4:";
            _labelFace5.Text = Resources.CubeAnimEffectSettingsFace + "5:";
            _labelFace6.Text = Resources.CubeAnimEffectSettingsFace + "6:";
        }

        /// <summary>
        /// The getter multiplies each seconds value by 1000 and truncates to int, so 2.5 gives
        /// 2500.
        /// </summary>
        public int[] FaceTimes {
            get {
                return new int[]{  (int)(_faceTimeValue1.Value * 1000),
                                (int)(_faceTimeValue2.Value * 1000),
                                (int)(_faceTimeValue3.Value * 1000),
                                (int)(_faceTimeValue4.Value * 1000),
                                (int)(_faceTimeValue5.Value * 1000),
                                (int)(_faceTimeValue6.Value * 1000)
                            };
            }
            // The setter reads indexes 0 to 5, so the array needs at least six entries and ignores
            // any beyond that. Each value is clamped to 100..100000 ms and then divided by 1000.
            // For example, 50 becomes 0.1, 1500 becomes 1.5, and 250000 becomes 100.
            set {

                float[] f = new float[6];
                for (int i = 0; i < 6; i++) {
                    int t = value[i];
                    if (t < 100) t = 100;
                    if (t > 100000) t = 100000;
                    f[i] = t / 1000f;
                }

                _faceTimeValue1.Value = f[0];
                _faceTimeValue2.Value = f[1];
                _faceTimeValue3.Value = f[2];
                _faceTimeValue4.Value = f[3];
                _faceTimeValue5.Value = f[4];
                _faceTimeValue6.Value = f[5];
            }
        }

        /// <summary>
        /// initialize the component. set defaults that could not be set with designer
        /// </summary>
        private void InitializeComponent() {
            // create components
            _cancelButton = new SEButton();
            _OkButton = new SEButton();



            _labelFace1 = new SELabel();

            _faceTimeGroupBox = new SEForms.Forms.SEGroupBox();

            _labelSeconds6 = new SELabel();
            _faceTimeValue6 = new SENumericUpDown();
            _labelFace6 = new SELabel();

            _labelSeconds5 = new SELabel();
            _faceTimeValue5 = new SENumericUpDown();
            _labelFace5 = new SELabel();

            _labelSeconds4 = new SELabel();
            _faceTimeValue4 = new SENumericUpDown();
            _labelFace4 = new SELabel();

            _labelSeconds3 = new SELabel();
            _faceTimeValue3 = new SENumericUpDown();
            _labelFace3 = new SELabel();

            _labelSeconds2 = new SELabel();
            _faceTimeValue2 = new SENumericUpDown();
            _labelFace2 = new SELabel();

            _labelSeconds1 = new SELabel();
            _faceTimeValue1 = new SENumericUpDown();

            //
            // _cancelButton
            // 
            _cancelButton.Location = new Point(206, 256);
            _cancelButton.Size = new Size(75, 23);
            _cancelButton.Clicked += delegate {
                                                  DialogClosedWithOk = false;
                                                  Close();
                                              };
            //
            // _OkButton
            // 
            _OkButton.Location = new Point(117, 256);
            _OkButton.Size = new Size(75, 23);
            _OkButton.Clicked += delegate {
                                              DialogClosedWithOk = true;
                                              Close();
                                          };
            
            // 
            // _labelFace1
            // 
            _labelFace1.AutoSize = true;
            _labelFace1.Location = new Point(26, 30);
            _labelFace1.Size = new Size(35, 13);

            _faceTimeGroupBox.Add(_labelSeconds6);
            _faceTimeGroupBox.Add(_faceTimeValue6);
            _faceTimeGroupBox.Add(_labelFace6);
            _faceTimeGroupBox.Add(_labelSeconds5);
            _faceTimeGroupBox.Add(_faceTimeValue5);
            _faceTimeGroupBox.Add(_labelFace5);
            _faceTimeGroupBox.Add(_labelSeconds4);
            _faceTimeGroupBox.Add(_faceTimeValue4);
            _faceTimeGroupBox.Add(_labelFace4);
            _faceTimeGroupBox.Add(_labelSeconds3);
            _faceTimeGroupBox.Add(_faceTimeValue3);
            _faceTimeGroupBox.Add(_labelFace3);
            _faceTimeGroupBox.Add(_labelSeconds2);
            _faceTimeGroupBox.Add(_faceTimeValue2);
            _faceTimeGroupBox.Add(_labelFace2);
            _faceTimeGroupBox.Add(_labelSeconds1);
            _faceTimeGroupBox.Add(_faceTimeValue1);
            _faceTimeGroupBox.Add(_labelFace1);
            _faceTimeGroupBox.Location = new Point(12, 12);
            _faceTimeGroupBox.Size = new Size(269, 201);



            _labelSeconds6.AutoSize = true;
            _labelSeconds6.Location = new Point(186, 160);
            _labelSeconds6.Size = new Size(41, 13);
            _faceTimeValue6.DecimalPlaces = 1;
            _faceTimeValue6.Location = new Point(106, 158);
            _faceTimeValue6.Min = 0.1f;
            _faceTimeValue6.Size = new Size(74, 20);
            _faceTimeValue6.Value = 1;
            _labelFace6.AutoSize = true;
            _labelFace6.Location = new Point(26, 160);
            _labelFace6.Size = new Size(41, 13);


            _labelSeconds5.AutoSize = true;
            _labelSeconds5.Location = new Point(186, 134);
            _labelSeconds5.Size = new Size(35, 13);
            _faceTimeValue5.DecimalPlaces = 1;
            _faceTimeValue5.Location = new Point(106, 132);
            _faceTimeValue5.Min = 0.1f;
            _faceTimeValue5.Size = new Size(74, 20);
            _faceTimeValue5.Value = 1;
            _labelFace5.AutoSize = true;
            _labelFace5.Location = new Point(26, 134);
            _labelFace5.Size = new Size(41, 13);


            _labelSeconds4.AutoSize = true;
            _labelSeconds4.Location = new Point(186, 108);
            _labelSeconds4.Size = new Size(35, 13);
            _faceTimeValue4.DecimalPlaces = 1;
            _faceTimeValue4.Location = new Point(106, 106);
            _faceTimeValue4.Min = 0.1f;
            _faceTimeValue4.Size = new Size(74, 20);
            _faceTimeValue4.Value = 1;
            _labelFace4.AutoSize = true;
            _labelFace4.Location = new Point(26, 108);
            _labelFace4.Size = new Size(35, 13);

            _labelSeconds3.AutoSize = true;
            _labelSeconds3.Location = new Point(186, 82);
            _labelSeconds3.Size = new Size(18, 13);
            _labelSeconds3.Text = "[s]";
            _faceTimeValue3.DecimalPlaces = 1;
            _faceTimeValue3.Location = new Point(106, 80);
            _faceTimeValue3.Min = 0.1f;
            _faceTimeValue3.Size = new Size(74, 20);
            _faceTimeValue3.Value = 1;
            _labelFace3.AutoSize = true;
            _labelFace3.Location = new Point(26, 82);
            _labelFace3.Size = new Size(35, 13);

            _labelSeconds2.AutoSize = true;
            _labelSeconds2.Location = new Point(186, 56);
            _labelSeconds2.Size = new Size(18, 13);
            _labelSeconds2.Text = "[s]";
            _faceTimeValue2.DecimalPlaces = 1;
            _faceTimeValue2.Location = new Point(106, 54);
            _faceTimeValue2.Min = 0.1f;
            _faceTimeValue2.Size = new Size(74, 20);
            _faceTimeValue2.Value = 1;
            _labelFace2.AutoSize = true;
            _labelFace2.Location = new Point(26, 56);
            _labelFace2.Size = new Size(35, 13);

            _labelSeconds1.AutoSize = true;
            _labelSeconds1.Location = new Point(186, 30);
            _labelSeconds1.Size = new Size(18, 13);
            _labelSeconds1.Text = "[s]";
            _faceTimeValue1.DecimalPlaces = 1;
            _faceTimeValue1.Location = new Point(106, 28);
            _faceTimeValue1.Min = 0.1f;
            _faceTimeValue1.Size = new Size(74, 20);
            _faceTimeValue1.Value = 1;
            

            Controls.Add(_faceTimeGroupBox);
            Controls.Add(_OkButton);
            Controls.Add(_cancelButton);


        }
    }

    internal class CubeAnimEffectEditor : BaseEditor {
        public const int ID = 18;

        private SELabel _name = new SELabel();
        private SEComboBox _value = new SEComboBox();
        private SEButton _editButton = new SEButton();
        private List<SEPropertyItem.ChoiceItem> _choices;

        public CubeAnimEffectEditor(SEPropertyItem item)
            : base(item) {
            _name.Text = item.DisplayName + ":";
            _editButton.Text = Resources.EditEffect;

            // The current type is read once to preselect the combo. If no choice has that ID,
            // nothing is selected; if several share it, the last one wins.
            int t = ((GalleNia.DataHandling.SEObject.TEffect)SEAttributeReflection.GetValue(item.Object, item.Name))._type;
            // Kept so that _value_SelectedValueChanged can match the selected name against the
            // same list.
            _choices = item.Choices;
            foreach (SEPropertyItem.ChoiceItem ci in item.Choices) {
                _value.AddItem(ci.name, ci.icon);
                if (t == ci.ID) {

                    _value.SelectedItem = ci.name;
                }
            }
            // Sets the button's initial visibility from the stored type.
            UpdateEditButton();

            Add(_name);
            Add(_value);
            Add(_editButton);
            _editButton.Clicked += new EventHandler(_editButton_Click);

            _value.Clicked += new EventHandler(_value_SelectedValueChanged);
        }



        private void _editButton_Click(object sender, EventArgs e) {
            CubeAnimEffectEditorSettingsDlg d = new CubeAnimEffectEditorSettingsDlg();
            // Reads the fixed property "TimeFaces", not _item.Name. The cast fails unless the
            // value is an int[], and the FaceTimes setter needs six entries. If the dialog is
            // cancelled, the property is left unchanged.
            int[] t = (int[])SEAttributeReflection.GetValue(_item.Object, "TimeFaces");

            d.FaceTimes = t;
            if (d.ShowModal()) {
                SEAttributeReflection.SetValue(_item.Object, "TimeFaces", d.FaceTimes);
            }
        }

        /// <summary>
        /// Resyncs the combo and the button with the stored value. A type with no matching choice
        /// leaves the previous selection showing.
        /// </summary>
        public override void refreshValue() {
            int t = ((GalleNia.DataHandling.SEObject.TEffect)SEAttributeReflection.GetValue(_item.Object, _item.Name))._type;
            foreach (SEPropertyItem.ChoiceItem ci in _item.Choices) {
                if (t == ci.ID) {

                    _value.SelectedItem = ci.name;
                }
            }

            UpdateEditButton();
        }

        /// <summary>
        /// Lays out two rows within a height of dy(45): the name and combo at the top, and the edit
        /// button below them in the value column.
        /// </summary>
        public override void SEInitLayout(int x1, int w1, int x2, int w2) {
            Size = new Size(Size.Width, dy(45));
            _name.Location = new Point(x1, 8);
            _name.Size = new Size(w1, dy(15));
            _value.Location = new Point(x2, 5);
            _value.Size = new Size(w2, dy(15));
            _editButton.Location = new Point(x2, dy(17));
            _editButton.Size = new Size(w2, dy(20));
        }

        /// <summary>
        /// The first choice whose name equals the selection sets _type. The TEffect is then written
        /// back with SetValue, and UpdateEditButton runs so the button appears for the three
        /// editable types. A name not in _choices changes nothing.
        /// </summary>
        void _value_SelectedValueChanged(object sender, EventArgs e) {
            TEffect effect = (TEffect)SEAttributeReflection.GetValue(_item.Object, _item.Name);

            foreach (SEPropertyItem.ChoiceItem ci in _choices) {
                if (ci.name == _value.SelectedItem) {

                    effect._type = ci.ID;
                    SEAttributeReflection.SetValue(_item.Object, _item.Name, effect);
                    UpdateEditButton();
                    return;
                }
            }
        }

        private void UpdateEditButton() {
            int t = ((GalleNia.DataHandling.SEObject.TEffect)SEAttributeReflection.GetValue(_item.Object, _item.Name))._type;

            // Only these three type IDs make the face-time dialog reachable.
            if ((t == 203) || (t == 204) || (t == 205)) {
                _editButton.Visible = true;
            }
            else {
                _editButton.Visible = false;
            }
        }
    }
}
