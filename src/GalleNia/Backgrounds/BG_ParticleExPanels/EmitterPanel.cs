/*
 * Builds an editor panel for one particle emitter: an enable checkbox plus numeric fields for
 * rate, position, three angles, and X/Y movement amplitude and speed. LoadParameters and
 * SaveParameters move ten integers through a ParameterParser in one fixed order, so the two must
 * stay in step. Every numeric field's Changed event calls the parent's CallValuesToParameter.
 * Toggling the checkbox first reports the enabled state and this panel's index to the parent's
 * UpdateTree, then enables or greys out the fields.
 */
using System;
using SEForms.Forms;
using GalleNia.DataHandling;
using GalleNia.Properties;

namespace GalleNia.Backgrounds.BG_ParticleExPanels
{
    public class EmitterPanel:SEPanel
    {
        private BG_ParticleEx _parent;
        private SECheckBox _enabledCheckBox;
        private SELabel _labelPositionX;
        private SENumericUpDown _valuePositionX;
        private SENumericUpDown _valuePositionY;
        private SELabel _labelPositionY;
        private SEGroupBox _emitterMoveGroupBox;
        private SENumericUpDown _speedYEdit;
        private SENumericUpDown _amplitudeYEdit;
        private SENumericUpDown _speedXEdit;
        private SENumericUpDown _amplitudeXEdit;
        private SELabel _speedYLabel;
        private SELabel _amplitudeYLabel;
        private SELabel _speedXLabel;
        private SELabel _amplitudeXLabel;
        private SELabel _rateLabel;
        private SENumericUpDown _rateEdit;
        private SELabel _unitLabel;
        private SENumericUpDown _angleXEdit;
        private SELabel _angleXLabel;
        private SENumericUpDown _angleYEdit;
        private SELabel _angleYLabel;
        private SENumericUpDown _angleZEdit;
        private SELabel _angleZLabel;

        /// <summary>
        /// The setter enables or disables the fields itself rather than going through the checkbox
        /// handler. The setter makes no UpdateTree call of its own.
        /// </summary>
        public bool EmitterEnabled
        {
            get => _enabledCheckBox.Checked;
            set
            {
                _enabledCheckBox.Checked = value;
                enableControls(value);
            }
        }

        /// <summary>
        /// Reads the ten values in this order: rate, position X, position Y, angle X, Y, Z, speed
        /// X, Y, amplitude X, Y. This sequence must match SaveParameters exactly, or every later
        /// value lands in the wrong field.
        /// </summary>
        public void LoadParameters(ParameterParser p)
        {
            _rateEdit.Value = p.GetInt();
            _valuePositionX.Value = p.GetInt();
            _valuePositionY.Value = p.GetInt();
            _angleXEdit.Value = p.GetInt();
            _angleYEdit.Value = p.GetInt();
            _angleZEdit.Value = p.GetInt();
            _speedXEdit.Value = p.GetInt();
            _speedYEdit.Value = p.GetInt();
            _amplitudeXEdit.Value = p.GetInt();
            _amplitudeYEdit.Value = p.GetInt();
        }

        /// <summary>
        /// Each cast to int truncates toward zero, so a field showing 12.7 is written as 12 and one
        /// showing -3.5 as -3.
        /// </summary>
        public void SaveParameters(ParameterParser p)
        {
            p.SetInt((int)_rateEdit.Value);
            p.SetInt((int)_valuePositionX.Value);
            p.SetInt((int)_valuePositionY.Value);
            p.SetInt((int)_angleXEdit.Value);
            p.SetInt((int)_angleYEdit.Value);
            p.SetInt((int)_angleZEdit.Value);
            p.SetInt((int)_speedXEdit.Value);
            p.SetInt((int)_speedYEdit.Value);
            p.SetInt((int)_amplitudeXEdit.Value);
            p.SetInt((int)_amplitudeYEdit.Value);
        }

        /// <summary>
        /// Identifies this emitter to the parent in UpdateTree calls. The -1 initializer is always
        /// replaced by the constructor argument.
        /// </summary>
        private readonly int _index=-1;
        public EmitterPanel(BG_ParticleEx parent, int index)
        {
            _parent=parent;
            _index=index;
            // Must run before SetText, because SetText writes to controls that are only created
            // here.
            InitializeComponent();
            SetText();
        }

        private void SetText()
        {
            _enabledCheckBox.Text = Resources.EnableEmitter;
            _amplitudeXLabel.Text = Resources.EmitterMoveAmplitudeX;
            _speedXLabel.Text = Resources.EmitterMoveSpeedX;
            _amplitudeYLabel.Text = Resources.EmitterMoveAmplitudeY;
            _speedYLabel.Text = Resources.EmitterMoveSpeedY;
            _emitterMoveGroupBox.Text = Resources.EmitterMoveGroupBox;
            _rateLabel.Text = Resources.EmitterRate;
            _unitLabel.Text = Resources.EmitterRateUnit;
            _labelPositionX.Text = Resources.EmitterXPos;
            _labelPositionY.Text = Resources.EmitterYPos;
            _angleXLabel.Text = Resources.EmitterXAngle;
            _angleYLabel.Text = Resources.EmitterYAngle;
            _angleZLabel.Text = Resources.EmitterZAngle;
        }

