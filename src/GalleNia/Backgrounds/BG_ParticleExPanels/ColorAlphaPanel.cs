/*
 * Holds one emitter's colour and alpha settings: initial colour, colour variation, per-channel
 * red, green and blue change rates, and initial, variation and change alpha values. LoadParameters
 * and SaveParameters read and write these values in one fixed sequence on a shared ParameterParser
 * cursor, and the owning BG_ParticleEx calls them inside its own ordered pass. Every editor
 * change, and every colour change, calls back into the owner so that the stored parameters follow
 * the controls.
 */
namespace GalleNia.Backgrounds.BG_ParticleExPanels {
    using System;
    using System.Windows.Forms;
    using GalleNia.DataHandling;
    using GalleNia.Properties;
    using System.Drawing;
    using SEForms.Forms;
    
    
    public class ColorAlphaPanel : SEPanel {
        
        private BG_ParticleEx _parent;
        
        private SEColorControl _colorPictureBox;
        
        private SELabel _colorLabel;
        
        private SELabel _colorVariationLabel;
        
        private SENumericUpDown _colorVariationEdit;
        
        private SELabel _rChangeLabel;
        
        private SENumericUpDown _rChangeEdit;
        
        private SENumericUpDown _gChangeEdit;
        
        private SELabel _gChangeLabel;
        
        private SENumericUpDown _bChangeEdit;
        
        private SELabel _bChangeLabel;
        
        private SENumericUpDown _initialAlphaEdit;
        
        private SELabel _initialAlphaLabel;
        
        private SENumericUpDown _variationAlphaEdit;
        
        private SELabel _variationAlphaLabel;
        
        private SENumericUpDown _changeAlphaEdit;
        
        private SELabel _changeAlphaLabel;
        
        /// <summary>
        /// InitializeComponent must run before SetText, because SetText writes to labels that are
        /// created there.
        /// </summary>
        public ColorAlphaPanel(BG_ParticleEx parent, int index) {
            this._parent = parent;
            this.InitializeComponent();
            this.SetText();
        }
        
        private void SetText() {
            _colorLabel.Text = Resources.InitialColorLabel;
            _colorVariationLabel.Text = Resources.ColorVariationLabel;
            _rChangeLabel.Text = Resources.RChangeLabel;
            _gChangeLabel.Text = Resources.GChangeLabel;
            _bChangeLabel.Text = Resources.BChangeLabel;
            _initialAlphaLabel.Text = Resources.InitialAlphaLabel;
            _variationAlphaLabel.Text = Resources.VariationAlphaLabel;
            _changeAlphaLabel.Text = Resources.ChangeAlphaLabel;
        }
        
        /// <summary>
        /// Reads three alpha ints, the R, G and B ints, the colour variation int, then three
        /// floats. This must stay in step with SaveParameters and with the owner's per-emitter
        /// order, because the parser only moves forward.
        /// </summary>
        public void LoadParameters(GalleNia.DataHandling.ParameterParser p) {
            this._initialAlphaEdit.Value = p.GetInt();
            this._variationAlphaEdit.Value = p.GetInt();
            this._changeAlphaEdit.Value = p.GetInt();
            // C# evaluates arguments left to right, so the three reads arrive as R, G and B.
            // FromArgb builds an opaque colour and throws if any value lies outside 0 to 255.
            this._colorPictureBox.Color = System.Drawing.Color.FromArgb(p.GetInt(), p.GetInt(), p.GetInt());
            this._colorVariationEdit.Value = p.GetInt();
            this._rChangeEdit.Value = p.GetFloat();
            this._gChangeEdit.Value = p.GetFloat();
            this._bChangeEdit.Value = p.GetFloat();
        }
        
        public void SaveParameters(GalleNia.DataHandling.ParameterParser p) {
            // The int cast drops any fraction. For example, 12.7 is saved as 12.
            p.SetInt(((int)(this._initialAlphaEdit.Value)));
            p.SetInt(((int)(this._variationAlphaEdit.Value)));
            p.SetInt(((int)(this._changeAlphaEdit.Value)));
            // Only R, G and B are written. The alpha byte of the picked colour is not stored, so a
            // reload always gives an opaque colour.
            System.Drawing.Color c = this._colorPictureBox.Color;
            p.SetInt(c.R);
            p.SetInt(c.G);
            p.SetInt(c.B);
            p.SetInt(((int)(this._colorVariationEdit.Value)));
            p.SetFloat(this._rChangeEdit.Value);
            p.SetFloat(this._gChangeEdit.Value);
            p.SetFloat(this._bChangeEdit.Value);
        }
        
