/*
 * Edits the start position and emission settings of a particle background: three start offsets,
 * three offset widths, an emission shape and inner and outer angles. LoadParameters and
 * SaveParameters walk a shared ParameterParser in the same fixed order of six floats then three
 * ints, so the two methods must change together. Each control change only notifies the owning
 * BG_ParticleEx through CallValuesToParameter.
 */
using GalleNia.DataHandling;
using SEForms.Forms;
using GalleNia.Properties;

namespace GalleNia.Backgrounds.BG_ParticleExPanels
{
    public class StartPosPanel : SEPanel
    {
        BG_ParticleEx _parent;

        SENumericUpDown _offsetWidthZEdit;
        SELabel _offsetWidthZLabel;
        SENumericUpDown _offsetWidthYEdit;
        SELabel _offsetWidthYLabel;
        SENumericUpDown _offsetWidthXEdit;
        SELabel _offsetWidthXLabel;
        SENumericUpDown _offsetStartZEdit;
        SELabel _offsetStartZLabel;
        SENumericUpDown _offsetStartYEdit;
        SELabel _offsetStartYLabel;
        SENumericUpDown _offsetStartXEdit;
        SELabel _offsetStartXLabel;
        SENumericUpDown _outerAngleEdit;
        SELabel _outerAngleLabel;
        SENumericUpDown _innerAngleEdit;
        SELabel _innerAngleLabel;
        SELabel _emissionShapeLabel;
        SEComboBox _emissionShapeCombo;

        public StartPosPanel(BG_ParticleEx parent, int index)
        {
            _parent = parent;

            // InitializeComponent must run before SetText, because SetText writes into the
            // controls it creates; in the other order every control field would still be null.
            InitializeComponent();
            SetText();
        }

        private void SetText()
        {
            _offsetStartXLabel.Text = Resources.OffsetStartX;
            _offsetStartYLabel.Text = Resources.OffsetStartY;
            _offsetStartZLabel.Text = Resources.OffsetStartZ;
            _offsetWidthXLabel.Text = Resources.OffsetWidthX;
            _offsetWidthYLabel.Text = Resources.OffsetWidthY;
            _offsetWidthZLabel.Text = Resources.OffsetWidthZ;
            _emissionShapeLabel.Text = Resources.EmissionShape;
            // The order of these items sets the index that SaveParameters stores. The first item
            // is index 0, so reordering these lines changes what saved shape values mean.
            _emissionShapeCombo.AddItem(Resources.EmissionShape0);
            _emissionShapeCombo.AddItem(Resources.EmissionShape1);
            _emissionShapeCombo.AddItem(Resources.EmissionShape2);
            _emissionShapeCombo.AddItem(Resources.EmissionShape3);
            _innerAngleLabel.Text = Resources.InnerAngle;
            _outerAngleLabel.Text = Resources.OuterAngle;
        }

        /// <summary>
        /// The read order is start X, Y, Z, then width X, Y, Z, then shape index, inner angle and
        /// outer angle. It mirrors SaveParameters, so any change here needs the matching change
        /// there.
        /// </summary>
        public void LoadParameters(ParameterParser p)
        {
            _offsetStartXEdit.Value = p.GetFloat();
            _offsetStartYEdit.Value = p.GetFloat();
            _offsetStartZEdit.Value = p.GetFloat();
            _offsetWidthXEdit.Value = p.GetFloat();
            _offsetWidthYEdit.Value = p.GetFloat();
            _offsetWidthZEdit.Value = p.GetFloat();
            _emissionShapeCombo.SelectedIndex = p.GetInt();
            _innerAngleEdit.Value = p.GetInt();
            _outerAngleEdit.Value = p.GetInt();
        }

        public void SaveParameters(ParameterParser p)
        {
            p.SetFloat(_offsetStartXEdit.Value);
            p.SetFloat(_offsetStartYEdit.Value);
            p.SetFloat(_offsetStartZEdit.Value);
            p.SetFloat(_offsetWidthXEdit.Value);
            p.SetFloat(_offsetWidthYEdit.Value);
            p.SetFloat(_offsetWidthZEdit.Value);
            p.SetInt(_emissionShapeCombo.SelectedIndex);
            // Angles are stored as integers, and the cast truncates toward zero, so 12.7 becomes
            // 12 and -12.7 becomes -12.
            p.SetInt((int)_innerAngleEdit.Value);
            p.SetInt((int)_outerAngleEdit.Value);
        }