        /// <summary>
        /// Wired to the checkbox's Clicked event. The parent is notified before the fields change
        /// state.
        /// </summary>
        private void _enabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _parent.UpdateTree(_enabledCheckBox.Checked, _index);
            enableControls(_enabledCheckBox.Checked);
        }

        /// <summary>
        /// The flag e turns on or off every label and field, plus the whole movement group box. The
        /// checkbox itself is left enabled so the emitter can be switched back on.
        /// </summary>
        private void enableControls(bool e)
        {
            _amplitudeXEdit.Enabled = e;
            _amplitudeXLabel.Enabled = e;
            _amplitudeYEdit.Enabled = e;
            _amplitudeYLabel.Enabled = e;
            _angleXEdit.Enabled= e;
            _angleXLabel.Enabled = e;
            _angleYEdit.Enabled = e;
            _angleYLabel.Enabled = e;
            _angleZEdit.Enabled = e;
            _angleZLabel.Enabled = e;
            _emitterMoveGroupBox.Enabled = e;
            _labelPositionX.Enabled = e;
            _labelPositionY.Enabled = e;
            _rateEdit.Enabled = e;
            _rateLabel.Enabled = e;
            _speedXEdit.Enabled = e;
            _speedXLabel.Enabled = e;
            _speedYEdit.Enabled = e;
            _speedYLabel.Enabled = e;
            _unitLabel.Enabled = e;
            _valuePositionX.Enabled = e;
            _valuePositionY.Enabled = e;
        }