        /// <summary>
        /// This handler is wired to the colour control's ColorChanged event.
        /// </summary>
        private void _chooseColorButton_Click(object sender, System.EventArgs e) {
            _parent.CallValuesToParameter();
        }
        
        private void _colorVariationEdit_ValueChanged(object sender, System.EventArgs e) {
            _parent.CallValuesToParameter();
        }
        
        private void _rChangeEdit_ValueChanged(object sender, System.EventArgs e) {
            _parent.CallValuesToParameter();
        }
        
        private void _gChangeEdit_ValueChanged(object sender, System.EventArgs e) {
            _parent.CallValuesToParameter();
        }
        
        private void _bChangeEdit_ValueChanged(object sender, System.EventArgs e) {
            _parent.CallValuesToParameter();
        }
        
        private void _initialAlphaEdit_ValueChanged(object sender, System.EventArgs e) {
            _parent.CallValuesToParameter();
        }
        
        private void _variationAlphaEdit_ValueChanged(object sender, System.EventArgs e) {
            this._parent.CallValuesToParameter();
        }
        
        private void _changeAlphaEdit_ValueChanged(object sender, System.EventArgs e) {
            this._parent.CallValuesToParameter();
        }
        
        /// <summary>
        /// Labels sit at x=13 and editors at x=152, in rows about 26 px apart. The RGB change
        /// editors take one decimal in 0.1 steps within -500 to 500. The alpha variation and change
        /// editors set only a minimum of -100.
        /// </summary>
        private void InitializeComponent() {
            this._colorPictureBox = new SEForms.Forms.SEColorControl();
            this._colorLabel = new SEForms.Forms.SELabel();
            this._colorVariationLabel = new SEForms.Forms.SELabel();
            this._colorVariationEdit = new SEForms.Forms.SENumericUpDown();
            this._rChangeLabel = new SEForms.Forms.SELabel();
            this._rChangeEdit = new SEForms.Forms.SENumericUpDown();
            this._gChangeEdit = new SEForms.Forms.SENumericUpDown();
            this._gChangeLabel = new SEForms.Forms.SELabel();
            this._bChangeEdit = new SEForms.Forms.SENumericUpDown();
            this._bChangeLabel = new SEForms.Forms.SELabel();
            this._initialAlphaEdit = new SEForms.Forms.SENumericUpDown();
            this._initialAlphaLabel = new SEForms.Forms.SELabel();
            this._variationAlphaEdit = new SEForms.Forms.SENumericUpDown();
            this._variationAlphaLabel = new SEForms.Forms.SELabel();
            this._changeAlphaEdit = new SEForms.Forms.SENumericUpDown();
            this._changeAlphaLabel = new SEForms.Forms.SELabel();
            // 
            // _colorPictureBox
            //
            this._colorPictureBox.Location = new System.Drawing.Point(152, 17);
            this._colorPictureBox.Size = new System.Drawing.Size(120, 21);
            this._colorPictureBox.ColorChanged += new System.EventHandler(this._chooseColorButton_Click);
            // 
            // _colorLabel
            //
            this._colorLabel.AutoSize = true;
            this._colorLabel.Location = new System.Drawing.Point(13, 17);
            this._colorLabel.Size = new System.Drawing.Size(95, 13);
            // 
            // _colorVariationLabel
            //
            this._colorVariationLabel.AutoSize = true;
            this._colorVariationLabel.Location = new System.Drawing.Point(13, 43);
            this._colorVariationLabel.Size = new System.Drawing.Size(35, 13);
            // 
            // _colorVariationEdit
            //
            this._colorVariationEdit.Location = new System.Drawing.Point(152, 41);
            this._colorVariationEdit.Max = 500F;
            this._colorVariationEdit.Min = -500F;
            this._colorVariationEdit.Size = new System.Drawing.Size(120, 20);
            this._colorVariationEdit.Changed += new System.EventHandler(this._colorVariationEdit_ValueChanged);
            // 
            // _rChangeLabel
            //
            this._rChangeLabel.AutoSize = true;
            this._rChangeLabel.Location = new System.Drawing.Point(13, 68);
            this._rChangeLabel.Size = new System.Drawing.Size(35, 13);
            // 
            // _rChangeEdit
            //
            this._rChangeEdit.DecimalPlaces = 1;
            this._rChangeEdit.Increment = 0.1F;
            this._rChangeEdit.Location = new System.Drawing.Point(152, 66);
            this._rChangeEdit.Max = 500F;
            this._rChangeEdit.Min = -500F;
            this._rChangeEdit.Size = new System.Drawing.Size(120, 20);
            this._rChangeEdit.Changed += new System.EventHandler(this._rChangeEdit_ValueChanged);
            // 
            // _gChangeEdit
            //
            this._gChangeEdit.DecimalPlaces = 1;
            this._gChangeEdit.Increment = 0.1F;
            this._gChangeEdit.Location = new System.Drawing.Point(152, 92);
            this._gChangeEdit.Max = 500F;
            this._gChangeEdit.Min = -500F;
            this._gChangeEdit.Size = new System.Drawing.Size(120, 20);
            this._gChangeEdit.Changed += new System.EventHandler(this._gChangeEdit_ValueChanged);
            // 
            // _gChangeLabel
            //
            this._gChangeLabel.AutoSize = true;
            this._gChangeLabel.Location = new System.Drawing.Point(13, 94);
            this._gChangeLabel.Size = new System.Drawing.Size(35, 13);
            // 
            // _bChangeEdit
            //
            this._bChangeEdit.DecimalPlaces = 1;
            this._bChangeEdit.Increment = 0.1F;
            this._bChangeEdit.Location = new System.Drawing.Point(152, 118);
            this._bChangeEdit.Max = 500F;
            this._bChangeEdit.Min = -500F;
            this._bChangeEdit.Size = new System.Drawing.Size(120, 20);
            this._bChangeEdit.Changed += new System.EventHandler(this._bChangeEdit_ValueChanged);
            // 
            // _bChangeLabel
            //
            this._bChangeLabel.AutoSize = true;
            this._bChangeLabel.Location = new System.Drawing.Point(13, 120);
            this._bChangeLabel.Size = new System.Drawing.Size(35, 13);
            // 
            // _initialAlphaEdit
            //
            this._initialAlphaEdit.Location = new System.Drawing.Point(152, 144);
            this._initialAlphaEdit.Size = new System.Drawing.Size(120, 20);
            this._initialAlphaEdit.Changed += new System.EventHandler(this._initialAlphaEdit_ValueChanged);
            // 
            // _initialAlphaLabel
            //
            this._initialAlphaLabel.AutoSize = true;
            this._initialAlphaLabel.Location = new System.Drawing.Point(13, 146);
            this._initialAlphaLabel.Size = new System.Drawing.Size(35, 13);
            // 
            // _variationAlphaEdit
            //
            this._variationAlphaEdit.Location = new System.Drawing.Point(152, 170);
            this._variationAlphaEdit.Min = -100F;
            this._variationAlphaEdit.Size = new System.Drawing.Size(120, 20);
            this._variationAlphaEdit.Changed += new System.EventHandler(this._variationAlphaEdit_ValueChanged);
            // 
            // _variationAlphaLabel
            //
            this._variationAlphaLabel.AutoSize = true;
            this._variationAlphaLabel.Location = new System.Drawing.Point(13, 172);
            this._variationAlphaLabel.Size = new System.Drawing.Size(35, 13);
            // 
            // _changeAlphaEdit
            //
            this._changeAlphaEdit.Location = new System.Drawing.Point(152, 196);
            this._changeAlphaEdit.Min = -100F;
            this._changeAlphaEdit.Size = new System.Drawing.Size(120, 20);
            this._changeAlphaEdit.Changed += new System.EventHandler(this._changeAlphaEdit_ValueChanged);
            // 
            // _changeAlphaLabel
            //
            this._changeAlphaLabel.AutoSize = true;
            this._changeAlphaLabel.Location = new System.Drawing.Point(13, 198);
            this._changeAlphaLabel.Size = new System.Drawing.Size(35, 13);
            // 
            // ColorAlphaPanel
            // 
            this.Add(this._changeAlphaEdit);
            this.Add(this._changeAlphaLabel);
            this.Add(this._variationAlphaEdit);
            this.Add(this._variationAlphaLabel);
            this.Add(this._initialAlphaEdit);
            this.Add(this._initialAlphaLabel);
            this.Add(this._bChangeEdit);
            this.Add(this._bChangeLabel);
            this.Add(this._gChangeEdit);
            this.Add(this._gChangeLabel);
            this.Add(this._rChangeEdit);
            this.Add(this._rChangeLabel);
            this.Add(this._colorVariationEdit);
            this.Add(this._colorVariationLabel);
            this.Add(this._colorPictureBox);
            this.Add(this._colorLabel);
            this.Size = new System.Drawing.Size(500, 250);
        }
    }
}