        private void _offsetStartXEdit_ValueChanged(object sender, System.EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        private void _offsetStartYEdit_ValueChanged(object sender, System.EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        private void _offsetStartZEdit_ValueChanged(object sender, System.EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        private void _offsetWidthXEdit_ValueChanged(object sender, System.EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        private void _offsetWidthYEdit_ValueChanged(object sender, System.EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        private void _offsetWidthZEdit_ValueChanged(object sender, System.EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        private void _emissionShapeCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        private void _innerAngleEdit_ValueChanged(object sender, System.EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        private void _outerAngleEdit_ValueChanged(object sender, System.EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        /// <summary>
        /// Only the start offset editors get Min -100, and the angle editors are bounded to
        /// -180..180. The emission combo's Clicked event is routed to the selection handler.
        /// </summary>
        private void InitializeComponent()
        {
            this._offsetWidthZEdit = new SENumericUpDown();
            this._offsetWidthZLabel = new SELabel();
            this._offsetWidthYEdit = new SENumericUpDown();
            this._offsetWidthYLabel = new SELabel();
            this._offsetWidthXEdit = new SENumericUpDown();
            this._offsetWidthXLabel = new SELabel();
            this._offsetStartZEdit = new SENumericUpDown();
            this._offsetStartZLabel = new SELabel();
            this._offsetStartYEdit = new SENumericUpDown();
            this._offsetStartYLabel = new SELabel();
            this._offsetStartXEdit = new SENumericUpDown();
            this._offsetStartXLabel = new SELabel();
            this._outerAngleEdit = new SENumericUpDown();
            this._outerAngleLabel = new SELabel();
            this._innerAngleEdit = new SENumericUpDown();
            this._innerAngleLabel = new SELabel();
            this._emissionShapeLabel = new SELabel();
            this._emissionShapeCombo = new SEComboBox();
            //
            // _offsetWidthZEdit
            //
            this._offsetWidthZEdit.DecimalPlaces = 1;
            this._offsetWidthZEdit.Increment = 1f;
            this._offsetWidthZEdit.Location = new System.Drawing.Point(194, 141);
            this._offsetWidthZEdit.Size = new System.Drawing.Size(120, 20);
            this._offsetWidthZEdit.Changed += new System.EventHandler(this._offsetWidthZEdit_ValueChanged);
            //
            // _offsetWidthZLabel
            //
            this._offsetWidthZLabel.AutoSize = true;
            this._offsetWidthZLabel.Location = new System.Drawing.Point(22, 143);
            this._offsetWidthZLabel.Size = new System.Drawing.Size(35, 13);
            //
            // _offsetWidthYEdit
            //
            this._offsetWidthYEdit.DecimalPlaces = 1;
            this._offsetWidthYEdit.Increment = 1f;
            this._offsetWidthYEdit.Location = new System.Drawing.Point(194, 115);
            this._offsetWidthYEdit.Size = new System.Drawing.Size(120, 20);
            this._offsetWidthYEdit.Changed += new System.EventHandler(this._offsetWidthYEdit_ValueChanged);
            //
            // _offsetWidthYLabel
            //
            this._offsetWidthYLabel.AutoSize = true;
            this._offsetWidthYLabel.Location = new System.Drawing.Point(22, 117);
            this._offsetWidthYLabel.Size = new System.Drawing.Size(35, 13);
            //
            // _offsetWidthXEdit
            //
            this._offsetWidthXEdit.DecimalPlaces = 1;
            this._offsetWidthXEdit.Increment = 1f;
            this._offsetWidthXEdit.Location = new System.Drawing.Point(194, 89);
            this._offsetWidthXEdit.Size = new System.Drawing.Size(120, 20);
            this._offsetWidthXEdit.Changed += new System.EventHandler(this._offsetWidthXEdit_ValueChanged);
            //
            // _offsetWidthXLabel
            //
            this._offsetWidthXLabel.AutoSize = true;
            this._offsetWidthXLabel.Location = new System.Drawing.Point(22, 91);
            this._offsetWidthXLabel.Size = new System.Drawing.Size(35, 13);
            //
            // _offsetStartZEdit
            //
            this._offsetStartZEdit.DecimalPlaces = 1;
            this._offsetStartZEdit.Increment = 1f;
            this._offsetStartZEdit.Location = new System.Drawing.Point(194, 63);
            this._offsetStartZEdit.Min = (-100);
            this._offsetStartZEdit.Size = new System.Drawing.Size(120, 20);
            this._offsetStartZEdit.Changed += new System.EventHandler(this._offsetStartZEdit_ValueChanged);
            //
            // _offsetStartZLabel
            //
            this._offsetStartZLabel.AutoSize = true;
            this._offsetStartZLabel.Location = new System.Drawing.Point(22, 65);
            this._offsetStartZLabel.Size = new System.Drawing.Size(35, 13);
            //
            // _offsetStartYEdit
            //
            this._offsetStartYEdit.DecimalPlaces = 1;
            this._offsetStartYEdit.Increment = 1f;
            this._offsetStartYEdit.Location = new System.Drawing.Point(194, 37);
            this._offsetStartYEdit.Min = (-100);
            this._offsetStartYEdit.Size = new System.Drawing.Size(120, 20);
            this._offsetStartYEdit.Changed += new System.EventHandler(this._offsetStartYEdit_ValueChanged);
            //
            // _offsetStartYLabel
            //
            this._offsetStartYLabel.AutoSize = true;
            this._offsetStartYLabel.Location = new System.Drawing.Point(22, 39);
            this._offsetStartYLabel.Size = new System.Drawing.Size(35, 13);
            //
            // _offsetStartXEdit
            //
            this._offsetStartXEdit.DecimalPlaces = 1;
            this._offsetStartXEdit.Increment = 1f;
            this._offsetStartXEdit.Location = new System.Drawing.Point(194, 11);
            this._offsetStartXEdit.Min = (-100);
            this._offsetStartXEdit.Size = new System.Drawing.Size(120, 20);
            this._offsetStartXEdit.Changed += new System.EventHandler(this._offsetStartXEdit_ValueChanged);
            //
            // _offsetStartXLabel
            //
            this._offsetStartXLabel.AutoSize = true;
            this._offsetStartXLabel.Location = new System.Drawing.Point(22, 13);
            this._offsetStartXLabel.Size = new System.Drawing.Size(35, 13);
            //
            // _outerAngleEdit
            //
            this._outerAngleEdit.Location = new System.Drawing.Point(194, 219);
            this._outerAngleEdit.Max = 180f;
            this._outerAngleEdit.Min = (-180f);
            this._outerAngleEdit.Size = new System.Drawing.Size(120, 20);
            this._outerAngleEdit.Changed += new System.EventHandler(this._outerAngleEdit_ValueChanged);
            this._outerAngleLabel.AutoSize = true;
            this._outerAngleLabel.Location = new System.Drawing.Point(22, 221);
            this._outerAngleLabel.Size = new System.Drawing.Size(35, 13);
            //
            // _innerAngleEdit
            //
            this._innerAngleEdit.Location = new System.Drawing.Point(194, 193);
            this._innerAngleEdit.Min = (-180f);
            this._innerAngleEdit.Max = 180f;
            this._innerAngleEdit.Size = new System.Drawing.Size(120, 20);
            this._innerAngleEdit.Changed += new System.EventHandler(this._innerAngleEdit_ValueChanged);
            //
            // _innerAngleLabel
            //
            this._innerAngleLabel.AutoSize = true;
            this._innerAngleLabel.Location = new System.Drawing.Point(22, 195);
            this._innerAngleLabel.Size = new System.Drawing.Size(89, 13);
            //
            // _emissionShapeLabel
            //
            this._emissionShapeLabel.AutoSize = true;
            this._emissionShapeLabel.Location = new System.Drawing.Point(22, 169);
            this._emissionShapeLabel.Size = new System.Drawing.Size(35, 13);
            //
            // _emissionShapeCombo
            //
            this._emissionShapeCombo.Location = new System.Drawing.Point(193, 166);
            this._emissionShapeCombo.Size = new System.Drawing.Size(121, 21);
            this._emissionShapeCombo.Clicked += new System.EventHandler(this._emissionShapeCombo_SelectedIndexChanged);
            //
            // StartPosPanel
            //
            Add(this._emissionShapeCombo);
            Add(this._outerAngleEdit);
            Add(this._outerAngleLabel);
            Add(this._innerAngleEdit);
            Add(this._innerAngleLabel);
            Add(this._emissionShapeLabel);
            Add(this._offsetWidthZEdit);
            Add(this._offsetWidthZLabel);
            Add(this._offsetWidthYEdit);
            Add(this._offsetWidthYLabel);
            Add(this._offsetWidthXEdit);
            Add(this._offsetWidthXLabel);
            Add(this._offsetStartZEdit);
            Add(this._offsetStartZLabel);
            Add(this._offsetStartYEdit);
            Add(this._offsetStartYLabel);
            Add(this._offsetStartXEdit);
            Add(this._offsetStartXLabel);
            Size = new System.Drawing.Size(500, 250);
        }
    }
}