        /// <summary>
        /// Each of the ten Changed handlers forwards to the parent in the same way. None of them
        /// reads its own field's value.
        /// </summary>
        private void _amplitudeXEdit_ValueChanged(object sender, EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        private void _speedXEdit_ValueChanged(object sender, EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        private void _amplitudeYEdit_ValueChanged(object sender, EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        private void _speedYEdit_ValueChanged(object sender, EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        private void _rateEdit_ValueChanged(object sender, EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        private void _angleXEdit_ValueChanged(object sender, EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        private void _angleYEdit_ValueChanged(object sender, EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        private void _angleZEdit_ValueChanged(object sender, EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        private void _valuePositionY_ValueChanged(object sender, EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        private void _valuePositionX_ValueChanged(object sender, EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        /// <summary>
        /// Sets limits where given: position X ±600, position Y ±450, each angle ±180, and rate up
        /// to 10000 with no Min set. The four movement fields get no Min or Max here. Those four
        /// fields and their labels are added to the group box, so their locations are relative to
        /// it rather than to the panel.
        /// </summary>
        private void InitializeComponent()
        {
            _enabledCheckBox=new SECheckBox();
            _labelPositionX=new SELabel();
            _valuePositionX=new SENumericUpDown();
            _valuePositionY=new SENumericUpDown();
            _labelPositionY=new SELabel();
            _emitterMoveGroupBox=new SEGroupBox();
            _speedYEdit=new SENumericUpDown();
            _amplitudeYEdit=new SENumericUpDown();
            _speedXEdit=new SENumericUpDown();
            _amplitudeXEdit=new SENumericUpDown();
            _speedYLabel=new SELabel();
            _amplitudeYLabel=new SELabel();
            _speedXLabel=new SELabel();
            _amplitudeXLabel=new SELabel();
            _rateLabel=new SELabel();
            _rateEdit=new SENumericUpDown();
            _unitLabel=new SELabel();
            _angleXEdit=new SENumericUpDown();
            _angleXLabel=new SELabel();
            _angleYEdit=new SENumericUpDown();
            _angleYLabel=new SELabel();
            _angleZEdit=new SENumericUpDown();
            _angleZLabel=new SELabel();

            _enabledCheckBox.AutoSize=true;
            _enabledCheckBox.Location=new System.Drawing.Point(14, 12);
            _enabledCheckBox.Size=new System.Drawing.Size(89, 17);
            _enabledCheckBox.Clicked+=_enabledCheckBox_CheckedChanged;
            _labelPositionX.AutoSize=true;
            _labelPositionX.Location=new System.Drawing.Point(14, 48);
            _labelPositionX.Size=new System.Drawing.Size(35, 13);
            _valuePositionX.Location=new System.Drawing.Point(107, 46);
            _valuePositionX.Max=600F;
            _valuePositionX.Min=-600F;
            _valuePositionX.Size=new System.Drawing.Size(83, 20);
            _valuePositionX.Changed += _valuePositionX_ValueChanged;
            _valuePositionY.Location=new System.Drawing.Point(107, 72);
            _valuePositionY.Max=450F;
            _valuePositionY.Min=-450F;
            _valuePositionY.Size=new System.Drawing.Size(83, 20);
            _valuePositionY.Changed += _valuePositionY_ValueChanged;
            _labelPositionY.AutoSize=true;
            _labelPositionY.Location=new System.Drawing.Point(14, 74);
            _labelPositionY.Size=new System.Drawing.Size(79, 13);
            _emitterMoveGroupBox.Add(_speedYEdit);
            _emitterMoveGroupBox.Add(_amplitudeYEdit);
            _emitterMoveGroupBox.Add(_speedXEdit);
            _emitterMoveGroupBox.Add(_amplitudeXEdit);
            _emitterMoveGroupBox.Add(_speedYLabel);
            _emitterMoveGroupBox.Add(_amplitudeYLabel);
            _emitterMoveGroupBox.Add(_speedXLabel);
            _emitterMoveGroupBox.Add(_amplitudeXLabel);
            _emitterMoveGroupBox.Location=new System.Drawing.Point(17, 136);
            _emitterMoveGroupBox.Size=new System.Drawing.Size(410, 100);
            _speedYEdit.Location=new System.Drawing.Point(317, 46);
            _speedYEdit.Size=new System.Drawing.Size(83, 20);
            _speedYEdit.Changed += _speedYEdit_ValueChanged;
            _amplitudeYEdit.Location=new System.Drawing.Point(317, 18);
            _amplitudeYEdit.Size=new System.Drawing.Size(83, 20);
            _amplitudeYEdit.Changed += _amplitudeYEdit_ValueChanged;
            _speedXEdit.Location=new System.Drawing.Point(90, 46);
            _speedXEdit.Size=new System.Drawing.Size(83, 20);
            _speedXEdit.Changed += _speedXEdit_ValueChanged;
            _amplitudeXEdit.Location=new System.Drawing.Point(90, 18);
            _amplitudeXEdit.Size=new System.Drawing.Size(83, 20);
            _amplitudeXEdit.Changed += _amplitudeXEdit_ValueChanged;
            _speedYLabel.AutoSize=true;
            _speedYLabel.Location=new System.Drawing.Point(209, 48);
            _speedYLabel.Size=new System.Drawing.Size(35, 13);
            _amplitudeYLabel.AutoSize=true;
            _amplitudeYLabel.Location=new System.Drawing.Point(209, 20);
            _amplitudeYLabel.Size=new System.Drawing.Size(35, 13);
            _speedXLabel.AutoSize=true;
            _speedXLabel.Location=new System.Drawing.Point(7, 48);
            _speedXLabel.Size=new System.Drawing.Size(35, 13);
            _amplitudeXLabel.AutoSize=true;
            _amplitudeXLabel.Location=new System.Drawing.Point(7, 20);
            _amplitudeXLabel.Size=new System.Drawing.Size(35, 13);
            _rateLabel.AutoSize=true;
            _rateLabel.Location=new System.Drawing.Point(14, 100);
            _rateLabel.Size=new System.Drawing.Size(35, 13);
            _rateEdit.Location=new System.Drawing.Point(107, 98);
            _rateEdit.Max=10000F;
            _rateEdit.Size=new System.Drawing.Size(64, 20);
            _rateEdit.Changed += _rateEdit_ValueChanged;
            _unitLabel.AutoSize=true;
            _unitLabel.Location=new System.Drawing.Point(177, 100);
            _unitLabel.Size=new System.Drawing.Size(35, 13);
            _angleXEdit.Location=new System.Drawing.Point(334, 46);
            _angleXEdit.Max=180F;
            _angleXEdit.Min=-180F;
            _angleXEdit.Size=new System.Drawing.Size(83, 20);
            _angleXEdit.Changed += _angleXEdit_ValueChanged;
            _angleXLabel.AutoSize=true;
            _angleXLabel.Location=new System.Drawing.Point(252, 48);
            _angleXLabel.Size=new System.Drawing.Size(35, 13);
            _angleYEdit.Location=new System.Drawing.Point(334, 72);
            _angleYEdit.Max=180F;
            _angleYEdit.Min=-180F;
            _angleYEdit.Size=new System.Drawing.Size(83, 20);
            _angleYEdit.Changed += _angleYEdit_ValueChanged;
            _angleYLabel.AutoSize=true;
            _angleYLabel.Location=new System.Drawing.Point(252, 74);
            _angleYLabel.Size=new System.Drawing.Size(35, 13);
            _angleZEdit.Location=new System.Drawing.Point(334, 98);
            _angleZEdit.Max=180F;
            _angleZEdit.Min=-180F;
            _angleZEdit.Size=new System.Drawing.Size(83, 20);
            _angleZEdit.Changed += _angleZEdit_ValueChanged;
            _angleZLabel.AutoSize=true;
            _angleZLabel.Location=new System.Drawing.Point(252, 100);
            _angleZLabel.Size=new System.Drawing.Size(35, 13);
            Add(_angleZEdit);
            Add(_angleZLabel);
            Add(_angleYEdit);
            Add(_angleYLabel);
            Add(_angleXEdit);
            Add(_angleXLabel);
            Add(_unitLabel);
            Add(_rateEdit);
            Add(_rateLabel);
            Add(_emitterMoveGroupBox);
            Add(_valuePositionY);
            Add(_labelPositionY);
            Add(_valuePositionX);
            Add(_labelPositionX);
            Add(_enabledCheckBox);
            Size=new System.Drawing.Size(500, 250);
        }
    }
}
